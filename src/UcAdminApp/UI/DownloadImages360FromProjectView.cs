/*
 * Builds the panel for downloading a project's original 360° images and acts as the model's
 * delegate. It loads a prefab under the given parent and wires two date pickers, a project id
 * field and two buttons. On confirm it hands the dates to Download360ImagesModel, starts the
 * download without awaiting it and removes the panel. The model reports back through ErrorOccured
 * or ModelDoneUpdate, which show dialogs.
 */
using System;
using System.Threading.Tasks;
using UI.Dates;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using static RenraVo.SimpleUi.UI.ListUi.CrudListFactory;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.Util;
using UnityEngine;
using UnityEngine.Events;

namespace UcAdminApp.UI
{
    class DownloadImages360FromProjectView : IAnalyzeProjectModelDelegate
    {
        private SimpleUiScreen ui;
        private Download360ImagesModel downloadImage360Model;
        private string prefabName = "UcAdminApp/Download360Images";

        public DownloadImages360FromProjectView(SimpleUiScreen ui, Download360ImagesModel downloadImage360Model)
        {
            this.ui = ui;
            this.downloadImage360Model = downloadImage360Model;
            // This must happen before downloading starts, because the model calls modelDelegate on
            // errors and on completion.
            this.downloadImage360Model.modelDelegate = this;
        }

        public void ErrorOccured(string error = "")
        {
            DialogBoxOverlayV2.showError("Failed Downloading images", error, "Close", () => { });
        }

        public void ModelDoneUpdate()
        {
            DialogBoxOverlayV2.showInfo("Done Downloading", "Please check the folder", "Open Folder", () =>
            {
                // projectFolder is set at the start of the download, so it exists by the time this
                // completion dialog appears.
                downloadImage360Model.projectFolder.openInExternalApp();
            });
        }

        public Task WaitForLogin()
        {
            throw new NotImplementedException();
        }

        public void SetupView(GameObject parentGameObject)
        {
            GameObject newPanel = parentGameObject.aEx_addChild(IO.loadPrefab(prefabName));
            UiInjectionLinkMap ui2 = newPanel.createUiInjectionLinkMap();
            // DatePickerAfter, ConfirmButton and the other names must match linked element names
            // in the prefab.
            var datePickerAfter = ui2.getTargetComp<DatePicker>("DatePickerAfter");
            // Both pickers start at today; the user has to widen the range, or the exclusive
            // filter finds nothing.
            datePickerAfter.SelectedDate = DateTime.Today;
            var datePickerBefore = ui2.getTargetComp<DatePicker>("DatePickerBefore");
            datePickerBefore.SelectedDate = DateTime.Today;
            ui2.setupButton("ConfirmButton", (e) =>
            {
                if (ui.saveScreen())
                {
                    // Dates are handed to the model only on confirm, so changing a picker has no
                    // effect until then.
                    downloadImage360Model.SetDateAfter(datePickerAfter.SelectedDate);
                    downloadImage360Model.SetDateBefore(datePickerBefore.SelectedDate);
                    downloadImage360Model.StartDownloading360Images().LogTaskErrors();
                    // Destroying the panel does not stop the running download; results still
                    // arrive through the delegate dialogs.
                    newPanel.aEx_destroy();
                }
            });
            ui2.setupButton("CancelButton", (e) =>
            {
                // Cancel only removes the panel; a project id already typed stays in the model.
                newPanel.aEx_destroy();
            });
            // The project id reaches the model through this input callback, not on confirm; an
            // unedited field leaves projectId unchanged.
            ui2.setupInputField("Source", downloadImage360Model.projectId, null, (newValue) =>
            {
                downloadImage360Model.SetOriginalProjectId(newValue);
            });
        }
    }
}
