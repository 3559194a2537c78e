/*
 * Adds a debug button under the given parent that opens or closes a capture-simulation menu. The
 * menu is built from a prefab the first time the button is pressed and is then kept and reused.
 * Its simulate button reads the count field and passes it to SimulateCapture. SimulateCapture
 * hides the menu, runs the camera connection check, then runs the model's simulation and reports
 * the result in a dialog.
 */
using System.Threading.Tasks;
using UcJobWalk.Algorithms;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

public class FloorplanDebugMenu
{
    private GameObject menuGO;
    private GameObject parent;
    private readonly FloorplanDebugModel model;

    public FloorplanDebugMenu(GameObject parent, GameObject menuButtonParent, FloorplanDebugModel model)
    {
        this.parent = parent;
        this.model = model;

        // The button is added once, in the constructor, while the menu itself waits for the first
        // press.
        menuButtonParent.aEx_addChild(IO.loadPrefab("DebugMenuButton"))
            .createUiInjectionLinkMap().setupButton("DebugMenuButton", DebugMenuButtonAction);
    }

    private void SetMenuActive(bool active)
    {
        menuGO.aEx_SetActive(active);
    }

    private bool isMenuActive()
    {
        return menuGO.aEx_isActiveInHierarchy();
    }

    private void SetupMenu()
    {
        // menuGO is built only once and reused by later presses; SetMenuActive and isMenuActive
        // need it, so DebugMenuButtonAction calls SetupMenu before toggling.
        if (menuGO == null)
        {
            menuGO = parent.aEx_addChild(IO.loadPrefab("FloorplanDebugMenu"));
            // Starts hidden so that the toggle in DebugMenuButtonAction shows it on the first
            // press.
            SetMenuActive(false);

            var twui = menuGO.createUiInjectionLinkMap();

            var numberOfImages = twui.setupInputField("SimulateCaptureCount", "15", null);
            twui.setupButton("SimulateCaptureButton", 
                    (GameObject go) =>  SimulateCapture(go, numberOfImages.text.parseToLong())
                    .LogTaskErrors());
            twui.setupButton("Close", (GameObject go) =>
            {
                SetMenuActive(false);
            });
        }
    }

    private void DebugMenuButtonAction(GameObject go)
    {
        SetupMenu();
        SetMenuActive(!isMenuActive());
    }

    private async Task SimulateCapture(GameObject go, long numberOfImage)
    {
        // Exceptions from the connection check or the model end up in the error dialog, for
        // example the model's exception when no camera is connected.
        try
        {
            SetMenuActive(false);
            await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(false);
            await model.SimulateCapture(numberOfImage);

            DialogBoxOverlayV2.showInfo("Simulate Capture", "Simulate capture done", "Close", () => { });
        }
        catch (System.Exception e)
        {
            DialogBoxOverlayV2.showError("Error", e.Message, "Close", () => { });
        }
    }
}
