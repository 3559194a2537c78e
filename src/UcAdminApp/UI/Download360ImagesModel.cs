/*
 * Downloads the original marker images of a project's slides into a per-project folder under the
 * root folder. StartDownloading360Images creates that folder and fetches the project's slide
 * container. It keeps slides whose timestamp lies strictly between the two chosen dates and
 * downloads their images through a task queue whose scheduler is created with a limit of 3. When
 * every download has finished, it notifies the delegate. Errors before the downloads start are
 * reported to the delegate and end the run.
 */
using RenraVo.SimpleUi;
using System.Threading.Tasks;
using System;
using RenraVo.SimpleUi.Util;
using System.Collections.Generic;
using UcHoloplayer.DataModel;
using UnityEngine;
using UcHoloplayer.Util;
using UI.Dates;

namespace UcAdminApp.UI
{
    class Download360ImagesModel
    {
        internal string projectId;
        internal IAnalyzeProjectModelDelegate modelDelegate;
        private FileX rootFolder;
        private DateTime dateAfter;
        private DateTime dateBefore;
        internal FileX projectFolder;

        public Download360ImagesModel(FileX rootFolder)
        {
            this.rootFolder = rootFolder;
        }

        internal void SetOriginalProjectId(string newValue)
        {
            this.projectId = newValue;
        }

        internal async Task StartDownloading360Images()
        {
            if (!rootFolder.isNotNullAndExists())
            {
                modelDelegate.ErrorOccured("Project Folder doesn't exist!");
                return;
            }
            // projectId is used as the folder name, so each project's images land in their own
            // subfolder.
            projectFolder = rootFolder.getChild(projectId, true);
            projectFolder.createDir();
            var slideContainer = await AdminAppHelper.GetSlideContainerFromProjectDetails(projectId,projectFolder);
            if (slideContainer == null)
            {
                modelDelegate.ErrorOccured("Can't download Slidecontainer!");
                return;
            }

            // Both bounds are exclusive and compared as Unix timestamps, so a slide stamped
            // exactly at dateAfter or dateBefore is skipped.
            var listOfSlides = slideContainer.collectAllLoadedSlidesRecursively().Filter(x => x.timeStamp > dateAfter.toUnixTimestamp() && x.timeStamp < dateBefore.toUnixTimestamp());

            TaskQueueV3<bool> taskQueue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(3));
            List<Task> _ = new List<Task>();
            foreach (Slide slide in listOfSlides)
            {
                _.Add(taskQueue.addBackgroundTask(async () =>
                {
                    await DownloadImagesAsync(slide);
                    return true;
                }));
            }
            // Waits for every queued download. A slide without a marker URL yields false but still
            // counts as finished.
            await Task.WhenAll(_);
            modelDelegate.ModelDoneUpdate();
        }

        private async Task<bool> DownloadImagesAsync(Slide slide)
        {
            if(slide == null || slide.markerV3 == null || slide.markerV3.originImageUrl.isNullOrEmpty())
            {
                return false;
            }
            // The marker name becomes the file name, so markers sharing a name write to the same
            // file.
            var file = projectFolder.getChild(slide.markerV3.name, true);
            FileX _ = await LoadProjectExtension.downloadFileAsyncV2(file, slide.markerV3.originImageUrl, false, 60);
            return _.isNotNullAndExists();
        }

        internal void SetDateAfter(SerializableDate selectedDate)
        {
            // Assigning a SerializableDate to a DateTime field relies on a conversion defined for
            // SerializableDate.
            dateAfter = selectedDate;
        }

        internal void SetDateBefore(SerializableDate selectedDate)
        {
            dateBefore = selectedDate;
        }
    }
}
