/*
 * One step of a two-point alignment flow: it loads a prefab for the step, shows a sheet image the
 * user taps on, and hands the tapped relative position back through a task. createUi builds the
 * screen, wires the skip, next and reset buttons, and starts loading the sheet without awaiting
 * it. Once the image is loaded, an earlier selection, if one was passed in, is drawn as a marker.
 * A tap stores the position and enables Next, and Next completes cornerSelectionCompleteTask, so
 * the code awaiting that task receives the selection.
 */
using System;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.Util;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace BraneVio
{
    public class TwoPointAlignmentScreen : UiScreen
    {                
        UiInjectionLinkMap map;               
        Slide selectedZenterioSheet;
        FileX fileSelectedZenterioSheet;
                
        string projectPath;
        string prefabName = "TwoPointAlignment";
        int stepNumber;
        FileX sheetToShow;
        /// <summary>
        /// The task source is private and is completed only by the Next button, so skipping or
        /// resetting leaves this task pending.
        /// </summary>
        internal Task<Vector2> cornerSelectionCompleteTask => taskCompletionSource.Task;
        private TaskCompletionSource<Vector2> taskCompletionSource = new TaskCompletionSource<Vector2>();

        /// <summary>
        /// (-1, -1) means there is no earlier selection. Any other value is a position relative to
        /// the sheet's size.
        /// </summary>
        Vector2 recentPositionSelection;
        private Sprite firstSelectionSprite;
        private Sprite secondSelectionSprite;

        private Image sheetImageInUI;
        Vector2 currentSelectionOnSheet;

        private FileX pluginSheetImageFile;

        private Project project;

        public TwoPointAlignmentScreen(
            FileX pluginSheetImageFile,
            Project project,
            Slide selectedZenterioSheet, FileX fileSelectedZenterioSheet, string projectPath,
            FileX sheetToShow, int stepNumber, Vector2 recentPositionSelection)
        {            
            this.selectedZenterioSheet = selectedZenterioSheet;
            this.fileSelectedZenterioSheet = fileSelectedZenterioSheet;            
            this.projectPath = projectPath;
            this.stepNumber = stepNumber;
            this.sheetToShow = sheetToShow;
            this.recentPositionSelection = recentPositionSelection;

            this.firstSelectionSprite = IO.loadAsset<Sprite>("firstSelection.png");
            this.secondSelectionSprite = IO.loadAsset<Sprite>("secondSelection.png");

            this.project = project;
            this.pluginSheetImageFile = pluginSheetImageFile;
        }
        
        /// <summary>
        /// The prefab name is built from the step number, so step 2 loads
        /// "TwoPointAlignment_Step2".
        /// </summary>
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // create ui
            var targetCompoent = target.aEx_addChild(IO.loadPrefab(prefabName + "_Step" + stepNumber));
            map = targetCompoent.createUiInjectionLinkMap();

            setupHeaderTextForStepOneThree();
            
            map.setupButton("button-skip", (_) =>
            {
                var overlayHud = new OverlayHud(pluginSheetImageFile, project, selectedZenterioSheet, fileSelectedZenterioSheet, projectPath);
                ui.show(overlayHud);
            });

            var buttonNext = map.setupButton("button-next", (_) =>
            {
                // Hands the last tapped position to whoever awaits cornerSelectionCompleteTask.
                this.taskCompletionSource.SetResult(currentSelectionOnSheet);
            });
            // Disabled until the first tap on the sheet, so Next cannot complete the task with the
            // default zero position.
            buttonNext.interactable = false;

            map.setupButton("button-reset", (_) =>
            {                
                // Pops screens until a TutorialTwoPointAlignment is on top, then shows it again.
                ui.clearHistoryUntilScreenFound(false, x => x is TutorialTwoPointAlignment);
            });

            UIHelperClass.initSignOutButton(map, ui, this);
            UIHelperClass.initReturnToButton(map, ui, this);

            // The async method assigns sheetImageInUI before its first await, so the field is
            // already set when the click handler below is attached. Load errors are only logged.
            this.loadSheetIntoUIAndPlaceRecentPosition().LogTaskErrors();

            // Steps 1 and 2 mark the tap with the first sprite, and every other step uses the
            // second.
            UIHelperClass.initializeOnClickHandler(sheetImageInUI, stepNumber == 1 || stepNumber == 2 ? firstSelectionSprite : secondSelectionSprite, (relativPositionOnSheet) =>
            {                                
                this.currentSelectionOnSheet = relativPositionOnSheet;
                buttonNext.interactable = true;
            });
        }

        private void setupHeaderTextForStepOneThree()
        {
            // Only steps 1 and 3 replace the caption text. For other steps the caption is left
            // unchanged.
            if (stepNumber == 1 | stepNumber == 3)
            {
                var markText = "";

                if (stepNumber == 1)
                {
                    // The application name put into the caption depends on
                    // RevitPluginHelper.isRevitBuild().
                    markText = Tex.t("Mark a point on the {0} floor plan that you can also mark on the Zenterio sheet to align the two", RevitPluginHelper.isRevitBuild() ? "Revit" : "Navisworks");
                }
                if (stepNumber == 3)
                {
                    markText = Tex.t("Mark a second point on the {0} floor plan", RevitPluginHelper.isRevitBuild() ? "Revit" : "Navisworks");
                }

                map.setupText("CaptionTextAlignmentSteps", markText);
            }
        }

        /// <summary>
        /// When a recent position was passed in, place it on the image
        /// </summary>
        private void placeRecentPositionSelection()
        {
            // Compared against the (-1, -1) value that means nothing was selected.
            if (recentPositionSelection != new Vector2(-1, -1))
            {
                var recentPositionPoint = AlgoFloorplanHelper.newItemOnCurrentSheet("old_selection", firstSelectionSprite, 25);
                sheetImageInUI.gameObject.aEx_addChild(recentPositionPoint, true);

                // The stored position is relative, so it is scaled by the image's size. For
                // example, (0.5, 0.25) on an 800x400 image gives (400, 100).
                recentPositionPoint.GetComponent<RectTransform>().anchoredPosition = Vector2.Scale(new Vector2(recentPositionSelection.x, recentPositionSelection.y), sheetImageInUI.gameObject.GetComponent<RectTransform>().GetSize());
            }            
        }

        private async Task loadSheetIntoUIAndPlaceRecentPosition()
        {            
            sheetImageInUI = map.getTargetComp<Image>("SoftwareFloorplan");
            var floorplanWrapper = map.getTargetComp<GameObject>("SheetWrapper");
            // The marker is placed only after the await, so the scaling above uses the size the
            // image has once the sheet is loaded.
            await UIHelperClass.loadFloorplanImageIntoUI(sheetImageInUI, sheetToShow, floorplanWrapper, 1);            
            placeRecentPositionSelection();
        }
    }
}
