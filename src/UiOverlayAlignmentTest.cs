/*
 * Builds a test screen of alignment scenarios, where each button pairs a first sheet image with a
 * second sheet image and four relative user points. Every button calls startAutomaticAlignment,
 * which loads the shared slide container from disk, wraps it in a new Project and shows an
 * OverlayHud over the current screen. No state is kept between presses, so each press reloads the
 * JSON and builds new objects.
 */
using System.Collections.Generic;
using BraneVio;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(SimpleUiScreen))]
public class UiOverlayAlignmentTest : MonoBehaviour, UiScreen
{
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        // Touches the MainThread singleton while the screen is built, so the instance exists
        // before any button is pressed.
        MainThread.getInstance();

        GameObject o = f.newDefaultVerticalContainer(target);

        o.aEx_addChild(
            f.newActionbar(ui, "Different scenarios to test the automatic alignment", TextAnchor.MiddleLeft));

        // The buttons go into this inner panel, below the action bar, not directly into the
        // container o.
        GameObject containerView = o.aEx_addChild(f.newVerticalPanel());

        containerView.aEx_addChild(
            f
                .newButton("Position, scaling and rotation test", delegate
                {
                    // Four user-picked points in relative coordinates, from 0 to 1 on each axis,
                    // passed to the automatic alignment together with the two sheet images.
                    List<Vector2> pts = new List<Vector2>();
                    pts.Add(new Vector2(0.19f, 0.14f));
                    pts.Add(new Vector2(0.84f, 0.67f));
                    pts.Add(new Vector2(0.91f, 0.84f));
                    pts.Add(new Vector2(0.09f, 0.38f));
                    startAutomaticAlignment("UI/UiOverlayHud/Testimages/navisworks_45_sheet.png",
                        "UI/UiOverlayHud/Testimages/HB_sheet_customsize.png", pts, ui);
                })
        );

        containerView.aEx_addChild(
            f
                .newButton("Position test", delegate
                {
                    // The position and scaling tests use this same point list and the same first
                    // sheet, so the two runs differ only in the second image.
                    List<Vector2> pts = new List<Vector2>();
                    pts.Add(new Vector2(0.09f, 0.37f));
                    pts.Add(new Vector2(0.14f, 0.35f));
                    pts.Add(new Vector2(0.58f, 0.74f));
                    pts.Add(new Vector2(0.93f, 0.69f));
                    startAutomaticAlignment("UI/UiOverlayHud/Testimages/navisworks_sheet.png",
                        "UI/UiOverlayHud/Testimages/HB_sheet_cropped.png", pts, ui);
                })
        );

        containerView.aEx_addChild(
            f
                .newButton("Scaling test", delegate
                {
                    List<Vector2> pts = new List<Vector2>();
                    pts.Add(new Vector2(0.09f, 0.37f));
                    pts.Add(new Vector2(0.14f, 0.35f));
                    pts.Add(new Vector2(0.58f, 0.74f));
                    pts.Add(new Vector2(0.93f, 0.69f));
                    startAutomaticAlignment("UI/UiOverlayHud/Testimages/navisworks_sheet.png",
                        "UI/UiOverlayHud/Testimages/HB_sheet_cropped_zoomed.png", pts, ui);
                })
        );

        containerView.aEx_addChild(
            f
                .newButton("Rotation test", delegate
                {
                    // The first point matches the position test, but the other three are
                    // different.
                    List<Vector2> pts = new List<Vector2>();
                    pts.Add(new Vector2(0.09f, 0.37f));
                    pts.Add(new Vector2(0.35f, 0.91f));
                    pts.Add(new Vector2(0.88f, 0.74f));
                    pts.Add(new Vector2(0.68f, 0.15f));
                    startAutomaticAlignment("UI/UiOverlayHud/Testimages/navisworks_sheet.png",
                        "UI/UiOverlayHud/Testimages/HB_sheet_45.png", pts, ui);
                })
        );

        containerView.aEx_addChild(
            f
                .newButton("Big floorplan test", delegate
                {
                    // Aligns the image with itself and passes null points, so the alignment runs
                    // with no user points.
                    startAutomaticAlignment("UI/UiOverlayHud/Testimages/big_floorplan.png",
                        "UI/UiOverlayHud/Testimages/big_floorplan.png", null, ui);
                })
        );
    }

    /// <summary>
    /// Both image paths are relative to the NavisworksTest folder inside the Unity project's
    /// assets, and the same slides.json is used for every scenario.
    /// </summary>
    private void startAutomaticAlignment(string navisworksSheetPath, string zenterioSheetPath,
        List<Vector2> selectedUserPoints, SimpleUiScreen ui)
    {
        // Both sheets, the slides JSON and the folder path given to OverlayHud are all resolved
        // from this one folder.
        FileX assetsIOPath = new FileX(IO.assetsFolderOfUnityProject).getChild("Scripts/BraneVioTest/NavisworksTest");

        SlideContainer container = assetsIOPath
            .getChild("testSlideContainer/slides.json").loadJsonFile<SlideContainer>();

        // Uses the first slide only; an empty slides list throws here.
        Slide usedSlide = container.slides[0];

        // The project carries only the slide container and sets no other fields.
        Project proj = new Project {_jwSlideContainer = container};

        // OverlayHud receives the first sheet, the project, the slide, the second sheet, the
        // folder's full path and the user points, which may be null.
        ui.show(
            new OverlayHud(assetsIOPath.getChild(navisworksSheetPath), proj,
                usedSlide, assetsIOPath.getChild(zenterioSheetPath),
                assetsIOPath.getFullPath(), selectedUserPoints), false);
    }
}
