/*
 * Shows upload progress for one project and reacts to upload events for it. The constructor resets
 * the project's status to IMPORTED. createUi builds the screen and subscribes to two events.
 * "Update project status" events for this project lead to one of three outcomes. On synced, the
 * screen shows the done text and buttons and returns the UploaderStateMachine to Idle. On an
 * upload error, it shows the failure and returns to Idle. Otherwise it refreshes the percentage on
 * the main thread. "Processing slices" events set the title and slider directly. A cancel handler
 * leaves fullscreen before allowing a cancel.
 */
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace BraneVio
{
    public class UploadingScreen : UiScreen
    {
        private UiInjectionLinkMap uiLinks;
        /// <summary>
        /// The prefab is loaded by this name in createUi; readonly, so it is fixed per instance.
        /// </summary>
        private readonly string prefabName = "UploadScreenUI";
        private Project projToUpload;
        
        public UploadingScreen(Project projToUpload)
        {
            this.projToUpload = projToUpload;
            //it is important to reset the status to avoid a bug where its initial status is SYNCED
            projToUpload.status = HoloStatus.IMPORTED;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // create ui
            var targetCompoent = target.aEx_addChild(IO.loadPrefab(prefabName));
            uiLinks = targetCompoent.createUiInjectionLinkMap();
            // The slider is driven with percentages: 0 here, 100 on completion or error, and the
            // queue percentage in between.
            uiLinks.getTargetComp<Slider>("upload-progress-slider").value = 0;

            // Close quits the whole application rather than navigating.
            var closeButton = uiLinks.setupButton("CloseButton",  (_) =>
            {
                Application.Quit();
            });
            var returnButton = uiLinks.setupButton("ReturnButton",  (_) =>
            {
                // Clearing history first means the new screen has no earlier screens behind it to
                // go back to.
                ui.clearHistory();
                ui.show(new NoActionSelectedUI(new NoActionSelectedModel()));
            });
            var loadCaption =
                RevitPluginHelper.isRevitBuild() ? "Return to Revit" : "Return to Navisworks";
            uiLinks.setupText("button-text", loadCaption);

            // The title prefix is localized and the project name appended, giving for example
            // "Uploading to X (0%) " at start.
            var defaultText = Tex.t("Uploading to ")+projToUpload.name;
            uiLinks.setupText("text-title", defaultText+" (0%) ");

            // Removing any earlier listener for this event on the target keeps a second createUi
            // from adding a duplicate handler.
            EventBus.RemoveEventListener(target, "Update project status");
            EventBus.AddEventListener<Project, string>(target, "Update project status", (eventProj, message) =>
            {
                // Events for other projects are ignored.
                if (eventProj.Equals(projToUpload))
                {
                    if (eventProj.isStatusSynced())
                    {
                        uiLinks.getTargetComp<Slider>("upload-progress-slider").value = 100;
                        uiLinks.setupText("text-title", Tex.t("Done Uploading project: ")+eventProj.name);
                        // The close and return buttons are made active only in this synced branch.
                        closeButton.gameObject.aEx_SetActive(true);
                        returnButton.gameObject.aEx_SetActive(true);
                        
                        // Resetting to Idle lets the next switchToAlignmentMode or
                        // switchToUploadMode call succeed instead of throwing
                        // UploaderBusyException.
                        IoC.injectComp<UploaderStateMachine>(this).switchToIdleMode();
                    }
                    else if (eventProj.isStatusUploadErr())
                    {
                        uiLinks.getTargetComp<Slider>("upload-progress-slider").value = 100;
                        uiLinks.setupTextLocalized("text-title", Tex.t("Failed to upload project: ") + message);
                        IoC.injectComp<UploaderStateMachine>(this).switchToIdleMode();
                    }
                    else
                    {                        
                        try
                        {
                            // The queue read and all UI writes in this branch are run through
                            // MainThread.InvokeAsync.
                            MainThread.InvokeAsync(() =>
                            {                                
                                var queue = HoloUploadHelper.instance().getUploadQueue(eventProj);
                                if (queue != null)
                                {
                                    var percentage = queue.getPercentageOfTaskDone();
                                    var taskCount = queue.getAllTasksCount();

                                    // A queue that reports 100% while holding zero tasks is shown
                                    // as 0%, so only the synced branch shows a full bar.
                                    if (percentage == 100 && taskCount == 0)
                                        percentage = 0;
                                    uiLinks.getTargetComp<Slider>("upload-progress-slider").value = (float) percentage;
                                    // The shown number is rounded to two decimals, for example
                                    // 33.3333 becomes "(33.33%) ".
                                    uiLinks.setupText("text-title",
                                        defaultText + " (" + System.Math.Round(percentage, 2) + "%) ");
                                }
                                else
                                {
                                    // With no queue, the progress comes from the message text. The
                                    // check uses the plain word "Uploading", and the text shown is
                                    // whatever follows the localized "Uploading..." marker. That
                                    // text is displayed only when it is non-empty; any other
                                    // message replaces the whole title.
                                    if (message.Contains("Uploading"))
                                    {
                                        var percentageMessage = message.SubstringAfter(Tex.t("Uploading..."));
                                        if (percentageMessage != "")
                                            uiLinks.setupText("text-title", defaultText + " (" + percentageMessage + ") ");
                                    }
                                    else
                                        uiLinks.setupText("text-title", message);
                                }
                            });
                        }
                        catch
                        {
                            Log.e("failed parsing: " + message + ", to int");
                        }
                    }
                }
            });
            
            // Unlike the status handler, this one does not check the project; it shows every
            // message and slider value it receives.
            EventBus.AddEventListener<string, int, bool>(target, "Processing slices", (message, sliderValue, isLastSlideInProcess) =>
            {
                uiLinks.setupText("text-title", message);
                if (isLastSlideInProcess) sliderValue = 100; // if its the last slide, then is should be set to 100 %. Otherwise multiple project uploading have different percentage steps and would result in a very strange increments of the slider
                uiLinks.getTargetComp<Slider>("upload-progress-slider").value = sliderValue;
            });
            
            // The first cancel while fullscreen only leaves fullscreen and returns false.
            // Otherwise it returns true.
            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () =>
            {
                if (Screen.fullScreen)
                {
                    Screen.fullScreen = false;
                    return false;
                }
                return true;
            };
        }
    }
}
