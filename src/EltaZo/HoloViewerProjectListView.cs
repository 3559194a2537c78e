/*
 * Builds one row of the project list UI. Each row owns its own model, registers itself as that
 * model's delegate, and turns the model's callbacks into status text or an error dialog. setupUi
 * must run before any click, because the callbacks write to the text and slider it fetches from
 * the prefab.
 */
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace EltaZo
{
    public class HoloViewerProjectListView : ListUiItem<Project>, IHoloViewerProjectListModelDelegate
    {
        private const string prefabName = "HoloViewerProjectListItem";
        private readonly HoloViewerProjectListModel projectListModel;
        private Text detailsText;
        private Slider progressBar;

        public HoloViewerProjectListView()
        {
            var eventViewerProjectListModel = new HoloViewerProjectListModel();

            this.projectListModel = eventViewerProjectListModel;
            this.projectListModel.modelDelegate = this;
        }

        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, Project proj)
        {
            // The lambda reads the progressBar field when the button is clicked, not when the
            // lambda is created, so it gets the slider assigned a few lines below.
            UnityAction<GameObject> listener = (x) => { projectListModel.OnProjectClicked(proj, this.progressBar); };
            // A recycled object is filled in again, and only a missing one is loaded from the
            // prefab.
            if (reusableObj == null)
            {
                reusableObj = IO.loadPrefab(prefabName, false);
            }
            UiInjectionLinkMap injections = reusableObj.createUiInjectionLinkMap();
            injections.setupText("ProjectName", proj.name);
            detailsText = injections.setupText("ProjStatusText", "Project not downloaded");
            injections.setupButton("ProjectButton", listener);
            progressBar = injections.getTargetComp<Slider>("ProgressBar");

            return reusableObj;
        }

        public void ErrorOccured()
        {
            DialogBoxOverlayV2.showError("Error", "Downloading project failed!", "Close", () => { });
        }

        public void ModelDownloadProjectProgressUpdate()
        {
            // For a progress of 30 this shows "Downloading project. 30 % done".
            detailsText.text = "Downloading project. " + projectListModel.downloadProgress + " % done";
        }

        public void ModelDownloadProjectProgressFinished()
        {
            detailsText.text = "Project downloaded";
        }

        public void prepareForReuse(GameObject reusableObj)
        {
        }
    }
}
