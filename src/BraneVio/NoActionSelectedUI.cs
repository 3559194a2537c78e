/*
 * Screen shown while no plugin action is in progress. It loads a Revit or a Navisworks prefab
 * depending on the build and wires the minimize, version-text and sign-out controls. It then
 * registers itself as the model's delegate so that plugin events reach it. An align event opens
 * UploaderMainList, whose callback writes the chosen project back onto the model. Each upload
 * command first checks that the plugin file exists and shows an error dialog if it does not.
 * Without a project, the user picks one on ChooseProjectToUploadUI before showUI routes to the
 * matching screen.
 */
using System;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI.Helper;
using BraneVio;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace BraneVio
{
    public class NoActionSelectedUI : UiScreen, INoActionSelectedModelDelegate
    {
        private const string NoActionSelectedUIPrefab_Revit = "NoActionSelected_Revit";
        private const string NoActionSelectedUIPrefab_Navisworks = "NoActionSelected_Navisworks";
        INoActionSelectedModel model = null;
        SimpleUiScreen ui = null;

        public NoActionSelectedUI(INoActionSelectedModel model)
        {
            this.model = model;
        }
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            this.ui = ui;

            // create (and add) NoActionSelected UI to root container
            string ActionSelectedUIPrefabString = RevitPluginHelper.isRevitBuild() ? NoActionSelectedUIPrefab_Revit : NoActionSelectedUIPrefab_Navisworks;
            // The prefab is added under target, and its link map resolves the named controls used
            // below.
            var LinkMap = target.aEx_addChild(IO.loadPrefab(ActionSelectedUIPrefabString)).createUiInjectionLinkMap();

            // setup return button (minimize plugin)
            LinkMap.setupButton("button-return", go =>
            {
                SystemHelper.MinimizeWindow();
            });

            string revitAppVersion = "  Version: " + Application.version;
            LinkMap.setupText("version-text", revitAppVersion);

            // setup SignOut button (remove login credential)
            UIHelperClass.initSignOutButton(LinkMap, ui, target, null);
            // init runs only after ui is stored, because the delegate methods it enables call
            // ui.show.
            init(target, ui);
        }

        void init(GameObject gameObject, SimpleUiScreen ui)
        {
            // The listener is tied to this screen's GameObject, and every detection shows a toast.
            EventBus.AddEventListener<float>(gameObject, "slowInternetConnectionDetected", pingInSecond =>
            {
                Toast.show("Slow Internet connection detected!", 16, 3);
            });

            // From this point on, the model's upload and align events land in the methods below;
            // before it, they are discarded.
            model.modelDelegate = this;

            // The task is not awaited: errors are logged, and the login screen may appear on top
            // of this one.
            UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui).LogTaskErrors();
        }

        private void showNoFileError()
        {
            // Both branches show the same dialog and differ only in which plugin the message tells
            // the user to return to.
            if (RevitPluginHelper.isRevitBuild())
            {
                DialogBoxOverlayV2.showError(
                    "Can't find file from plugin".t(),
                    "Please go back to Revit plugin, and trigger the upload again".t(),
                    "OK".t(), () => { });
            }
            else
            {
                DialogBoxOverlayV2.showError(
                                "Can't find file from plugin".t(),
                                "Please go back to Navisworks plugin, and trigger the upload again".t(),
                                "OK".t(), () => { });
            }            
        }

        public void onAlignReceived(FileX pluginSheetImageFile)
        {
            // The flag is set on the shared ui before the sheet picker is pushed.
            ui.killAppOnLastScreenClosed = true;
            // The lambda stores whichever project the picker downloads in the model, so later
            // upload events take the with-project path.
            ui.show(new UploaderMainList(pluginSheetImageFile, project => model.project = project));
        }

        public async void onUploadCommandRecievedNoProjct(UploaderWebServer.PluginCommand command, FileX slideContainerFromPlugin, string pathToMetadataFile)
        {
            // A null or missing file stops here with a dialog and a log line, and no screen is
            // pushed.
            if (!slideContainerFromPlugin.isNotNullAndExists())
            {
                showNoFileError();
                Log.e("slideContainerFromPlugin=" + slideContainerFromPlugin);
                return;
            }
            ChooseProjectToUploadUI chooseProjectToUploadUi = new ChooseProjectToUploadUI();
            ui.show(chooseProjectToUploadUi);

            // Execution pauses until the picker completes; the result is stored in the model, so
            // the next upload skips project selection.
            model.project = await chooseProjectToUploadUi.selectProject;
            if (model.project != null)
            {
                showUI(command, model.project, slideContainerFromPlugin, pathToMetadataFile);
            }
            else
            {
                // A null result means no project was obtained, so only a toast is shown and
                // nothing navigates.
                Toast.show("Failed creating a project", 16, 1.5f);
            }
        }

        public void onUploadCommandRecievedWithProjct(UploaderWebServer.PluginCommand command, Project project, FileX slideContainerFromPlugin, string pathToMetadataFile)
        {
            if (!slideContainerFromPlugin.isNotNullAndExists())
            {
                showNoFileError();
                Log.e("slideContainerFromPlugin=" + slideContainerFromPlugin);
                return;
            }
            showUI(command, project, slideContainerFromPlugin, pathToMetadataFile);
        }

        void showUI(UploaderWebServer.PluginCommand command, Project project, FileX slideContainerFromPluginFile, string pathToMetadataFile)
        {

            // Only the label command opens AddLabelToProjectUI; every other command value falls
            // through to LocationMarkerScreen. Both screens get the same model built from the
            // project, file and metadata path.
            if (command == UploaderWebServer.PluginCommand.label)
            {
                ui.show(new AddLabelToProjectUI(new UploadProjectPluginModel(project, slideContainerFromPluginFile, pathToMetadataFile)));
            }
            else
            {
                ui.show(new LocationMarkerScreen(new UploadProjectPluginModel(project, slideContainerFromPluginFile, pathToMetadataFile)));

            }
        }


    }
}
