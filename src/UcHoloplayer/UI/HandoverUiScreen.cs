/*
 * Shows a progress dialog while the current project is handed over to a target folder. Installers
 * are first downloaded there through a task queue, and then the project folder is copied next to
 * them. The bar and text follow "Update project status" events for this project. When the queue's
 * last task finishes, the copy runs, the dialog closes, and an overlay reports success or failure
 * and opens the folder.
 */
using System;
using RenraVo.SimpleUi.UI.Helper;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace UcHoloplayer.UI
{
    class HandoverUiScreen : UiScreen
    {

        private SceneController zenterio;
        private FileX targetFolder;

        public HandoverUiScreen(SceneController zenterio, FileX targetFolder)
        {
            this.zenterio = zenterio;
            this.targetFolder = targetFolder;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            f.newDefaultVerticalContainer(target);

            GameObject dialogPopup = target.aEx_addChild(f.newVerticalPanel());
            // add placeholer to get spacing to top
            dialogPopup.aEx_addChild(f.newPlaceholder(0.4f));

            dialogPopup.aEx_addChild(f.newImage("UcHoloplayer/Icons/ic_newHB", 1, null, 100));

            dialogPopup.aEx_addChild(f.newTextCaption("Copying your ZenteRio Project: "+zenterio.project.name+" into " + targetFolder, -1, TextAnchor.MiddleCenter));
            dialogPopup.aEx_addChild(f.newTextCaption("This can take a few minutes", -1, TextAnchor.MiddleCenter));
            GameObject progressBarPanel = f.newHorizontalPanel(0, 0, TextAnchor.MiddleCenter);
            var pBarAccent = f.newProgressBar(0, f.usedColors.colorAccent, 1, 5);
            Slider progress = pBarAccent.aEx_GetOrAddComponent<Slider>();
            // The bar starts at 5 and is later set to 80 before the copy and to 100 after it.
            progress.value = 5;
            progressBarPanel.aEx_addChild(pBarAccent);
            dialogPopup.aEx_addChild(progressBarPanel);
            Text textComp = dialogPopup.aEx_addChild(f.newText("Downloading installer " + 0 + " % completed")).GetComponent<Text>();

            TaskQueueV3<bool> downloadQueue = new TaskQueueV3<bool>(5);


            // Earlier handlers for this event on target are dropped first, so only the handler
            // registered below reacts.
            target.aEx_RemoveEventListeners("Update project status");
            target.aEx_AddEventListener<Project, string>("Update project status", (eventProj, message) =>
            {

                // Events for other projects are ignored.
                if (eventProj.Equals(zenterio.project))
                {
                    // The completed percentage is divided by 70, and that one value feeds both the
                    // slider and the text: 35 percent done gives 0.5.
                    var num = downloadQueue.getPercentageOfTaskDone() / 70.0;
                    progress.value = (float)num;
                    textComp.text = "Downloading installer " + num + " % completed";
                }
                return;
            });

            SyncExtensions.createDownloadTaskForInstallers(downloadQueue, zenterio.project, e =>
            {
                Log.e(e);
            }, targetFolder);

            // Runs once the queue has worked through the download tasks created just above.
            downloadQueue.OnFinishedLastTask = () =>
            {

                progress.value = 80;

                var copied = false;
                try
                {
                    // Copies into a child of targetFolder named like the project folder, with the
                    // overwrite flag true; any exception is logged and leaves copied false, which
                    // selects the failure texts below.
                    copied = LoadProjectExtension.getProjectFolder(zenterio.project).copyTo(targetFolder.getChild(LoadProjectExtension.getProjectFolder(zenterio.project).getFileName()), true);
                }
                catch (Exception e)
                {
                    Log.e(e);
                }
                progress.value = 100;

                if (copied)
                {
                    textComp.text = "Done copying Project: " + zenterio.project.name + " into " + targetFolder;
                }
                else
                {
                    textComp.text = "Failed copying pproject!";
                }

                // The dialog is closed before the result overlay opens.
                ui.cancelAndCloseScreen();

                TransparentOverlay.showOverlay((sui, sf, starget) =>
                {
                    var l = starget.GetComponent<VerticalLayoutGroup>();
                    l.setPadding(60);
                    l.spacing = 32;
                    var text = "Your project has successfully been copied to " + targetFolder;
                    text += ".\n\nPlease keep in mind that after handover, the receiver of the project has to install the HoloViewer. ";
                    text += "\nFor convenience we added the installers for the HoloViewer to " + targetFolder;
                    text += ", so that the receiver of the flashdrive only has to install the correct version for his pc and then can view the project";
                    // On failure the whole success message is replaced rather than extended.
                    if (!copied)
                    {
                        text = "Failed copying project into " + targetFolder + ". Please try again later...";
                    }
                    starget.aEx_addChild(f.newTextCaption(text, Color.white, 20, TextAnchor.MiddleLeft));
                    // The target folder is opened whether or not the copy succeeded.
                    targetFolder.openInExternalApp();
                }, true, true, 200);

            };

        }
    }
}
