using System;
using System.Threading;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.Util
{
    /// <summary>
    /// Static helpers that download the external slide nodes of a slide container through a queue
    /// of at most five parallel tasks and report when the queue has drained.
    /// </summary>
    public class SlideSplittingHelper //decoupling
    {
        /// <summary>
        /// Writes nothing back into slides.json, and renames it to loaded_slides.json only when no
        /// onDone callback was given; with a callback, the file is left as it is.
        /// </summary>
        public static void downloadAndLoad25SlideContainer(FileX rootFolder, SlideContainer sc, Action onDone = null)
        {
            // The 5 is the queue's parallelism limit, so at most five slide node downloads run at
            // once.
            TaskQueueV3<bool> downloadQueue = new TaskQueueV3<bool>(5);

            for (int i = 0; i < sc.slides.Count; i++)
            {
                Slide s = sc.slides[i];
                //assetbundle download
                if (s.slideNodesUrl != null)
                {
                    addDownloadTaskForSlideNodes(downloadQueue, s);
                }
            }

            //HACK: es scheint manchmal zu passieren, dass OnFinishedLastTask nie aufgerufen wird, daher hier ein fake Task, der einfach direkt geht, falls dies passiert.Ife
            //Wird hier ein task geaddet, sobald die anderen Tasks fertig sind, dann wird noch gewartet und noch ein OnFinishedLastTask aufgerufen.
            if(downloadQueue.getNotCompletedTasksCount() == 0)
            {
                downloadQueue.addTask(() =>
                {
                    Thread.Sleep(10);
                    return true;
                });
            }

            //all tasks finished;
            downloadQueue.OnFinishedLastTask = () =>
            {
                Log.e("onFinishedLastTask!!!");
                // A given callback takes the place of the rename, and the method returns before
                // the file is touched.
                if(onDone != null)
                {
                    onDone.InvokeIfNotNull();
                    return;
                }
                rootFolder.getChild("slides.json", true).renameFile("loaded_slides.json", false);
            };
        }

        /// <summary>
        /// Task wrapper over the callback overload; the task only completes if OnFinishedLastTask
        /// fires and never faults, since only SetResult is called.
        /// </summary>
        public static System.Threading.Tasks.Task<bool> downloadAndLoad25SlideContainer(FileX rootFolder, SlideContainer sc)
        {
            System.Threading.Tasks.TaskCompletionSource<bool> tcs = new System.Threading.Tasks.TaskCompletionSource<bool>();
            downloadAndLoad25SlideContainer(rootFolder, sc, () =>
            {
                tcs.SetResult(true);
            });
            return tcs.Task;

        }

        /// <summary>
        /// Zip variant: it keeps the old slides.json as ori_slides.json, then writes the updated
        /// container, now holding slideNodesV2, back as slides.json.
        /// </summary>
        public static void downloadAndLoad25SlideContainer(ZipFileX zip, SlideContainer sc, Action onDone = null)

        {
            TaskQueueV3<bool> downloadQueue = new TaskQueueV3<bool>(5);

            for (int i = 0; i < sc.slides.Count; i++)
            {
                Slide s = sc.slides[i];
                //assetbundle download
                if (s.slideNodesUrl != null)
                {
                    addDownloadTaskForSlideNodes(downloadQueue, s);
                }
            }

            //HACK: es scheint manchmal zu passieren, dass OnFinishedLastTask nie aufgerufen wird, daher hier ein fake Task, der einfach direkt geht, falls dies passiert.Ife
            //Wird hier ein task geaddet, sobald die anderen Tasks fertig sind, dann wird noch gewartet und noch ein OnFinishedLastTask aufgerufen.
            if (downloadQueue.getNotCompletedTasksCount() == 0)
            {
                downloadQueue.addTask(() =>
                {
                    Thread.Sleep(10);
                    return true;
                });
            }

            //all tasks finished;
            downloadQueue.OnFinishedLastTask = () =>
            {
                Log.e("onFinishedLastTask!!!");
                // The rename has to come first so the JSON written next does not overwrite the
                // stored original.
                zip.getChild("slides.json", true).renameFile("ori_slides.json", false);
                zip.getChild("slides.json", true).saveToJsonFile(sc);
                onDone.InvokeIfNotNull();
            };

        }

        /// <summary>
        /// Slides without a URL are skipped; each task blocks its worker thread until the async
        /// download callback has run.
        /// </summary>
        public static void addDownloadTaskForSlideNodes(TaskQueueV3<bool> downloadQueue, Slide s)
        {
            if (s == null || s.slideNodesUrl.isNullOrEmpty())
            {
                return;
            }

            downloadQueue.addTask(() =>
            {
                bool downloadDone = false;
                s.getExtractedSlideNodesFile(IO.getFolderForCaching()).downloadFileAsync(s.slideNodesUrl, false, f2 =>
                {
                    // A failed download (f2 null) or a file that does not parse throws here, and
                    // still ends the wait below; the slide keeps its slideNodesUrl.
                    try
                    {
                        // Clearing slideNodesUrl after loading marks the nodes as loaded, so a later
                        // pass over the same slide adds no new task.
                        s.slideNodesV2 = f2.loadJsonFile<SlideNodesLoader.ExternalSlidesWrapper>().slideNodes;
                        s.slideNodesUrl = null;
                        s.clearSlideNodesSummary();
                        // The extracted cache file is only needed once; the parsed nodes now live on
                        // the slide.
                        f2.aEx_delete(true); //delete it after loading for external slides
                    }
                    finally
                    {
                        downloadDone = true;
                    }
                });

                // This polls every 10 ms with no timeout, so a download whose callback never fires
                // keeps the task, and the whole queue, from finishing.
                while (downloadDone == false)
                {
                    Thread.Sleep(10);
                }
                return true;

            });




        }

    }

}
