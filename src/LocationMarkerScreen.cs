/*
 * Builds a screen from a prefab that tells the user which project location markers will be added
 * to, and lets them upload or pick another project. The upload button shows an uploading screen
 * and starts the model's location-marker upload in the background, turning any failure into an
 * upload-error status on the project. Picking another project replaces the model's project, so a
 * later upload targets the new choice.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using BraneVio;

public class LocationMarkerScreen : UiScreen {
    UploadProjectPluginModel model;
    string prefabName = "LocationMarkerScreen";

    public LocationMarkerScreen(UploadProjectPluginModel model) {
        this.model = model;
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {

        var go = target.aEx_addChild(IO.loadPrefab(prefabName));
        var map = UiInjectionsExtensions.createUiInjectionLinkMap(go);

        UIHelperClass.initSignOutButton(map, ui, target, null);

        map.setupButton("button-upload", go => {
            ui.show(new UploadingScreen(model.project));
            // The task is not awaited, so the click returns at once while the upload runs;
            // failures are caught inside uploadProjectLocationMarkerOnlyAsync.
            uploadProjectLocationMarkerOnlyAsync().LogTaskErrors();
        });

        map.setupButton("button-diff-proj", async go => {
            //show upload loading + create project

            ChooseProjectToUploadUI chooseProject = new ChooseProjectToUploadUI();
            ui.show(chooseProject);
            Project selectedProject = await chooseProject.selectProject;
            // Replacing model.project here makes the next upload click use the chosen project.
            model.project = selectedProject;
            ui.cancelAndCloseScreen(); //close choose project screen
            // The title is set again on the next update so it names the newly selected project.
            target.execOnNextUpdate(() => {
                map.setupText("text-title", Tex.t("Location Markers will be added to {0}", model.project.name));
            });
        });

        map.setupText("text-title", Tex.t("Location Markers will be added to {0}", model.project.name));
    }

    async Task uploadProjectLocationMarkerOnlyAsync() {
        try {
            await model.uploadProjectWithLocationMarker();
        }
        catch (Exception) {
            // The exception is not rethrown; the failure is kept only as the project's status
            // message.
            model.project.setStatusToUploadError("Upload Failed. An error has occurred. Please try again, and if the problem persists, contact ExampleCorp's support.");
        }
    }
}
