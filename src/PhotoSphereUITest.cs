/*
 * Builds a test screen with two buttons, each opening PhotoSphereUI in view mode on a mock model
 * over a fresh slide created with a null argument. The buttons differ only in the mock's third
 * argument, true or false, which their labels call edit rights.
 */
using System;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UnityEngine;
using UcJobWalk;
using static LoadProjectExtension;

[RequireComponent(typeof(SimpleUiScreen))]
public class PhotoSphereUITest : MonoBehaviour, UiScreen
{
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        GameObject container = f.newDefaultVerticalScreen(ui, target, "PhotoSphereUI Test");

        Slide newSlide = new Slide(null);
        newSlide.setTimeStamp(DateTime.Now);
        newSlide.slideName = "PhotoSphereUITest test slide";

        container.aEx_addChild(f.newText("VIEW MODE - Loading screen"));
        container.aEx_addChild(f.newButton("WITH edit rights", _ =>
        {
            var model = new PhotoSphereModelMock(newSlide, PhotoSphereMode.Modes.VIEW_MODE, true, true);
            ui.show(new PhotoSphereUI(model));
        }));
        container.aEx_addChild(f.newButton("WITHOUT edit rights", _ =>
        {
            var model = new PhotoSphereModelMock(newSlide, PhotoSphereMode.Modes.VIEW_MODE, false, true);
            ui.show(new PhotoSphereUI(model));
        }));
    }
}
