/*
 * Unity test screen that builds a project in the editor test-data folder, seeds its element
 * database with Image2d records and shows the 2D-image thumbnail view for one slide. createUi
 * loads the view prefab and makes sure an element manager exists for the mock project. It then
 * purges and reseeds the element collections and disposes only a manager it created itself.
 * createMockProject writes slides.json and the project file to disk, so each run overwrites them.
 */
using System;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using System.Collections.Generic;
using CaldaDor.DataModel;

namespace ZentaFen
{
    public class ThumbnailView2DImageTest : MonoBehaviour, UiScreen
    {
        /// <summary>
        /// Prefab name passed to IO.loadPrefab in createUi.
        /// </summary>
        private const string PREFAB_THUMBNAILVIEW = "2DImageThumbnailView";

        /// <summary>
        /// What its scene gave: the element store of the test data folder, registered as the default
        /// IElementManager the way the upload helpers register one.
        /// </summary>
        private void Awake()
        {
            // The same test folder serves as project path, element-manager folder and LiteDB
            // location.
            var testData = new FileX(UnityEngine.Application.dataPath + "/Editor/UcJobwalkTests/TestData");
            IoC.registerDefaultSingletonProvider(new IElementManager(new Project { _projectPathV2 = testData }, testData, new IElementLiteDB(testData)));
        }
        
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            target.aEx_addChild(IO.loadPrefab(PREFAB_THUMBNAILVIEW));

            // Stays null when a manager already exists for the project, so the Dispose and
            // unregister calls below act only on a manager created here.
            IElementManager iem = null;
            var mockedProject = createMockProject();
            if (IElementManager.instance(mockedProject) == null)
            {
                iem = IElementManager.initIElementManager(mockedProject);
            }
            // Purging before seeding lets repeated runs start from an empty collection, using
            // whichever manager is registered for the project.
            IElementLiteDBHelper.purgeAllIElementCollections(IElementManager.instance(mockedProject).liteDBWrapper);
            createTestProjectAndLiteDBEntries(mockedProject);
            
            var injectorReference = iem?.iElementManagerInjector;
            iem?.Dispose();
            IoC.unregisterProvider<IElementManager>(injectorReference);
            
            // slides[0] is the floorplan and its slideNodesV2[0] is slide 123 with the 25 child
            // elements. The same slide is passed for both node arguments, and the view-in-scene
            // callback does nothing.
            var thumbnailView2DImagePresenter = new ThumbnailView2DImagePresenter(mockedProject,
                TourManager.getSlideContainer(mockedProject).slides[0].slideNodesV2[0],
                TourManager.getSlideContainer(mockedProject).slides[0].slideNodesV2[0], onViewInSceneClicked: delegate {});
            
            thumbnailView2DImagePresenter.initializeThumbnailViewUI(target, ui);
        }
        
        private static void createTestProjectAndLiteDBEntries(Project project)
        {
            // Walks the 25 child entries of slide 123, creating one Image2d per entry with uuid
            // and name both set to the child's uuid.
            foreach (var childrenElement in TourManager.getSlideContainer(project).slides[0].slideNodesV2[0].childrenUUIDs.elements)
            {
                var image = new com.zenterio.model.Image2d
                {
                    url = "https://files.example/uploads/tXbvyb2uBZs2Yo3I6foCLGgTtqwbZKmGZfTJ",
                    capturedAt = 1568215429000
                };
                var imageElement = (com.zenterio.model.IElement)image;
                imageElement.uuid = childrenElement.uuid;
                imageElement.modifiedAt = 1568215429000;
                imageElement.name = childrenElement.uuid;
                imageElement.type = "Image2d";
                
                // Only the "16x9_top" element gets a description, so one thumbnail has text and
                // the rest do not.
                if (childrenElement.uuid == "16x9_top")
                {
                    imageElement.description = "I'm a test description";
                }
                
                // Any exception from addIElement is swallowed, so a failing element is skipped and
                // the loop moves on.
                try
                {
                    IElementLiteDB.instance(project).addIElement(image, false);
                }
                catch (Exception e)
                {
                }
            }
        }
        
        /// <summary>
        /// Builds a three-level tree: floorplan 789 is the only top-level slide, slide 123 hangs
        /// under it through slideNodesV2, and slide 456 hangs under slide 123.
        /// </summary>
        private static Project createMockProject()
        {
            var project = new Project()
            {
                id = "4",
                name = "TestProject",
                _projectPathV2 = new FileX(UnityEngine.Application.dataPath + "/Editor/UcJobwalkTests/TestData"),
                fileUrl = "test"
            }; // needed to satisfy saving etc.

            var sc = new SlideContainer();
            var floor = createTestFloorplan(sc);
            // Only the floorplan is registered as a slide, so 123 and 456 are reachable only
            // through slideNodesV2.
            sc.setSlides(new List<Slide>() { floor });

            var slide = new Slide(sc)
            {
                sId = 123,
                slideName = "Test2DImageSphere",
                childrenUUIDs = new ChildrenElements
                {
                    elements = new List<ChildrenElement>
                    {
                        new ChildrenElement("16x9_cross", "Image2d"),
                        new ChildrenElement("16x9_top", "Image2d"),
                        new ChildrenElement("1x10_top", "Image2d"),
                        new ChildrenElement("1x10_cross", "Image2d"),
                        new ChildrenElement("1x1", "Image2d"),
                        new ChildrenElement("16x9_cross_2", "Image2d"),
                        new ChildrenElement("16x9_top_2", "Image2d"),
                        new ChildrenElement("1x10_top_2", "Image2d"),
                        new ChildrenElement("1x10_cross_2", "Image2d"),
                        new ChildrenElement("1x1_2", "Image2d"),
                        new ChildrenElement("16x9_cross_3", "Image2d"),
                        new ChildrenElement("16x9_top_3", "Image2d"),
                        new ChildrenElement("1x10_top_3", "Image2d"),
                        new ChildrenElement("1x10_cross_3", "Image2d"),
                        new ChildrenElement("1x1_3", "Image2d"),
                        new ChildrenElement("16x9_cross_4", "Image2d"),
                        new ChildrenElement("16x9_top_4", "Image2d"),
                        new ChildrenElement("1x10_top_4", "Image2d"),
                        new ChildrenElement("1x10_cross_4", "Image2d"),
                        new ChildrenElement("1x1_4", "Image2d"),
                        new ChildrenElement("16x9_cross_5", "Image2d"),
                        new ChildrenElement("16x9_top_5", "Image2d"),
                        new ChildrenElement("1x10_top_5", "Image2d"),
                        new ChildrenElement("1x10_cross_5", "Image2d"),
                        new ChildrenElement("1x1_5", "Image2d")
                    }
                }
            };
            slide.setTimeStamp(DateTimeExtention.NewDateTimeFromUnixTimestamp(default(DateTime), 1568192837000));
            slide.nodes = new List<Node>
            {
                createTestShowImageNode()
            };
            slide.slideType = "ar";
            slide.markerType = "TYPE_SPHERE";
           
            var project2DImage = new Slide(sc)
            {
                sId = 456,
                slideName = "Test2DImageTT"
            };
            project2DImage.nodes = new List<Node>()
            {
                createTestShowImageNode()
            };
            project2DImage.slideType = "ar";
            project2DImage.markerType = "TYPE_SPHERE";
            project2DImage.setTimeStamp(DateTimeExtention.NewDateTimeFromUnixTimestamp(default(DateTime), 1568193112000));
            slide.slideNodesV2 = new List<Slide> { project2DImage };
            floor.slideNodesV2 = new List<Slide> { slide };
            project.setSlideContainer(sc);
            // slides.json is written before project.saveToJson, both into the test-data folder.
            project._projectPathV2.getChild("slides.json").saveToJsonFile(sc);
            project.saveToJson();

            return project;
        }


        /// <summary>
        /// The modelGUID "testGUID-attachFile" yields the markup id "testGUID" through
        /// NotificationUtils.GetMarkupIdFromNode.
        /// </summary>
        private static Node createTestShowImageNode()
        {
            Node node = new Node();
            node.displayName = "Show Image";
            node.type = "2dModel";
            node.command = new HoloCommand();
            node.modifiedAt = 1568129029000L;
            node.createdAt = 1568129029000L;
            node.command.name = "attachFile";
            node.modelGUID = "testGUID-attachFile";
            node.command.value = new HoloCommandValue { urlToFile = "https://files.example/uploads/nRJbIpuk4TG6DBsfOhPBF7eLaOYFjH8y9Yq5", fileName = "alpaka.jpg"};
            return node;
        }
        
        private static Slide createTestFloorplan (SlideContainer sc)
        {
            var preparedSlide = new Slide(sc)
            {
                floorplanDetails = new Floorplan(),
                sId = 789,
                slideName = "TestFloorplan",
                slideType = "floorplan"
            };
            // The hotspot's sId 123 matches the nested slide, placing it at x 1, y 1 on the
            // floorplan.
            var floorplanItem = new FloorplanItem() { sId = 123, x = 1, y = 1 };
            preparedSlide.floorplanDetails.hotspotsV2 = new List<FloorplanItem>() { floorplanItem };

            return preparedSlide;
        }
    }
}
