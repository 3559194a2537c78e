using UnityEngine;
using CoreSystem;
using CoreUi;
using CoreSystem.InputOutput;
using NavisworksCommunication;
using System;
using CoreIntent;
using CoreExtensions;
using NavisworksCommunication.Intents;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;
using CaldaDor.DataModel;

namespace ZalleVel.Controller
{
    //> contains the currently opened navisworks sheet
    public class NavisworksSheetContainer : MonoBehaviour
    {
        public static string sheetExtension = ".png";
        public static string pathToSheetPrefix = "pathToSheet="; //used to searchfor intents with correct string
        public static string EVENT_NEW_SHEET_PATH = "new sheet path";

        private FileX sheetPath;
        //variable that will contain project that have been downloaded from remote
        private Project downloadedProj;

        //variable that will contain a slide container that has been sent from plugin,
        //when user trigger to upload using PublishGraph(...) method
        private FileX slideContainerFromPlugin;

        public static NavisworksSheetContainer InstanceV2(object caller)
        {
            // The second argument is passed as true. The returned component is the shared
            // instance.
            return IoC.injectComp<NavisworksSheetContainer>(caller, true);
        }

        //=================
        private void OnEnable()
        {
            EventBus.AddEventListener<string>(this,
                "Event upload mode",
                jsonPath =>
                {
                    // The field is overwritten even when the file is missing, so
                    // getSlideContainerFromPlugin can return a FileX that does not exist.
                    this.slideContainerFromPlugin = new FileX(jsonPath, true);

                    if (!FileXExtensions.isNotNullAndExists(this.slideContainerFromPlugin))
                    {
                        Log.e("slideContainerFromPlugin=" + this.slideContainerFromPlugin);

                        //show error dialog box saying no slide container present
                        DialogBoxOverlayV2.showError("Can't find file from plugin",
                            "Please go back to Navisworks plugin, and trigger the upload again", "OK", () =>
                            {
                                //navisworks plugin needs to restart this process again: press button to upload again in plugin

                            });

                        return;
                    }

                    // Screens are shown on the main thread because the event may be raised from
                    // another thread.
                    MainThread.InvokeAsync(() =>
                    {
                        // With a downloaded project, the user only needs to add a label. Without
                        // one, the user must first choose a project to upload to.
                        if (this.getDownloadedProject() != null)
                        {
                            SimpleUiScreen.getOrAddScreen("MainScreen")
                                .show(new AddLabelToProjectUI(), false);
                        }
                        else
                        {
                            SimpleUiScreen.getOrAddScreen("MainScreen")
                                .show(new ChooseProjectToUploadUI(), false);
                        }
                    });
                }
            );
        }
        //=================
        public FileX getNavisworksSheetPath()
        {
            return this.sheetPath;
        }

        public void setNavisworksSheetPath(FileX pathToSheet)
        {
            this.sheetPath = pathToSheet;
            // Listeners are notified only when the new path exists. Setting null or a missing file
            // clears the value silently.
            if (FileXExtensions.isNotNullAndExists(sheetPath))
            {
                EventBus.Broadcast(NavisworksSheetContainer.EVENT_NEW_SHEET_PATH);
            }
        }

        public void setDownloadedProject(Project downloadedProj)
        {
            this.downloadedProj = downloadedProj;
        }

        public Project getDownloadedProject()
        {
            return this.downloadedProj;
        }

        public FileX getSlideContainerFromPlugin()
        {
            return this.slideContainerFromPlugin;
        }

        public void setSlideContainerFromPlugin(FileX slideContainerPluginPath)
        {
            this.slideContainerFromPlugin = slideContainerPluginPath;
        }

        public void addIntentHandlers(GameObject gameObject, Action onIntent)
        {
            // Removing first keeps repeated calls for the same gameObject from stacking duplicate
            // "OnIntentFilter" handlers.
            EventBus.RemoveEventListener(gameObject, "OnIntentFilter");

            EventBus.AddEventListener(gameObject, "OnIntentFilter", (string intentString) =>
            {
                NavisworksSheetContainer.checkIntentForValidSheetFile(intentString, sheetFile =>
                {
                    if (sheetFile != null)
                    {
                        // The field is set directly, not through setNavisworksSheetPath, so
                        // EVENT_NEW_SHEET_PATH is not broadcast for sheets arriving by intent.
                        // onIntent is the only notification.
                        this.sheetPath = sheetFile;
                        onIntent.InvokeIfNotNull();
                    }
                });
            });
        }

        /// <summary>
        /// Check if the provided intent is a string with the extension of an sheet file.
        /// <para>
        /// sheetExtension is used to check if the string contains it.
        /// </para>
        /// </summary>
        /// <param name="intent"></param>
        /// <param name="validSheetFile">If intent is a valid sheet, this delegate will return the path to the sheet</param>
        /// <returns></returns>
        public static bool checkIntentForValidSheetFile(string intent, Action<FileX> validSheetFile)
        {
            bool isValid = false;

            // The extension test is a plain substring check, so it also matches ".png" anywhere in
            // the string, not only at the end. Null or empty intents are rejected here before any
            // parsing.
            if ((intent.isNullOrEmpty()) || (!intent.Contains(NavisworksSheetContainer.sheetExtension)))
            {
                return false;
            }

            if (intent.Contains(NavisworksSheetContainer.pathToSheetPrefix))
            {
                try
                {
                    // Everything after the first occurrence of the prefix is kept as the path. If
                    // the prefix is at the very end, the result is an empty string, which then
                    // goes to GetFullPath below.
                    intent = intent.Split(NavisworksSheetContainer.pathToSheetPrefix)[1];
                }
                catch (Exception e)
                {
                    Log.e("Exception while parsing intent " + e);
                }
            }

            // GetFullPath resolves relative paths against the process working directory. It sits
            // outside the try, so a malformed path throws out of this method instead of reporting
            // null.
            FileX file = new FileX(System.IO.Path.GetFullPath(intent), true);
            try
            {
                isValid = FileXExtensions.isNotNullAndExists(file);

                if (isValid)
                {
                    validSheetFile.InvokeIfNotNull(file);
                    return isValid;
                }
            }
            catch (Exception e)
            {
                Log.e(e);
                // The callback gets null on failure, so callers must null-check the FileX, as
                // addIntentHandlers does.
                validSheetFile.InvokeIfNotNull(null);
                return false;
            }

            validSheetFile.InvokeIfNotNull(null);
            return isValid;
        }
    }
}
