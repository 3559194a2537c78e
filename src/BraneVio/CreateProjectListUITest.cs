/*
 * Builds a test screen with one button that opens the screen for choosing a project to upload. It
 * must sit on a GameObject that also has a SimpleUiScreen. createUi adds a vertical layout to the
 * target object and puts the button in it.
 */
using System;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Object = UnityEngine.Object;

namespace BraneVio
{
    [RequireComponent(typeof(SimpleUiScreen))]
    public class CreateProjectListUITest : MonoBehaviour, UiScreen
    {
       

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
           
            var vertical = f.newDefaultVerticalScreen(ui, target, "UiAddLabelToProjectTest");
           // The login screen prefab name is set when this screen is built, before any button is
           // clicked.
           UserManager.InstanceV2(this).loginScreenUIPrefabName = "AutodeskSignIn";

      
            vertical.aEx_addChild(
                f.newButton("Open Create New Project UI",
                    (a) =>
                    {
                        // A new ChooseProjectToUploadUI is made on each click.
                        ui.show(
                          
                            new ChooseProjectToUploadUI()
                            );
                    })
            );
        
        }



    }

}
