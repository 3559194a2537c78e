/*
 * Extension methods on Slide that add, under the given slide GameObject, one child per measurement
 * line or wall, each built by a private per-item helper.
 */
using UcHoloplayer.DataModel;
using UnityEngine;
using CaldaDor.DataModel;

public static class MeasurementExtensions
{
    /// <summary>
    /// Returns without changes when the slide has no measurement tools or no lines; walls are
    /// handled the same way below.
    /// </summary>
    public static void showAllMeasurementLines(this Slide slide, GameObject slideObj)
    {
        MeasurementTools mt = slide.measurementTools;
        if (mt == null || mt.lines.isNullOrEmpty())
        {
            return;
        }

        foreach (Line line in mt.lines)
        {
            slideObj.aEx_addChild(line.createGameObjectForLine());
        }
    }

    private static GameObject createGameObjectForLine(this Line slide)
    {
        Debug.LogWarning("TODO");
        return null;
    }

    public static void showAllMeasurementWalls(this Slide slide, GameObject slideObj)
    {
        MeasurementTools mt = slide.measurementTools;
        if (mt == null || mt.walls.isNullOrEmpty())
        {
            return;
        }

        foreach (Wall wall in mt.walls)
        {
            slideObj.aEx_addChild(wall.createGameObjectForWall());
        }
    }

    private static GameObject createGameObjectForWall(this Wall slide)
    {
        Debug.LogWarning("TODO");
        return null;
    }
}
