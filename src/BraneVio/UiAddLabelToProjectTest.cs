/*
 * Builds a test screen with three buttons that open the project upload and labeling screens for
 * one project read from disk. When the screen is built, it sets the login prefab name and resolves
 * a slide container file under the Unity assets folder. It then loads a fixed project's
 * description JSON from the holo projects folder and tries to register its slide node loader. The
 * first two buttons both end on AddLabelToProjectUI, built from that same project and slide
 * container; the second goes through CreateNewProjectUI first. The third opens the project
 * chooser.
 */
using System;
using ZentaFen;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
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
    public class UiAddLabelToProjectTest : MonoBehaviour, UiScreen
    {
        // The plugin's slide container the buttons upload, relative to the assets folder (a setting).
        public string pluginSlideContainerPath = "Scripts/BraneVioTest/NavisworksTest/testSlideContainer/slides.json";
       

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
           
            var vertical = f.newDefaultVerticalScreen(ui, target, "UiAddLabelToProjectTest");
           UserManager.InstanceV2(this).loginScreenUIPrefabName = "AutodeskSignIn";

         // The path is joined to the assets folder, so changing the public field changes which
         // slides file every button uploads.
         FileX slideContainer=
                new FileX(IO.assetsFolderOfUnityProject).getChild(pluginSlideContainerPath);

            var projectFolder = LoadProjectExtension.getHoloProjectsFolder()
                .getChild("af21330f-64c6-458f-9b94-e8222badb732/projectDescr.json", true);
            // The project is loaded once per screen build, and every button below reuses this same
            // instance.
            var project = projectFolder.loadJsonFile<Project>();

            // Any exception from registration is swallowed, so the buttons still appear even if it
            // fails.
            try
            {
                project.registerSlideNodesLoaderProviderV2();
            }
            catch
            {
            }
            vertical.aEx_addChild(
                f.newButton("Open Add Label To Project UI",
                    (a) =>
                    {
                        // A new upload model is made on each click, using the shared project,
                        // slide container and an empty string.
                        ui.show(
                            new AddLabelToProjectUI(new UploadProjectPluginModel(project,slideContainer,"")));
                    })
            );
            
            vertical.aEx_addChild(
                f.newButton("Open CreateNewProjectUI",
                    (a) =>
                    {
                        ui.show(new CreateNewProjectUI((proj) =>
                        {
                            ui.show(
                                new AddLabelToProjectUI(new UploadProjectPluginModel(project,slideContainer,"")));

                        }));
                    })
            );
            vertical.aEx_addChild(
                f.newButton("Open Choose Project to uploadUI",
                    (a) =>
                    {
                        ui.show(
                            new ChooseProjectToUploadUI()
                            );
                    })
            );
           
        
        }



    }

}
