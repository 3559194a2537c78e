/*
 * Supplies the hooks a project main list calls: a tap on a project opens a details screen for it,
 * the sync action runs each time the list is enabled or disabled, and a footer button opens a user
 * information screen. That screen offers logout when a user is logged in, and otherwise starts a
 * login request. It also keeps a login button that a lifecycle listener shows or hides as the
 * screen is enabled or disabled.
 */
namespace UcHoloplayer.UI {
	using UnityEngine;
	using System.Collections.Generic;
	using ZentaFen.Controller;
	using UcHoloplayer.DataModel;
	using CaldaDor.DataModel;
	using RenraVo.SimpleUi;
	using RenraVo.SimpleUi.Controls;
	using RenraVo.SimpleUi.UI.ListUi;
	using RenraVo.SimpleUi.Util;
	using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
	using System;
    using UnityEngine.Events;

    /// <summary>
    /// With the second argument true, any code that references this class fails to compile instead
    /// of only warning.
    /// </summary>
    [Obsolete("Use JWAProjectDetailScreen instead", true)]
	public class HoloPlayerMainListEvents :  ProjectMainListEvents{
		public bool ConfigureHeader(SimpleUiScreen ui, SimpleUiFactory f, GameObject headerActionBar, bool listIsEmpty) {
			return false;
		}

        public bool forceDownloadAllAssets()
        {
            return true;
        }

        public bool NextScreenToShowOnItemClicked(SimpleUiScreen ui, Project project) {
            ui.show(new HoloDetailsScreenV2(project));
			return true;
		}



		public bool OnDisableMainList(GameObject mainListGO, Action OnSyncToursWithWeb) {
			// The same sync action runs on disable and on enable, so it fires each time the list
			// hides or shows.
			OnSyncToursWithWeb.InvokeIfNotNull();
			return true;
		}

		public bool OnEnableMainList(SimpleUiScreen ui, GameObject mainListGO, Action OnSyncToursWithWeb) {
			OnSyncToursWithWeb.InvokeIfNotNull();
			return true;
		}

		

		public bool OnProjectListEmpty(SimpleUiScreen ui) {
			return false;
		}

		public bool fillFooterUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject footer, CrudListFactory.CrudListConfig config) {
			// The button shows the screen under the name "UserInfoScreen", and newUserInfoScreen
			// builds its contents into the given target.
			footer.aEx_addChild(config.newIconButtonWithText(f,
				"RenraVo/SimpleUi/Icons/white/toolbar/user168", "User Information",
				(a) => ui.show("UserInfoScreen", newUserInfoScreen)));
			return true;
		}

		public static void newUserInfoScreen(SimpleUiScreen sui, SimpleUiFactory f, GameObject starget){
			var ll=f.newDefaultVerticalContainer(starget);
			ll.aEx_addChild(f.newActionbar(sui, "User Information", enforceBackButton: true));

			// A logged-in user gets only a logout button; otherwise a login request starts at
			// once, and the screen is saved and closed when its callback returns.
			if(UserManager.Instance.isUserLoggedIn()){
				ll.aEx_addChild(newLogoutButton(sui, f));
			}else{
				UserManager.Instance.getLoggedInUser(sui,loggedinUser=>{
					sui.saveAndCloseScreen();
				});
			}

			var loginToZenterioButt=ll.aEx_addChild(
				f.newBorderlessButton("Login to ZenteRio", 1,
				delegate{
					UserManager.Instance.getLoggedInUser(sui,loggedinUser=>{
						sui.saveAndCloseScreen();
					});
				}
			));
			// Starts hidden; on each enable the listener shows it only while no user is logged in,
			// and on disable it hides it again.
			loginToZenterioButt.aEx_SetActive(false);

			starget.AddComponent<LifecycleListener>().setup(taskOnEnable:()=>{
				if(!UserManager.Instance.isUserLoggedIn()){
					loginToZenterioButt.aEx_SetActive(true);
				}
			},taskOnDisable:()=>{
				loginToZenterioButt.aEx_SetActive(false);
			});


		}

		/// <summary>
		/// The email is read once, when the button is built.
		/// </summary>
		private static GameObject newLogoutButton(SimpleUiScreen ui, SimpleUiFactory f){return f.newBorderlessButton(
				"Logout from ZenteRio \n("+UserManager.Instance.loggedInUser.mailAddress+")",
				1,
				delegate {
					// The same key goes from 0 to 100 on both branches, so progress finishes
					// whether logout runs or the connection check fails.
					var keyLogoutInProgress="logoutInProgress";
					ProgressScreen.showProgress(keyLogoutInProgress, 0, true);
					UcRest.InternetConnectionHelper.isInternetAvailable(inetViaWifi:true,cb:delegate(bool inetViaWifi) {
						if(inetViaWifi) {
							UserManager.Instance.logoutV2(delegate(bool logoutWorked){
								ProgressScreen.showProgress(keyLogoutInProgress, 100, true);
								// Closes the screen whatever logoutWorked reports.
								ui.saveAndCloseScreen();
							});
						} else {
							ProgressScreen.showProgress(keyLogoutInProgress, 100, true);
							Toast.show("Can't logout. Check the internet connection!",
								size: 16,
								durationInSeconds: 1.5f
							);
						}
					});
				});
		}


		public List<Pair<Project, bool>> filterAccessToOnlineProjects(List< Pair <Project,bool> > onlineProjects) {
			// Returns the given list unchanged, so every online project stays listed.
			return onlineProjects;
		}

		public void OnDownloadProjectClicked(SimpleUiScreen ui, IEnumerable<Pair<CheckListItem, bool>> selectedItems, Action<List<Project>, bool> onSelected) {}

	}
}
