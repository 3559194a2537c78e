/*
 * Callbacks a project list model uses to report download progress, completion and failure.
 */
namespace EltaZo
{
    public interface IHoloViewerProjectListModelDelegate
    {
        void ErrorOccured();

        void ModelDownloadProjectProgressUpdate();

        void ModelDownloadProjectProgressFinished();
    }
}
