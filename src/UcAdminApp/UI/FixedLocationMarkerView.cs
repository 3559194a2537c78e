/*
 * Builds a panel from a prefab where the user picks a json file under the model's root folder,
 * then confirms or cancels. The view sets itself as the model's delegate and answers the delegate
 * callbacks with error and info dialogs. The chosen file is stored on the model. Confirm saves the
 * screen, starts the model's asynchronous update and removes the panel.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;
using static RenraVo.SimpleUi.Util.IO;

namespace UcAdminApp.UI
{
    class FixedLocationMarkerView : IAnalyzeProjectModelDelegate
    {
        private readonly SimpleUiScreen ui;
        private readonly FixedLocationMarkerModel fixedLocationMarkerModel;
        private readonly string prefabName = "UcAdminApp/FixLocationMarkerSlides";

        public FixedLocationMarkerView(SimpleUiScreen ui, FixedLocationMarkerModel fixedLocationMarkerModel)
        {
            this.ui = ui;
            this.fixedLocationMarkerModel = fixedLocationMarkerModel;
            // Overwrites the model's delegate field, so a later view built on the same model takes
            // its place.
            fixedLocationMarkerModel.modelDelegate = this;
            return;
        }


        public void ErrorOccured(string error = "")
        {
            // A null or empty message is replaced by a generic fallback text.
            if (error.isNullOrEmpty()) error = "Oops, no idea, something went wrong -> contact our devs :)";
            DialogBoxOverlayV2.showError("Error", error, "Close", () => { });
        }


        public void ModelDoneUpdate()
        {
            DialogBoxOverlayV2.showInfo("Done", "Please check the updated Projects sheets", "Close", () => { });
        }

        public Task WaitForLogin()
        {
            // Returns an already completed task, so awaiting it never waits for any login.
            return Task.FromResult(0);
        }

        internal void SetupView(GameObject parentGameObject)
        {
            GameObject prefab = parentGameObject.aEx_addChild(IO.loadPrefab(prefabName));
            UiInjectionLinkMap linkMap = prefab.createUiInjectionLinkMap();

            linkMap.setupButton("pick-a-file", (e) =>
            {
                ui.show(new FileBrowserUiV2<FileXitem>(new FileXitem(fixedLocationMarkerModel.rootFolderPath, false), new CrudListFactory.CrudListConfig(false, false, false), new HashSet<string> { "json" }, (sui, selectedItems) =>
                {
                    // Only the first selected item is used, and its first element is cast to
                    // FileX.
                    FileX thisListOfProject = (FileX)selectedItems.First().first;
                    fixedLocationMarkerModel.listOfProjectFile = thisListOfProject;
                    // Drops history entries until a screen that is not a file browser is found.
                    sui.clearHistoryUntilScreenFound(true, x => !(x is FileBrowserUiV2<FileXitem>));
                    global::RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast.show("Loaded json file " + thisListOfProject.getFileName());
                    return true;
                }), false);
            });


            linkMap.setupButton("ConfirmButton", (e) =>
            {
                // The update starts only if saving the screen succeeds; otherwise the panel stays
                // open.
                if (ui.saveScreen())
                {
                    // The task is handed to LogTaskErrors instead of being awaited, so the panel
                    // is destroyed without waiting for the update to finish.
                    fixedLocationMarkerModel.FixedLocationMarkerSlides().LogTaskErrors();
                    prefab.aEx_destroy();
                }
            });
            linkMap.setupButton("CancelButton", (e) => { prefab.aEx_destroy(); });


            return;
        }
    }
}
