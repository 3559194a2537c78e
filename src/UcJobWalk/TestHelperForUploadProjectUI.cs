/*
 * A MonoBehaviour that, when enabled, shows a test screen of buttons on a shared main screen. Each
 * button opens one real screen with placeholder inputs: the upload, upgrade, camera-password and
 * slide-password screens.
 */
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using CaldaDor.DataModel;
using GalroLia;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk
{
	public class TestHelperForUploadProjectUI : MonoBehaviour
	{
		void OnEnable()
		{
			// Runs before any screen is shown.
			MainThread.getInstance();
			TestHelperForUploadProjectUI.getMainScreen().show("DummyScreen", showDummyScreen);
		}

		private void showDummyScreen(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
		{
            // One throwaway project, created per screen build, is shared by both upgrade screens
            // below.
            var proj = new Project();
            proj.name = "bluuuub";

            var targetVer = f.newDefaultVerticalContainer(target);

            // Upload project screen
            targetVer.aEx_addChild(f.newButton("show UploadProjectUI", delegate
			{
				// The upload screen is opened on the dummy screen's own ui, unlike the others,
				// which open on separately named screens.
				ui.show(new UploadProjectUIV2(null));
			}));

			targetVer.aEx_addChild(f.newButton("show UnlistedUpgradeUI", delegate
			{
				SimpleUiScreen.getOrAddScreen("Upgrade Plan").show(new UnlistedUpgradeUIV2(proj, new HoloUser()));
			}));

			//basic upgrade ui
			targetVer.aEx_addChild(f.newButton("show BasicUpgradeUI", delegate
			{
				SimpleUiScreen.getOrAddScreen("Upgrade Plan").show(new BasicUpgradeUIV2(proj));
			}));

			targetVer.aEx_addChild(f.newButton("show CameraPasswordUI", delegate
			{
				// The callback ignores the new password, so confirming only closes the dialog.
				SimpleUiScreen.getOrAddScreen("CameraPasswordUI").show(new CameraPasswordUI("oldPass", delegate(string newPass)
				{
				}, null));
			}));

            targetVer.aEx_addChild(f.newButton("show SlidePassword Config UI", delegate
		    {
		        SimpleUiScreen.getOrAddScreen("CameraPasswordUI").show(new SlidePasswordConfiguration(delegate(string password)
		        {
                    Toast.show("Password=" + password);
                }, delegate { }));
		    }));
        }

		/// <summary>
		/// Gets or creates the GameObject named MainScreen and its SimpleUiScreen, so repeated
		/// calls return the same screen.
		/// </summary>
		public static SimpleUiScreen getMainScreen()
		{
			return Singleton.aEx_GetOrAddGOSingleton("MainScreen").aEx_GetOrAddComponent<SimpleUiScreen>();
		}
	}
}
