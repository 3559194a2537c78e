/*
 * Places a given number of simulated 360 captures at random points on the current sheet through
 * the HUD. It reuses or creates the camera connection and stops with an exception if no camera is
 * connected. Preview is disabled for the run and the earlier setting is put back afterwards.
 */
using System.Threading.Tasks;
using UcJobWalk;
using UcJobWalk.Osc;
using UcJobWalk.OscApi;
using UcJobWalk.UI;
using UnityEngine;
using GalroLia.Osc;

public class FloorplanDebugModel
{
    private readonly JwaFloorplanHudV3 hud;

    public FloorplanDebugModel(JwaFloorplanHudV3 hud)
    {
        this.hud = hud;
    }

    public async Task SimulateCapture(long numberOfImage)
    {
        var connection = Cam360Manager.getConnection();
        if (connection == null)
        {
            connection = Cam360Manager.createNewConnection(false, "osc connection");
        }

        if (!connection.isConnectedToCamera())
        {
            throw new System.Exception("Debug: Camera not connected. Connect and try again.");
        }

        // The current value is saved here and restored after the loop.
        var isPreviewDisabled = JobWalkSettings.isPreviewDisabled();
        JobWalkSettings.setPreviewDisabled(true);
        // A count of zero or less skips the loop but still deselects the waypoint and restores the
        // setting.
        for (var i = 0; i < numberOfImage; i++)
        {
            float sheetWidth = hud.getSheetSize().x;
            float sheetHeight = hud.getSheetSize().y;
            // Each position is drawn uniformly within 0..width and 0..height of the sheet size
            // read on this iteration.
            float xPosition = Random.Range(0f, sheetWidth);
            float yPosition = Random.Range(0f, sheetHeight);
            
            Test360Camera.seconds = 0;

            var waypoint = await hud.clickOnPositionWithoutWaypoint(new Vector2(xPosition, yPosition));
            await hud.CaptureNew360SlideOnSheet(waypoint);
        }

        hud.deselectCurrentWaypointInUi();
        JobWalkSettings.setPreviewDisabled(isPreviewDisabled);
    }
}
