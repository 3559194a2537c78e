/*
 * Shows a download progress screen for one project and keeps it current from "Update project
 * status" events sent to the screen's target object. createUi builds the layout and subscribes the
 * event handler. It also gives the owner an action that closes the screen, probes that the project
 * folder is writable and makes cancel leave fullscreen. The size hint comes from walking the
 * project's slide container and pricing each marker's first and last slice packs at a fixed
 * per-source size.
 */
using System;
using System.Linq;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using ZentaFen;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.Util;
using UnityEngine;
using UnityEngine.UI;

namespace EltaZo
{
    public class DownloadUIScreenV2 : UiScreen
    {

        Project proj;
        TaskQueueV3<bool> downloadQueue;
        Action<Action> closeDownloadScreenActionFactory;
        /// <summary>
        /// Becomes true once getEstimatedSize has produced a non-zero estimate; while false, every
        /// matching status event recomputes it.
        /// </summary>
        bool estimatedSize = false;

        /// <summary>
        /// Assumed bytes per source in a slice pack, 500,000; calcSizeFor multiplies the source
        /// count by it.
        /// </summary>
        private const long BYTE_SIZE_OF_ONE_SLICE = 1000L * 500L;

        public DownloadUIScreenV2(Project p, TaskQueueV3<bool> downloadQueue, Action<Action> onCancelDownload)
        {
            this.proj = p;
            this.downloadQueue = downloadQueue;
            this.closeDownloadScreenActionFactory = onCancelDownload;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // Container
            var rootPanel = f.newDefaultVerticalContainer(target).aEx_addChild(f.newVerticalPanel(padding: 40, spacing: 48));

            rootPanel.aEx_addChild(f.newPlaceholder(.4f));

            var downloadIcon = f.newImage("UcHoloplayer/Icons/ic_newHB", 1f, null, 100f);
            rootPanel.aEx_addChild(downloadIcon);

            rootPanel.aEx_addChild(f.newTextCaption("Downloading your ZenteRio Project: " + proj.name));

            var estimatedText = "This can take a few minutes ";
            // Kept so the status handler can rewrite this caption once a non-zero estimate exists.
            var estimatedTextGO = rootPanel.aEx_addChild(f.newTextCaption(estimatedText + getEstimatedSize()));

            var progressContainer = f.newHorizontalPanel(alignment: TextAnchor.MiddleCenter);
            var progressBar = f.newProgressBar(0, f.usedColors.colorAccent);
            var progressBarSlider = progressBar.aEx_GetOrAddComponent<Slider>();
            progressBarSlider.value = 5;


            progressContainer.aEx_addChild(progressBar);
            rootPanel.aEx_addChild(progressContainer);

            Text textComp = rootPanel.aEx_addChild(f.newText("Download " + 0 + " % completed")).GetComponent<Text>();

            // Removing any listener under this name first keeps a rebuilt screen from running two
            // handlers on the same target.
            EventBus.RemoveEventListener(target, "Update project status");
            EventBus.AddEventListener(target, "Update project status",
                (Project eventProj, string message) =>
                {
                    if (eventProj.Equals(proj))
                    {
                        if (!estimatedSize)
                        {
                            estimatedTextGO.GetComponentInChildren<Text>().text = estimatedText + getEstimatedSize();
                        }



                        // A synced project shows a full bar and the event's message; otherwise the
                        // bar follows the queue's share of finished tasks, so 37.456 is shown as
                        // 37.46 %.
                        if (eventProj.isStatusSynced())
                        {
                            progressBarSlider.value = 100;
                            textComp.text = message;
                        }
                        else
                        {
                            double percentage = downloadQueue.getPercentageOfTaskDone();
                            // A queue reporting 100 while the project is not yet synced is shown
                            // as 0 rather than complete.
                            if (percentage == 100)
                            {
                                percentage = 0;
                            }
                            progressBarSlider.value = (float)percentage;
                            textComp.text = "Download " + Math.Round(percentage, 2) + " % completed";
                        }


                    }
                });

            closeDownloadScreenActionFactory.InvokeIfNotNull(() =>
            {
                ui.cancelAndCloseScreen();
            });

            // Probes write access by creating and then deleting a throwaway subfolder; if it
            // cannot be created, the progress text is replaced with a hint to restart with admin
            // rights. An already existing folder skips the probe and is only logged.
            FileX projFolder = proj.getProjectFolder();
            FileX testFolder = projFolder.getChild("deleteMeTestFolder");
            if (testFolder.exists)
            {
                Log.e("Test folder already existed: " + testFolder);
            }
            else
            {
                if (!testFolder.createDir().exists)
                {
                    textComp.text = "Download not possible to project folder " + projFolder + "! Restart application with Admin permissions.";
                }
                else
                {
                    testFolder.delete(false);
                }
            }

            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () =>
            {
                if (Screen.fullScreen)
                {
                    Screen.fullScreen = !Screen.fullScreen;
                }
                return true;
            };
        }

        private string getEstimatedSize()
        {
            try
            {
                // Integer division by 1,000 twice truncates, so 999,999 bytes gives 0 and an empty
                // hint; any exception also yields an empty hint with the flag left false.
                var sizeInMB = estimateProjectSizeInBytes(TourManager.getSlideContainer(proj)) / 1000L / 1000L;
                if (sizeInMB == 0)
                {
                    estimatedSize = false;
                    return "";
                }
                else
                {
                    estimatedSize = true;
                    return "(Estimated size to download: ~" + sizeInMB + " MB)";
                }

            }
            catch (Exception)
            {
                estimatedSize = false;
                return "";
            }

        }

        private static long estimateProjectSizeInBytes(SlideContainer self)
        {
            long totalSize = 0;
            // Only MarkerV3 elements add size: the first slice pack always counts, the last is
            // added when there are at least two, and packs in between are ignored. A first pack
            // with 4 sources and a last with 2 give (4 + 2) × 500,000 = 3,000,000 bytes, about 3
            // MB. A marker with no slices makes First throw, which getEstimatedSize turns into an
            // empty hint.
            VisitorSlideContainerWalker.visit(self, (object elem) =>
            {
                var marker = elem as MarkerV3;
                if (marker != null)
                {
                    totalSize += calcSizeFor(marker.slices.First());
                    if (marker.slices.Count > 1)
                    {
                        totalSize += calcSizeFor(marker.slices.Last());
                    }
                }
                return true;
            }, true);
            return totalSize;
        }

        private static long calcSizeFor(SlicePack p)
        {
            return p.sources.Count * BYTE_SIZE_OF_ONE_SLICE;
        }
    }
}
