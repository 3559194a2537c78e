/*
 * Builds the admin start screen: an action bar with the app version, a status text with the login
 * state and root folder, and a column of buttons that each open a tool. Most tool buttons first
 * check that a user is logged in and show a toast if not. Each tool receives the root folder given
 * to the constructor and lays out its panel inside the same target object as this screen. The
 * login button runs logIn, which rewrites the status text in place through the Text component
 * captured when the screen is built.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcAdminApp;
using UnityEngine;
using RenraVo.SimpleUi.UI.Helper;
using System.Threading.Tasks;
using UcHoloplayer.UI;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using RenraVo.SimpleUi.UI.ListUi;
using static RenraVo.SimpleUi.UI.ListUi.CrudListFactory;
using System.Linq;
using UI.Dates;
using UnityEngine.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcAdminApp.UI
{
    public class AdminAppMainScreen : UiScreen
    {
        /// <summary>
        /// Base folder handed to the tool models and file browsers and opened by the last button;
        /// set once in the constructor.
        /// </summary>
        private FileX rootFolder;
        public AdminAppMainScreen(FileX rootFolder)
        {
            this.rootFolder = rootFolder;
        }


        /// <summary>
        /// Builds the screen under target: subContainer holds the action bar and a vertical panel,
        /// and the panel receives the status text and the buttons in the order they are added.
        /// </summary>
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            GameObject subContainer = f.newDefaultVerticalContainer(target);
            var user = UserManager.InstanceV2(this).loggedInUser;
            // The status is computed only once, when the screen is built; afterwards only logIn
            // changes it. A logged in user gives "Logged in as" plus the mail address, then the
            // host suffix, a newline and the root folder.
            var statusMessage = UserManager.InstanceV2(this).isUserLoggedIn() ? "Logged in as " + user.mailAddress : "Not logged in";
            statusMessage += (" on zenterio.eu");
            statusMessage = statusMessage + "\nRoot folder =>" + (rootFolder)?.ToString();
            subContainer.aEx_addChild(f.newActionbar(ui, "Admin App version: " + UnityEngine.Application.version));
            GameObject panel = subContainer.aEx_addChild(f.newVerticalPanel());
            GameObject statusMessageGameObject = panel.aEx_addChild(f.newText(statusMessage));
            // The Text reference is kept so the login button can update the status line without
            // rebuilding the panel.
            Text statusMessageText = statusMessageGameObject.aEx_GetOrAddComponent<Text>();
            panel.aEx_addChild(f.newButton("Login/Logout as Admin", (e) =>
            {
                // The login task is not awaited by the click handler; its errors go through
                // LogTaskErrors.
                logIn(ui, statusMessageText).LogTaskErrors();
            }));

            panel.aEx_addChild(f.newButton("SELRANEX - Under construction", (e) =>
            {
	            // loggedInUser is read at click time, so a login made through the button after the
	            // screen was built is seen here.
	            if (UserManager.InstanceV2(this).loggedInUser == null)
	            {
		            Toast.show("Please log in first!");
		            return;
	            }
				ui.show(new SelranexProjectUI());
				return;
            }));

            panel.aEx_addChild(f.newButton("Analyze Project", (e) =>
            {

	            if (UserManager.InstanceV2(this).loggedInUser == null)
	            {
		            Toast.show("Please log in first!");
		            return;
	            }
				// A fresh model is created on every click, so values from an earlier run are not
				// carried over. The view attaches its panel to target instead of opening a new
				// screen.
				AnalyzeProjectModel analyzeProjectModel = new AnalyzeProjectModel();
                analyzeProjectModel.rootFolderPath = rootFolder;
                new AnalyzeProjectView(ui, analyzeProjectModel).SetupView(target);
            }));

            panel.aEx_addChild(f.newButton("Copy 2D Images Between Projects - Maybe working", (_) =>
            {
	            if (UserManager.InstanceV2(this).loggedInUser == null)
	            {
		            Toast.show("Please log in first!");
		            return;
	            }

				Copy2DImagesBetweenProjectsModel copy2DImagesBetweenProjectsModel = new Copy2DImagesBetweenProjectsModel();
                copy2DImagesBetweenProjectsModel.rootFolderPath = rootFolder;
                new Copy2DImagesBetweenProjectsView(ui, copy2DImagesBetweenProjectsModel).SetupView(target);
            }));
            panel.aEx_addChild(f.newButton("Fix distorted image -> CS-575", (_) =>
            {
	            if (UserManager.InstanceV2(this).loggedInUser == null)
	            {
		            Toast.show("Please log in first!");
		            return;
	            }
				FixedDistortedImages575Model fixedDistortedImages575Model = new FixedDistortedImages575Model();
                fixedDistortedImages575Model.rootFolderPath = rootFolder;
                new FixedDistortedImages575View(ui, fixedDistortedImages575Model).SetupView(target);
            }));

            panel.aEx_addChild(f.newButton("Fix Location Marker", (_) =>
            {
	            if (UserManager.InstanceV2(this).loggedInUser == null)
	            {
		            Toast.show("Please log in first!");
		            return;
	            }
				FixedLocationMarkerModel fixedLocationMarkerModel = new FixedLocationMarkerModel();
                fixedLocationMarkerModel.rootFolderPath = rootFolder;
                new FixedLocationMarkerView(ui, fixedLocationMarkerModel).SetupView(target);
            }));

            panel.aEx_addChild(f.newButton("Download original images", (e) =>
            {
	            if (UserManager.InstanceV2(this).loggedInUser == null)
	            {
		            Toast.show("Please log in first!");
		            return;
	            }
				// This model takes the root folder through its constructor rather than a
				// rootFolderPath field.
				Download360ImagesModel model = new Download360ImagesModel(rootFolder);
                new DownloadImages360FromProjectView(ui,model).SetupView(target);

            }));

			panel.aEx_addChild(f.newButton("Delete Labels [Coming soon]", (e) =>
			{
				// This button has no login check and only shows a toast.
				Toast.show("It still not done!");
			}));

			panel.aEx_addChild(f.newButton("Load slideContainer (slides.json)", (e) =>
			{
				if (UserManager.InstanceV2(this).loggedInUser == null)
				{
					Toast.show("Please log in first!", 10);
					return;
				}
				// The file browser starts at the root folder and lists only files with the json
				// extension.
				CrudListConfig config = new CrudListConfig(false,false,false);
				ui.show(new FileBrowserUiV2<FileXitem>(
                    new FileXitem(rootFolder,false),
                    config, new HashSet<string> { "json" }, (sui, selectedItems) =>
                    {
                        // Only a single selection is processed. With zero or several items the
                        // callback still returns true but does nothing and leaves the browser
                        // open.
                        if(selectedItems.Count() == 1)
                        {
                            FileX jsonFile = (FileX)selectedItems.First().first;
                            if (jsonFile.isNotNullAndExists())
                            {
                                SlideContainer sc = jsonFile.loadJsonFile<SlideContainer>();
                                // Once the slides are downloaded and loaded, the container is
                                // upgraded to the latest data model and written next to the
                                // source. For example, slides.json becomes slides_processed.json
                                // in the same folder, and that file is then opened externally.
                                SlideSplittingHelper.downloadAndLoad25SlideContainer(jsonFile, sc, () => {
                                    FileX fileX = jsonFile.parentDir.getChild(jsonFile.GetFileNameWithoutExtension()+"_processed.json",true);
                                    sc.updateSCToLatestDatamodel();
                                    fileX.saveToJsonFile(sc);
                                    fileX.openInExternalApp();
                                });
                            }
                            // The browser is closed once a single item was chosen, whether or not
                            // the file exists.
                            ui.cancelAndCloseScreen();
                        }
                        return true;
                    },null));
            }));

			panel.aEx_addChild(f.newButton("Upload .json", (e) =>
			{
				if (UserManager.InstanceV2(this).loggedInUser == null)
				{
					Toast.show("Please log in first!");
					return;
				}
				CrudListConfig config = new CrudListConfig(false,false,false);
				ui.show(new FileBrowserUiV2<FileXitem>(
                    new FileXitem(rootFolder,false),
                    config, new HashSet<string> { "json" }, (sui, selectedItems) =>
                    {
                        if(selectedItems.Count() == 1)
                        {
                            var jsonFile = (FileX)selectedItems.First().first;
                            if (jsonFile.isNotNullAndExists())
                            {
                                var sc = jsonFile.loadJsonFile<SlideContainer>();
                                // The container is upgraded before upload, and the json file's
                                // folder is passed along with it. The upload task is not awaited,
                                // so the browser closes while it runs.
                                sc.updateSCToLatestDatamodel();
                                AdminAppHelper.UploadSlideContainerWrapper(jsonFile.parentDir, sc).LogTaskErrors();
                            }
                            ui.cancelAndCloseScreen();
                        }
                        return true;
                    },null));
            }));


            panel.aEx_addChild(f.newButton("Open root folder", (e) => {
                rootFolder.openInExternalApp();
            }));
        }

        /// <summary>
        /// Logs out first, so pressing the button while logged in switches accounts. The logout
        /// callback resets the caption, then the login prompt is awaited and the user's mail
        /// address is written into the caption and a toast.
        /// </summary>
        private async Task logIn(SimpleUiScreen ui,Text caption)
        {
	        await UserManager.InstanceV2(this).logoutV2(_ =>
	        {
		        caption.text = "Not logged in on zenterio.eu";
	        });
	        var user = await UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);
            caption.text = "Logged in as " + user.mailAddress + " on zenterio.eu";
            Toast.show("Logged in as " + user.mailAddress);
        }
    }
}
