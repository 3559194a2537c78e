/*
 * Builds a test screen that starts a simulated upload of one sample project when the UI is built.
 * It then adds a button that opens an UploadingScreen for that same project instance.
 */
using BraneVio;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(SimpleUiScreen))]
public class UploadingScreenTestUi : MonoBehaviour, UiScreen
{
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        GameObject root =
            (GameObject)
                f
                    .newDefaultVerticalScreen(ui, target, "UploadingScreenTestUi");

        Project project = new Project {name = "Bluuub"};

        // Runs once when the UI is built, not on each button press, so every screen opened later
        // refers to this project.
        UIHelperClass.simulateProjectUploading(project);

        root
            .aEx_addChild(
                f.newButton(
                    "Open Uploading Screen UI", delegate (GameObject a)
                    {
                        ui.show(new UploadingScreen(project), false);
                    }
                )
            );
    }
}
