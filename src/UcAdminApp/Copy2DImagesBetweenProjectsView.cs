/*
 * Collects a source and a target project id, forces a fresh login, and starts the model's copy of
 * 2D images between the two projects. The view registers itself as the model's delegate in its
 * constructor and reports failure or completion in dialog boxes. The completion message tells the
 * user that the result must still be uploaded by hand through the admin panel.
 */
using System;
using System.Threading.Tasks;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UnityEngine;

namespace UcAdminApp
{
	public class Copy2DImagesBetweenProjectsView : IAnalyzeProjectModelDelegate
	{
		SimpleUiScreen ui;
		private readonly Copy2DImagesBetweenProjectsModel copy2DImagesBetweenProjectsModel;
		private const string prefabName = "UcAdminApp/Copy2DImagesBetweenProjectsView";
		public Copy2DImagesBetweenProjectsView(SimpleUiScreen ui, Copy2DImagesBetweenProjectsModel copy2DImagesBetweenProjectsModel)
		{
			this.ui = ui;
			this.copy2DImagesBetweenProjectsModel = copy2DImagesBetweenProjectsModel;
			copy2DImagesBetweenProjectsModel.modelDelegate = this;
		}
		public void SetupView(GameObject parentGameObject)
		{
			GameObject prefab = parentGameObject.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab(prefabName));
			UiInjectionLinkMap uiInjectionLinkMap = prefab.createUiInjectionLinkMap();
			// Each field callback copies its text onto the model and returns true, so the model
			// holds both ids by the time Confirm is pressed.
			uiInjectionLinkMap.setupInputField("source-project-id", "", new Func<string, bool>((newValue) =>
			{
				copy2DImagesBetweenProjectsModel.sourceProjectId = newValue;
				return true;
			}));
			uiInjectionLinkMap.setupInputField("target-project-id", "", new Func<string, bool>((newValue) =>
			{
				copy2DImagesBetweenProjectsModel.targetProjectId = newValue;
				return true;
			}));
			uiInjectionLinkMap.setupButton("ConfirmButton", (v) =>
			{
				// Copying starts only if saveScreen returns true and is not awaited. The dialog
				// closes immediately and task exceptions go to LogTaskErrors.
				if (ui.saveScreen())
				{
					copy2DImagesBetweenProjectsModel.InitializeCopy2DImages().LogTaskErrors();
					prefab.aEx_destroy();
				}
			});
			uiInjectionLinkMap.setupButton("CancelButton", (v) =>
			{
				prefab.aEx_destroy();
			});

		}

		public void ErrorOccured(string error="")
		{
			// With the default empty argument, the dialog shows only the "Copying failed! "
			// prefix.
			DialogBoxOverlayV2.showError("Error", "Copying failed! " + error, "Close", () => { });
		}

		public void ModelDoneUpdate()
		{
			DialogBoxOverlayV2.showInfo("Done", "Done copying project, please upload the project manually with admin panel", "Close", () => { });
		}

		public async Task WaitForLogin()
		{
			await logIn(ui);
		}

		private async Task logIn(SimpleUiScreen ui)
		{
			// The logout is awaited before the user lookup, so the lookup, and any login screen it
			// shows, happens only after the logout finishes. The toast then names the resulting
			// user's mail address.
			await UserManager.InstanceV2(this).logoutV2((_) => { });
			HoloUser user = await UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);
			Toast.show("Logged in as " + user.mailAddress, 16, 1.5f, false);
		}
	}
}
