/*
 * Shows a panel for deleting slides with a given label. The user types a project id and a label
 * name and picks a slide container json, and each value is written straight into the
 * DeleteLabelsModel. Confirm saves the screen's inputs, starts the model's deletion without
 * awaiting it and removes the panel. The model later reports back through this view as its
 * delegate, via ErrorOccured or ModelDoneUpdate, each of which shows a dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using static RenraVo.SimpleUi.UI.ListUi.CrudListFactory;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.Util;
using UnityEngine;
using UnityEngine.Events;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcAdminApp.UI
{
    class DeleteLabelsView : IAnalyzeProjectModelDelegate
    {
        private SimpleUiScreen ui;
        private DeleteLabelsModel deleteLabelModel;
        /// <summary>
        /// Resource path of the prefab whose named elements (project-id, label-name, pick-a-file,
        /// ConfirmButton) are wired up in SetupView.
        /// </summary>
        private string prefabName = "UcAdminApp/DeleteSlidePrefab";

        public DeleteLabelsView(SimpleUiScreen ui, DeleteLabelsModel deleteLabelModel)
        {
            this.ui = ui;
            this.deleteLabelModel = deleteLabelModel;
            // Registers this view so the model can report results. The model holds a single
            // delegate, so another view built on the same model replaces this one.
            deleteLabelModel.modelDelegate = this;
        }

        public void ErrorOccured(string error = "")
        {
            Log.e("########" + error);
            // A null or empty message is replaced by a generic text, so the dialog never shows a
            // blank error.
            if (error.isNullOrEmpty())
            {
                error = "Oops, no idea, something went wrong -> contact our devs :)";
            }
            DialogBoxOverlayV2.showError("Error", error,"Close", () =>
            {
            });
        }

        public void ModelDoneUpdate()
        {
            // The summary starts with the removed value. When the failure list is non-empty, it
            // adds the failure count and one "Slide id" line per failed id. A null or empty list
            // skips that part.
            string mainText = "Deleted/adjusted slide = " + deleteLabelModel.successfullyRemoved.ToString();
            if (!deleteLabelModel.failedToRemoved.isNullOrEmpty())
            {
                mainText += "\nFailed to delete => " + deleteLabelModel.failedToRemoved.Count.ToString() + " slides";
                deleteLabelModel.failedToRemoved.ForEach((x) => { 
                    mainText += "\nSlide id = " + x.ToString();
                });
            }
            DialogBoxOverlayV2.showInfo("Done", mainText, "Open Folder", () =>
            {
                deleteLabelModel.projectFolder.openInExternalApp();
            });
        }

        public System.Threading.Tasks.Task WaitForLogin()
        {
            throw new System.NotImplementedException();
        }

        internal void SetupView(GameObject parentGameObject)
        {
            // The prefab is instantiated under the parent, so the panel overlays the current
            // content instead of opening a new screen.
            GameObject newPanel = parentGameObject.aEx_addChild(IO.loadPrefab(prefabName));
            UiInjectionLinkMap ui2 = newPanel.createUiInjectionLinkMap();
            // Each field callback stores the typed value in the model and returns true to accept
            // it.
            ui2.setupInputField("project-id", "", (newValue) =>
            {
                deleteLabelModel.projectId = newValue;
                return true;
            });
            ui2.setupInputField("label-name", "", (newValue) =>
            {
                deleteLabelModel.labelName = newValue;
                return true;
            });
            ui2.setupButton("pick-a-file", (e) =>
            {
                CrudListConfig config = new CrudListConfig(false,false,false);
                ui.show(new FileBrowserUiV2<FileXitem>(
                    new FileXitem(deleteLabelModel.rootFolderPath,false),
                    config, new HashSet<string> { "json" }, (sui, selectedItems) =>
                    {
                        // Only the first selected item is used, cast to FileX.
                        FileX firstItem = (FileX)selectedItems.First().first;
                        deleteLabelModel.slideContainerFile = firstItem;
                        sui.saveAndCloseScreen();
                        Toast.show("Loaded slidecontainer=" + firstItem.getFileName(), 16, 5f);
                        return true;
                    },null));
            });
            ui2.setupButton("ConfirmButton", (e) =>
            {
                // Deletion starts only if saveScreen reports success. The panel is destroyed right
                // after, so results arrive later through the delegate dialogs.
                if (ui.saveScreen())
                {
                    deleteLabelModel.DeleteSlideWithLabel().LogTaskErrors();
                    newPanel.aEx_destroy();
                }
            });
        }
    }

}
