/*
 * Builds a test screen with one button. The button builds three sample projects, each holding
 * three floorplan slides, and then shows an UploaderMainList screen. createUi first registers a
 * UserManager singleton provider and sets the login prefab name, so both are in place before any
 * screen uses the user manager. Each sample project is named and stamped from the current Unix
 * timestamp.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BraneVio;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(SimpleUiScreen))]
public class MainListTest : MonoBehaviour, UiScreen
{
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        // Registration comes before UserManager.InstanceV2 is first called on the next line.
        IoC.registerDefaultSingletonProvider<UserManager>(Singleton.instance<UserManager>(true));

        UserManager.InstanceV2(this).loginScreenUIPrefabName = "AutodeskSignIn";

        target.aEx_addChild(
            f.newDefaultVerticalScreen(ui, target, "MainListTest MainScreen")
                .aEx_addChild(
                    f.newButton("Test UploaderMainList", delegate(GameObject go)
                    {
                        
                        
                        
                        List<Project> projList = new List<Project>();

                        projList.Add(createProject());

                        // Blocks the thread running the button handler for one second, so each
                        // project is created at a later time than the one before.
                        Thread.Sleep(1000);

                        projList.Add(createProject());

                        Thread.Sleep(1000);

                        projList.Add(createProject());
                        
                        
                        
                        
                        
                        
                        // Project screen
                        ui.show(
                            new
                                UploaderMainList(
                                    new FileX("test"), delegate(Project p)
                                    {
                                        //does nothing
                                    }), false);
                    })));
    }

    private static Project createProject()
    {
        Project p = new Project();


        p.name = "Bluub - " + System.DateTime.Now.toUnixTimestamp();
        p.modifiedAt = System.DateTime.Now.toUnixTimestamp();

        // Each project gets its own container, and every slide is built with a reference to that
        // container before it is added.
        SlideContainer cont = new SlideContainer();

        cont.slides = new List<Slide>();

        cont.slides.Add(createFPSlide(cont, p.name));
        cont.slides.Add(createFPSlide(cont, p.name));
        cont.slides.Add(createFPSlide(cont, p.name));

        // Attaches the filled container only after all three slides are in place.
        p._jwSlideContainer = cont;

        return p;
    }

    private static Slide createFPSlide(SlideContainer sc, string name)
    {
        Slide slide = new Slide(sc);

        // Default floorplan attributes are applied first and the name is set afterwards, so every
        // slide ends up named after its project.
        slide.setDefaultFloorplanSlideAttributes();
        slide.slideName = name;

        return slide;
    }
}
