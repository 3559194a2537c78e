/*
 * Shows a panel for fixing distorted images. The user picks a json file listing projects. Confirm
 * saves the screen and starts the model's fix without awaiting it, and Cancel just removes the
 * panel. The model reports back through this view as its delegate: errors appear in an error
 * dialog, and completion appears in a dialog whose button opens the root folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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
    class FixedDistortedImages575View : IAnalyzeProjectModelDelegate
    {
        private SimpleUiScreen ui;
        private FixedDistortedImages575Model fixedDistortedImagesModel;
        private string prefabName = "UcAdminApp/FixDistortedImages";

        public FixedDistortedImages575View(SimpleUiScreen ui, FixedDistortedImages575Model fixedDistortedImagesModel)
        {
            this.ui = ui;
            this.fixedDistortedImagesModel = fixedDistortedImagesModel;
            // The view registers itself before any run, so a later failure or completion reaches
            // these dialogs.
            fixedDistortedImagesModel.modelDelegate = this;
        }

        public void ErrorOccured(string error = "")
        {
            // Null or empty messages fall back to a generic text.
            if (error.isNullOrEmpty())
            {
                error = "Oops, no idea, something went wrong -> contact our devs :)";
            }
            DialogBoxOverlayV2.showError("Error", error, "Close", () => { });
        }

        public void ModelDoneUpdate()
        {
            DialogBoxOverlayV2.showInfo("Done", "Please check the folder for each project", "Open Folder", () =>
            {
                fixedDistortedImagesModel.rootFolderPath.openInExternalApp();
            });
        }

        public Task WaitForLogin()
        {
            throw new NotImplementedException();
        }

        internal void SetupView(GameObject parentGameObject)
        {
            // The prefab is expected to contain elements named pick-a-file, ConfirmButton and
            // CancelButton.
            GameObject newPanel = parentGameObject.aEx_addChild(IO.loadPrefab(prefabName));
            UiInjectionLinkMap ui2 = newPanel.createUiInjectionLinkMap();
            ui2.setupButton("pick-a-file", (e) =>
            {
                CrudListConfig config = new CrudListConfig(false,false,false);
                ui.show(new FileBrowserUiV2<FileXitem>(
                    new FileXitem(fixedDistortedImagesModel.rootFolderPath,false),
                    config, new HashSet<string> { "json" }, (sui, selectedItems) =>
                    {
                        FileX firstItem = (FileX)selectedItems.First().first;
                        fixedDistortedImagesModel.listOfProjectFile = firstItem;
                        // Clears the screen history until a screen that is not a file browser is
                        // found, so any nested folder browsers opened while navigating are closed
                        // too.
                        sui.clearHistoryUntilScreenFound(true, (x) => !(x is FileBrowserUiV2<FileXitem>));
                        Toast.show("Loaded json file " + firstItem.getFileName(), 16, 5f);
                        return true;
                    },null));
            });
            ui2.setupButton("ConfirmButton", (e) =>
            {
                // The fix starts only if saveScreen succeeds. The panel is destroyed at once while
                // the task keeps running, and its errors go through LogTaskErrors.
                if (ui.saveScreen())
                {
                    fixedDistortedImagesModel.FixedDistortedImages().LogTaskErrors();
                    newPanel.aEx_destroy();
                }
            });
            ui2.setupButton("CancelButton", (e) =>
            {
                // Cancel only removes the panel; a file already picked stays set on the model.
                newPanel.aEx_destroy();
            });
        }
    }
}
