/*
 * Shows a two-point alignment tutorial screen and then drives the alignment steps. createUi loads
 * the Revit or Navisworks variant of the prefab and wires the sign-out, return, skip and next
 * buttons. Skip goes straight to an OverlayHud that has no alignment points. Next shows four
 * TwoPointAlignmentScreen steps one after another, awaiting each step's
 * cornerSelectionCompleteTask before showing the next. Steps 1 and 3 are given the plugin sheet
 * image and steps 2 and 4 the selected sheet file. The four collected points are then handed to a
 * new OverlayHud.
 */
using System.Collections.Generic;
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
    public class TutorialTwoPointAlignment : UiScreen
    {                
        /// <summary>
        /// Link map for the instantiated prefab; it is null until createUi runs and is filled
        /// there.
        /// </summary>
        UiInjectionLinkMap map;
        Slide selectedZenterioSheet;
        FileX fileSelectedZenterioSheet;
        string projectPath;
        /// <summary>
        /// Only one of these two prefab names is used, chosen per build in createUi.
        /// </summary>
        string prefabName_Revit = "TutorialTwoPointAlignment_Revit";
        string prefabName_Navisworks = "TutorialTwoPointAlignment_Navisworks";        

        private FileX pluginSheetImageFile;

        private Project project;

        /// <summary>
        /// Only stores its arguments; no UI exists until createUi is called.
        /// </summary>
        public TutorialTwoPointAlignment(            
            FileX pluginSheetImageFile,
            Project project,
            Slide selectedZenterioSheet, FileX fileSelectedZenterioSheet, string projectPath)
        {
            this.selectedZenterioSheet = selectedZenterioSheet;
            this.fileSelectedZenterioSheet = fileSelectedZenterioSheet;
            this.projectPath = projectPath;
            this.pluginSheetImageFile = pluginSheetImageFile;

            this.project = project;
        }
        
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // create ui
            var prefabName = RevitPluginHelper.isRevitBuild() ? prefabName_Revit : prefabName_Navisworks;
            // Instantiates the chosen prefab as a child of the target, so all button lookups below
            // resolve against that instance.
            var targetCompoent = target.aEx_addChild(IO.loadPrefab(prefabName));
            map = targetCompoent.createUiInjectionLinkMap();

            UIHelperClass.initSignOutButton(map, ui, this);
            UIHelperClass.initReturnToButton(map, ui, this);

            // Skip passes no point list, unlike the OverlayHud built at the end of the next flow.
            map.setupButton("button-skip", (_) =>
            {                
                ui.show(new OverlayHud(pluginSheetImageFile, project, selectedZenterioSheet, fileSelectedZenterioSheet, projectPath));
            });

            // The handler is async: each step screen is shown only after the previous step's task
            // completes, and if a task never completes the later steps and the final overlay are
            // never shown.
            map.setupButton("button-next", async (_) =>
             {                 
                 // Step 1 gets the plugin sheet image and (-1, -1) as its point argument, where
                 // steps 3 and 4 get an earlier response.
                 var stepScreen_1 = new TwoPointAlignmentScreen(
                     pluginSheetImageFile, project, selectedZenterioSheet, fileSelectedZenterioSheet, projectPath, pluginSheetImageFile, 1, new Vector2(-1,-1));
                 ui.show(stepScreen_1);
                 var response1 = await stepScreen_1.cornerSelectionCompleteTask;

                 var stepScreen_2 = new TwoPointAlignmentScreen(
                     pluginSheetImageFile,                     
                     project, selectedZenterioSheet, fileSelectedZenterioSheet, projectPath, fileSelectedZenterioSheet, 2, new Vector2(-1, -1));
                 ui.show(stepScreen_2);
                 var response2 = await stepScreen_2.cornerSelectionCompleteTask;

                 // Step 3 reuses the plugin sheet image and is seeded with response1; step 4
                 // likewise pairs the sheet file with response2.
                 var stepScreen_3 = new TwoPointAlignmentScreen(
                     pluginSheetImageFile,
                     project, selectedZenterioSheet, fileSelectedZenterioSheet, projectPath, 
                     pluginSheetImageFile,
                     3, response1);
                 ui.show(stepScreen_3);
                 var response3 = await stepScreen_3.cornerSelectionCompleteTask;

                 var stepScreen_4 = new TwoPointAlignmentScreen(
                     pluginSheetImageFile,
                     project, selectedZenterioSheet, fileSelectedZenterioSheet, projectPath, 
                     fileSelectedZenterioSheet,
                     4, response2);
                 ui.show(stepScreen_4);
                 var response4 = await stepScreen_4.cornerSelectionCompleteTask;

                 // The list order is response1, response2, response3, response4, so indexes 0 and
                 // 2 come from the plugin-image steps and 1 and 3 from the sheet-file steps.
                 List<Vector2> listOfRelativePositionPoints = new List<Vector2>() {response1, response2, response3, response4};

                 var overlayHud = new OverlayHud(pluginSheetImageFile, project, selectedZenterioSheet, fileSelectedZenterioSheet, projectPath, listOfRelativePositionPoints);
                 ui.show(overlayHud);
             });            
        }
    }
}
