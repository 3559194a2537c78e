/*
 * Supplies a details-screen controller whose only action is opening a project: the other handlers
 * are empty, and both permission queries return false. onOpenProjectClicked takes the Zenterio
 * singleton, gives it the current UI screen and disables that screen. It then loads the project's
 * slide container from its unzipped JSON file and asks Zenterio to show the project.
 */
using System;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using ZentaFen.Controller;

namespace UcHoloplayer.UI
{
    internal class SDBHoloDetailsScreenController : HoloDetailsScreenController
    {
        public void AddEventListenerOnDownloadClicked(Project holo)
        {
            return;
        }

        /// <summary>
        /// Returning false keeps project editing turned off.
        /// </summary>
        public bool allowEditProject()
        {
            return false;
        }

        public void enableLogoutSettingsIfNeeded()
        {
        }

        public bool isDownloadLayoutOnlyEnabled()
        {
            return false;
        }

        public void OnAddSheetButtonClicked(RenraVo.SimpleUi.SimpleUiScreen ui, Project holo, SlideContainer slideContainer)
        {
        }

        public void onEditProjectClicked(RenraVo.SimpleUi.SimpleUiScreen ui, Project holo, SlideContainer slideContainer)
        {
        }

        public void OnMergeClicked(Project holo, Action onMerged, Action onMergedFailed)
        {
            //do nothing
        }

        public void onOpenProjectClicked(RenraVo.SimpleUi.SimpleUiScreen ui, Project project)
        {
            Zenterio zenterio = Singleton.instance<Zenterio>(true);
            zenterio.ui = ui;
            ui.enabled = false;

            var slideContainerFile = project.getSlideContainerFileUnzipped();
            // The slide container must be set on Zenterio before showHoloProjectV2 runs.
            zenterio.slideContainer = slideContainerFile.loadJsonFile<SlideContainer>();

            zenterio.showHoloProjectV2(project);
        }

        public void OnUploadClicked()
        {
        }

        public void showFloorplan(RenraVo.SimpleUi.SimpleUiScreen ui
                    , Project holo
                    , SlideContainer slideContainer
                    , Slide currentFloorplanSlide
                    , bool timetravel
                    , double maxTimeTravelIntervalInH)
        {
        }
    }
}
