using System.Threading.Tasks;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using UcHoloplayer.DataModel;

namespace ZentaFen.Controller
{
    /// <summary>
    /// What an app does on the project details screen (download, merge, upload, add sheet, show
    /// floor plan); each app registers its own implementation.
    /// </summary>
    public interface HoloDetailsScreenController
    {
        void AddEventListenerOnDownloadClicked(Project holo);
        bool allowEditProject();
        void enableLogoutSettingsIfNeeded();
        void OnAddSheetButtonClicked(SimpleUiScreen ui, Project holo, SlideContainer slideContainer);
        Task OnMergeButtonClicked(Project holo);
        Task uploadProject();
        void ShowFloorplan(SimpleUiScreen ui, Project holo, SlideContainer slideContainer, Slide currentFloorplanSlide, double maxTimeTravelIntervalInH);
    }
}
