/*
 * Builds a migration screen around a root folder held in a field. That folder is set by the
 * constructor and replaced by the input field. The two login buttons store the returned users in
 * comUser and euUser. Each of the four transfer buttons opens the folder, reads
 * ProjectCOMEUList.json from it and starts one ProjectServerMigrationHelperEU task without waiting
 * for it; failures are only logged. The save button broadcasts a progress event for any listeners.
 */
using ZentaFen;
using System;


using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;

using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;


namespace UcHoloplayer.UcProjectServerMigration
{
  class StartProjectServerMigration : UiScreen
  {
    FileX rootFolder;

    SimpleUiScreen ui;

    HoloUser comUser;

    HoloUser euUser;

    public StartProjectServerMigration(string rootFolder)
    {
      // Set on the shared UserManager singleton when the screen is constructed, so it is already
      // in place before either login button runs.
      UserManager.Instance.redirectUrlSchemeAfterLogin = "http://localhost:8083";
      this.rootFolder = new FileX(rootFolder, true);
    }


    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
      GameObject root = f.newDefaultVerticalContainer(target);

      root.aEx_addChild(f.newActionbar(ui, "Project Migration"), false, false);

      GameObject _content = root.aEx_addChild(f.newVerticalPanel(3, 24), false, false);


      _content.aEx_addChild(f.newTextCaption("Active server: " + ProjectServerMigrationHelperEU.GetServerBuild()), false, false);

      this.ui = ui;

      // The field shows the path only when the folder exists; otherwise it starts empty.
      string txt = ((rootFolder?.isNotNullAndExists() ?? false) ? rootFolder.path : "");
      _content.aEx_addChild(f.newInputFieldV2("RootFolder id: ", 1f, txt, (string value) =>
      {
        // Every accepted edit replaces rootFolder at once, and the lambda accepts every value. The
        // transfer buttons read the field when clicked, so they always see the latest input.
        rootFolder = new FileX(value, true);
        return true;
      }), false, false);

      _content.aEx_addChild(f.newButton("Update root folder", (GameObject c) =>
      {

        // The folder itself was already replaced by the input callback; this button only confirms
        // it and saves the screen's contents.
        Toast.show("Folder updated!", size: 32);

        // update the data source with current ui screen content
        ui.saveScreen();

      }), false, false);

      _content.aEx_addChild(f.newButton("Login COM", (GameObject c) =>
      {

        ProjectServerMigrationHelperEU.login("https://login.region-com.example/user-module/#login", (bool succ, HoloUser user) =>
        {
          // The user is stored whatever succ holds.
          comUser = user;
        }, true);

      }), false, false);

      _content.aEx_addChild(f.newButton("Login EU", (GameObject c) =>
      {

        ProjectServerMigrationHelperEU.login("https://login.region-eu.example/user-module/#login", (bool succ, HoloUser user) =>
        {
          euUser = user;
        }, false);

      }), false, false);


      _content.aEx_addChild(f.newButton("uploading assets EU from COMEU map files", (GameObject c) =>
      {

        // The folder opens even when the list file turns out to be missing.
        rootFolder.openInExternalApp();

        FileX mapListFile = rootFolder.getChild("ProjectCOMEUList.json");
        if (!mapListFile.isNotNullAndExists())
        {
          // A missing list file ends the click silently, with no toast.
          return;
        }

        MapProjectList mapProjects = mapListFile.loadJsonFile<MapProjectList>();
        Log.e("will be migrating #" + mapProjects.projectsComEU.Count + " projects");

        // The click handler returns right away while the task runs. LogTaskErrors attaches error
        // logging, so exceptions surface only in the log.
        ProjectServerMigrationHelperEU.doMigrationComtoEU(rootFolder, mapProjects).LogTaskErrors();
      }), false, false);

      _content.aEx_addChild(f.newButton("Migration EU to EU", (GameObject c) =>
      {
        rootFolder.openInExternalApp();


        FileX mapListFile = rootFolder.getChild("ProjectCOMEUList.json");
        if (!mapListFile.isNotNullAndExists())
        {
          return;
        }

        MapProjectList mapProjects = mapListFile.loadJsonFile<MapProjectList>();
        Log.e("will be migrating #" + mapProjects.projectsComEU.Count + " projects");

        ProjectServerMigrationHelperEU.DoMigrationEuToEu(rootFolder, mapProjects).LogTaskErrors();
      }), false, false);

      _content.aEx_addChild(f.newButton("Migration COM to COM", (GameObject c) =>
      {
        rootFolder.openInExternalApp();


        FileX mapListFile = rootFolder.getChild("ProjectCOMEUList.json");
        if (!mapListFile.isNotNullAndExists())
        {
          return;
        }

        MapProjectList mapProjects = mapListFile.loadJsonFile<MapProjectList>();
        Log.e("will be migrating #" + mapProjects.projectsComEU.Count + " projects");

        ProjectServerMigrationHelperEU.DoMigrationComtoCom(rootFolder, mapProjects).LogTaskErrors();
      }), false, false);


      _content.aEx_addChild(f.newButton("Upload holozip projects from ProjectCOMEUList.json", (GameObject c) =>
      {
        rootFolder.openInExternalApp();


        FileX mapListFile = rootFolder.getChild("ProjectCOMEUList.json");
        if (!mapListFile.isNotNullAndExists())
        {
          return;
        }

        MapProjectList mapProjects = mapListFile.loadJsonFile<MapProjectList>();
        Log.e("will be uploading #" + mapProjects.projectsComEU.Count + " projects");

        ProjectServerMigrationHelperEU.UploadProjects(rootFolder, mapProjects).LogTaskErrors();
      }), false, false);




      _content.aEx_addChild(f.newButton("Save current progress", (GameObject c) =>
      {
        // The event carries true under the key defined below.
        EventBus.Broadcast(EVENT_SAVE_PROGRESS, true);
      }), false, false);
    }



    /// <summary>
    /// Event key per instance; a listener must use the same string to receive the save request.
    /// </summary>
    private string EVENT_SAVE_PROGRESS = "event save progress";

    /// <summary>
    /// Returns the number after the first "?p=", cut at the next "?". For "a/view?p=123?x=1", index
    /// lands after "?p=", res becomes "123?x=1", then "123", and the result is 123. A url without
    /// "?p=" gives -1. Any other non-numeric remainder, such as "123&amp;x=1", makes long.Parse
    /// throw.
    /// </summary>
    private long getProjectIdFor(string url)
    {
      if (url.Contains("?p="))
      {
        int index = url.IndexOf("?p=") + 3;
        string res = url.Substring(index);
        Log.e("result=" + res);
        if (res.Contains("?"))
        {
          res = res.Substring(0, res.IndexOf("?"));
        }
        return long.Parse(res);
      }
      else
      {
        return -1;
      }
    }

  }

}
