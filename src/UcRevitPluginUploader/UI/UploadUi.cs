/*
 * Drives the plugin uploader from login to upload progress. StartScreen can reach uploadProject in
 * three ways: right after the screen is built if a user is already available, after the login
 * button logs out and logs in again, or when an "OnIntentFilter" event carries a session that
 * resolves to a user. Each of these paths requires the slide container file to exist.
 * uploadProject builds a Project from that file and shows the edit screen, whose upload action
 * runs onUploadClicked. UploadPageUI then listens for "Update project status" broadcasts for its
 * project and turns them into progress bar values and text.
 */
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using FileParam = UcRest.RestSharpExtensions.ApiClient.FileParameter;

namespace UcRevitPluginUploader.UI
{
    public class StartScreen : SimpleUi.UiScreen
    {

        /// <summary>
        /// Source file for every project this screen creates; its existence is checked before each
        /// upload attempt.
        /// </summary>
        private FileX slidecontainerFile;

        public StartScreen(FileX slideContainerFile)
        {
            this.slidecontainerFile = slideContainerFile;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {

            var startScreenContainer = f.newDefaultVerticalContainer(target, -1, 0);

            startScreenContainer.aEx_addChild(f.newActionbar(ui, "Zenterio Uploader", false), fill: false);

            var bl = f.newDefaultVerticalContainer(target, -1, 0);

            var paddy = target.aEx_addChild(f.newVerticalPanel(48, 40), fill: false);
            var center = paddy.aEx_addChild(f.newPlaceholder(0.4f), fill: false);
            var logoWrapper = paddy.aEx_addChild(f.newImage("UcHoloplayer/Icons/ic_newHB"), fill: false);

            // A missing file only adds a message; the login button is still shown, and every
            // upload path rechecks the file.
            if (!slidecontainerFile.isNotNullAndExists())
            {
                paddy.aEx_addChild(f.newText("Can't load slide container file!"));
            }

            paddy.aEx_addChild(f.newButton("LOGIN TO ZENTERIO", (_) => {
                // Logging out first forces a fresh login; a failed logout stops the chain, and no
                // login is prompted.
                UserManager.InstanceV2(this).logoutV2(succ => {
                    if (succ)
                    {
                        UserManager.InstanceV2(this).getLoggedInUser(ui, user => {
                            if (user != null && slidecontainerFile.isNotNullAndExists())
                            {
                                uploadProject(ui, user);
                            }
                        });
                    }
                });
            }), fill: false);

            paddy.aEx_addChild(f.newText("Please click the button above to log into ZenteRio."), fill: false);

            // Removes any listener this screen registered earlier under the same event name, so
            // rebuilding the screen does not stack duplicate handlers.
            EventBus.RemoveEventListener(this, "OnIntentFilter");
            EventBus.AddEventListener(this, "OnIntentFilter", (string intentString) => {
                RevitPluginHelper.checkCurrentIntentsForValidJsession(intentString, loggedinUser => {
                    if (loggedinUser != null)
                    {
                        UserManager.Instance.setLoggedInUser(loggedinUser);
                        //wait one on next update to make sure all UI elements are drawn when sync is triggered (we need some info there)
                        target.execOnNextUpdate(() => {
                            if (slidecontainerFile.isNotNullAndExists())
                            {
                                uploadProject(ui, loggedinUser);
                            }
                        });

                    }
                });
            });
            // Tries an existing login straight away, so a user who is already signed in goes
            // directly to the edit screen.
            UserManager.InstanceV2(this).getLoggedInUser(ui, newUser => {
                if (newUser != null && slidecontainerFile.isNotNullAndExists())
                {
                    uploadProject(ui, newUser);
                }
            });
        }

        void uploadProject(SimpleUiScreen ui, HoloUser newUser)
        {
            // Creates the project from the file and the given user, and prepares its slide
            // container before the edit screen reads it.
            var projToUpload = RevitPluginHelper.createNewProject(slidecontainerFile, newUser);
            RevitProjectExtension.prepareSlideContainer(projToUpload);
            ui.show(new UploadProjectUIV2(projToUpload, (e, f) => {
                onUploadClicked(ui, projToUpload);
            }));
        }

        /// <summary>
        /// Shows the progress page, prepares, then uploads. On success it copies the server id and
        /// values onto the project, saves it, marks it synced, broadcasts completion, opens the
        /// share URL and quits. Any failure marks the project with an upload error and broadcasts
        /// "Failed to upload".
        /// </summary>
        void onUploadClicked(SimpleUiScreen ui, Project holo)
        {
            ui.show(new UploadPageUI(holo));
            HoloUploadLogicV2.prepareHoloForUpload(holo, TourManager.getSlideContainer(holo), () => {

                holo.updateJson();
                HoloUploadLogicV2.uploadHoloProject(holo, resp => {
                    if (resp.status.Equals("success"))
                    {
                        var uploadedProject = resp.data;
                        //is initiliazed for new projects
                        holo.projectFileName = null;

                        holo.id = uploadedProject.id;

                        //update shareurl and other values
                        holo.updateProjectValues(uploadedProject);

                        holo.updateJson();

                        // Must come before the broadcast so the progress page sees
                        // isStatusSynced() and shows the finished state.
                        holo.setStatusToSynced(null);
                        //tell UI we are synced now
                        EventBus.Broadcast("Update project status", holo, "Uploading.. 100 %");

                        ShareHelper.openUrl(holo.getShareUrlForHolo(), false);
                        Application.Quit();
                    }
                    else
                    {
                        Log.e("Failed to upload: " + resp.status);
                        holo.setStatusToUploadError("Failed to upload");
                        EventBus.Broadcast("Update project status", holo, "Failed to upload");
                    }
                });
            }, err => {
                Log.e("Failed to upload: " + err);
                holo.setStatusToUploadError("Failed to upload");
                EventBus.Broadcast("Update project status", holo, "Failed to upload");
            });
        }
    }
    /// <summary>
    /// Progress page for one project; it updates only from "Update project status" events whose
    /// project equals the one passed in.
    /// </summary>
    public class UploadPageUI : SimpleUi.UiScreen
    {
        Project proj;
        public UploadPageUI(Project projToUpload)
        {
            this.proj = projToUpload;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {

            var fill = f.newDefaultVerticalContainer(target, -1, 0);

            var paddy = f.newVerticalPanel(48, 40);

            var center = paddy.aEx_addChild(f.newPlaceholder(0.4f), fill: false);
            var logoWrapper = paddy.aEx_addChild(f.newImage("UcHoloplayer/Icons/ic_newHB"), fill: false);

            paddy.aEx_addChild(f.newTextCaption("Uploading your ZenteRio Project: " + proj.name), fill: false);

            var captionWrapper = paddy.aEx_addChild(f.newTextCaption("This can take a few minutes...."), fill: false);


            var horizontalViewerButtonWrapper = f.newHorizontalPanel(0, 0);


            GameObject progressBar = f.newProgressBar(0, f.usedColors.colorAccent, 1F, 5.0F);
            var slider = progressBar.aEx_GetOrAddComponent<Slider>();
            // Shows a small amount of progress before the first status message arrives.
            slider.value = 5;
            horizontalViewerButtonWrapper.aEx_addChild(progressBar, fill: false);

            paddy.aEx_addChild(horizontalViewerButtonWrapper, fill: false);

        

            var progressView = paddy.aEx_addChild(f.newText("Uploading.. " + 0 + " % completed"), fill: false);
            var textComp = progressView.GetComponent<Text>();

            // Clears an earlier listener on this target so that only one handler updates these
            // widgets.
            EventBus.RemoveEventListener(target, "Update project status");

            // Events for other projects are ignored. A synced project jumps to 100 and "Done
            // Uploading!", which is how the success broadcast "Uploading.. 100 %" ends up
            // displayed. Otherwise the text after "Uploading.. " is narrowed at the percent sign
            // and parsed into the slider. Messages such as "Failed to upload" fail to parse and
            // are logged, but still replace the text.
            EventBus.AddEventListener(target, "Update project status", (Project eventProj, string message) => {
                if (eventProj.Equals(proj))
                {
                    if (eventProj.isStatusSynced())
                    {
                        slider.value = 100;
                        textComp.text = "Done Uploading!";
                        // The caption was added as a wrapper, so its Text sits on child 0.
                        captionWrapper.aEx_GetChild(0).GetComponent<Text>().text = "Done Uploading";
                    }
                    else
                    {
                        try
                        {
                            var count = message.SubstringAfter("Uploading.. ");
                            count = count.Substring("%");
                            slider.value = int.Parse(count);
                        }
                        catch
                        {
                            Log.e("failed parsing: " + message + ", to int");
                        }

                        textComp.text = message;
                    }
                }
            });
      
            // The panel is attached to the target only after all its children and the listener are
            // set up.
            target.aEx_addChild(paddy, fill: false);

        }

 
    }
}
