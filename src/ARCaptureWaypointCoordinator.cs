/*
 * Builds and tears down the AR capture UI for one waypoint. start wraps the given timer in an
 * ARCaptureModel, puts it in a new ARCaptureViewModel, and gives that one view model to the
 * capture view, the waypoint view and the floorplan submenu view. ARCaptureView and
 * SMFloorplanSubmenuView each call viewDidLoad, so the view model is reset twice. Later calls feed
 * progress and the capture event into the model, which the views observe through the view model.
 * destroy uses the views created by start, so start must run first.
 */
using System.Threading.Tasks;
using UnityEngine;
using RenraVo.SimpleUi;
using UC.WorkInSpeedMode;

public class ARCaptureWaypointCoordinator
{
    GameObject uiGameObject;
    GameObject waypoitGameObject;
    SMWaypointView smWaypointView;

    GameObject verticalMenu;
    SMFloorplanSubmenuView smFloorplanSubmenuView;    

    ARCaptureViewModel viewModel;

    public ARCaptureWaypointCoordinator(GameObject uiGameObject, GameObject waypoitGameObject, GameObject verticalMenu)
    {        
        // The capture UI lives under its own named child, so destroy can remove it without
        // touching the caller's object.
        this.uiGameObject = uiGameObject.aEx_addChild(new GameObject(nameof(ARCaptureWaypointCoordinator)));
        this.waypoitGameObject = waypoitGameObject;
        this.verticalMenu = verticalMenu;
    }

    public void start(Timer countdownTimer)
    {
        viewModel = new ARCaptureViewModel();
        viewModel.model = new ARCaptureModel(countdownTimer);

        var arCaptureView = new ARCaptureView(uiGameObject, viewModel);
        smWaypointView = new SMWaypointView(waypoitGameObject, viewModel);
        smFloorplanSubmenuView = new SMFloorplanSubmenuView(verticalMenu, viewModel);

        uiGameObject.aEx_addChild(arCaptureView.uiGameObject);
    }

    public void setProgress(float secondsPassed, int totalSeconds)
    {
        // Float division turns elapsed time into a fraction: 15 of 60 seconds gives 0.25.
        float progress = secondsPassed / totalSeconds;
        viewModel.model.setProgress(progress);
    }

    public void photoCaptured()
    {
        // The null checks make this a no-op before start.
        viewModel?.model?.capturedPhoto();
    }

    public async Task hide()
    {
        // Waits 3000 ms, which leaves time to see the captured state before the views are removed.
        await Task.Delay(3000);
        destroy();
    }

    public void destroy()
    {
        uiGameObject.aEx_destroy();
        smWaypointView.uiGameObject.aEx_destroy();
        smFloorplanSubmenuView.uiGameObject.aEx_destroy();        
    }
}
