/*
 * Opens TutorialTwoPointAlignment as soon as the screen is built, with no button, using the first
 * slide of slides.json and the same pair of sheet images as the first alignment scenario.
 */
using BraneVio;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(SimpleUiScreen))]
public class UiTwoPointAlignmentTest : MonoBehaviour, UiScreen
{
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        MainThread.getInstance();
        // The leading slash in the child path differs from the sibling tests, which use no slash.
        FileX assetsIOPath = new FileX(IO.assetsFolderOfUnityProject).getChild("/Scripts/BraneVioTest/NavisworksTest");

        SlideContainer slideContainer = assetsIOPath
            .getChild("testSlideContainer/slides.json").loadJsonFile<SlideContainer>();

        Slide slide = slideContainer.slides[0];

        UserManager.InstanceV2(this).loginScreenUIPrefabName = "AutodeskSignIn";

        Project proj = new Project {_jwSlideContainer = slideContainer};

        // Unlike the OverlayHud tests, this takes no user points, only the two sheets, the
        // project, the slide and the folder path.
        ui.show(
            new TutorialTwoPointAlignment(assetsIOPath.getChild("UI/UiOverlayHud/Testimages/navisworks_45_sheet.png"),
                proj, slide, assetsIOPath.getChild("UI/UiOverlayHud/Testimages/HB_sheet_customsize.png"),
                assetsIOPath.getFullPath()), false);
    }
}
