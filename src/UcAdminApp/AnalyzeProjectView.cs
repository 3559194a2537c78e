/*
 * Builds a small dialog for entering a project id and a debug code URL, starts the model's project
 * analysis on confirm, and shows the outcome in dialog boxes. The constructor registers the view
 * as the model's delegate, so the model reports back later through ErrorOccured or
 * ModelDoneUpdate. The input callbacks write straight into the model, so the model holds whatever
 * was typed when Confirm is pressed.
 */
using System;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;
using UnityEngine.UI;

namespace UcAdminApp
{
	public class AnalyzeProjectView : IAnalyzeProjectModelDelegate
	{
		SimpleUiScreen ui;
		private readonly AnalyzeProjectModel analyzeProjectModel;
		private const string prefabName = "UcAdminApp/ProjectIdPrefab";
		public AnalyzeProjectView(SimpleUiScreen ui, AnalyzeProjectModel model)
		{
			this.ui = ui;
			this.analyzeProjectModel = model;
			analyzeProjectModel.modelDelegate = this;
		}
		public void SetupView(GameObject parentGameObject)
		{
			GameObject prefab = parentGameObject.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab(prefabName));
			UiInjectionLinkMap uiInjectionLinkMap = prefab.createUiInjectionLinkMap();
			// The callback stores the entered text on the model and returns true.
			uiInjectionLinkMap.setupInputField("project-id", "", new Func<string, bool>((newValue) =>
			{
				analyzeProjectModel.projectId = newValue;
				return true;
			}));
			uiInjectionLinkMap.setupInputField("debug-code-url", "", new Func<string, bool>((newValue) =>
			{
				analyzeProjectModel.debugCodeUrl = newValue;
				return true;
			}));
			uiInjectionLinkMap.setupButton("ConfirmButton", (v) =>
			{
				// Analysis starts only when saveScreen returns true. It is not awaited, so the
				// dialog is destroyed right away, task exceptions go to LogTaskErrors, and results
				// arrive later through the delegate methods.
				if (ui.saveScreen())
				{
					analyzeProjectModel.AnalyzeProject().LogTaskErrors();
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
			// A call with no argument uses the default empty string and so gets this generic
			// message, as does a null argument.
			if (error.isNullOrEmpty())
			{
				error = "Oops, something wrong, please check the input? or contact our devs :)";
			}
			
			DialogBoxOverlayV2.showError("Error", error, "Close", () => { });
		}

		public void ModelDoneUpdate()
		{
			// The values are read from the model at the moment it calls back, not when the dialog
			// was opened.
			string message = "Found information on this project: " + analyzeProjectModel.projectId;
			message += "\nImage2ds count: " + analyzeProjectModel.image2dsCount;
			message += "\nHas broken marker: " + analyzeProjectModel.hasBrokenMarker;
			message += "\nLocation marker count: " + analyzeProjectModel.locationMarkerCount;
			message += "\nUploaded slide: " + analyzeProjectModel.uploadedSlideCount;
			message += "\nNot uploaded slide: " + analyzeProjectModel.notUploadedSlideCount;
			DialogBoxOverlayV2.showInfo("Might be interesting...", message, "Done", () => { });
		}

		public async Task WaitForLogin()
		{

		}

	}


}
