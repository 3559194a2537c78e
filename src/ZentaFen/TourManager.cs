/*
 * Creates, loads, upgrades and clones local projects and their slide containers. Each project
 * lives in a subfolder of the holo projects folder, with a projectDescr.json description and its
 * slides in slides.json. A new project is built by createNewProject, then gets a fresh container
 * (optionally holding one floorplan slide), then goes through setupSlideContainerToProject, which
 * saves the container and registers the project with ProjectStatusManager. loadAllToursV2 scans
 * every project subfolder, reading projectDescr.json where present and upgrading and relocating
 * folders that only hold a legacy slides.json. Containers load lazily through the
 * getSlideContainer extensions, which store the result on the project's _jwSlideContainer and fall
 * back to other slide json files in the folder, renaming ones that fail to parse.
 */
using UcHoloplayer;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UcHoloplayer.DataModel;
using UcHoloplayer.Controller;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using System.Linq;
using System.Threading.Tasks;
using UcHoloplayer.UI;
using UnityEngine;
using CaldaDor.DataModel;

namespace ZentaFen
{
    /// <summary>
    /// Declares no fields; its effects land in files on disk, the passed project objects,
    /// ProjectStatusManager and EventBus.
    /// </summary>
    public static class TourManager
    {
        /// <summary>
        /// Builds a test project that goes through an initial upload. A null folderName becomes
        /// 'TestTour-' plus the local server time as yyyy-MM-dd-HH-mm-ss. providedSlideJson must
        /// not be null, because its settings are read and may be replaced.
        /// </summary>
        public static async Task<Project> newTestProjectV2(string folderName, SlideContainer providedSlideJson)
        {
            if (folderName == null)
            {
                folderName = "TestTour-" + ServerDate.getLocalDateTime().ToString("yyyy-MM-dd-HH-mm-ss");
            }

            return await internalNewTestProjectV2(folderName, providedSlideJson);
        }
        
        
        /// <summary>
        /// Starts from a project already set up by createNewProjectWithoutFloorplan, which has
        /// saved an empty container and registered the project, and then overwrites its metadata
        /// with test values. The upload is awaited before the provided container is attached;
        /// afterwards projectFileName and the container are replaced on the same project object.
        /// </summary>
        private static async Task<Project> internalNewTestProjectV2(string folderName, SlideContainer providedSlideJson)
        {
            DateTime d = ServerDate.getLocalDateTime();
            var x = ProjectStatusManager.getTours();
            createNewProjectWithoutFloorplan(out Project proj);
            // The display name uses a two-digit-year yy-MM-dd-HH-mm-ss stamp, so folder
            // 'TestTour-X' yields 'TestTour-X from ' followed by that shorter time string.
            proj.name = folderName + " from " + d.ToString("yy-MM-dd-HH-mm-ss");
            proj.description = "Tour created via newTestProject";
            // IoC.inject may yield null; the creator ids are then left as createNewProject set
            // them.
            var user = IoC.inject<UserManager>(proj)?.loggedInUser;
            if (user != null)
            {
                proj.creatorId = user.userId;
                proj.originalCreatorId = proj.creatorId;
            }

            proj.status = HoloStatus.TOUR_STATUS_INIT;
            proj.createdAt = d.toUnixTimestamp();
            proj.accessLevel = "unlisted";
            proj.sqrftUse = 123;
            proj.address = "Test Address for " + proj.name;

            //fake that the Project was initially uploaded for the id to be set
            await UploadHoloV3.doInitialProjectUploadWithEmptySlideContainer(proj, null);
            // projectFileName is set only after the upload has completed, replacing the 'Project-'
            // name that createNewProject gave it.
            proj.projectFileName = folderName;
            // Settings supplied by the caller are kept; only a null value is filled with the
            // defaults.
            if (providedSlideJson.settings == null)
            {
                providedSlideJson.settings = HoloModelExtensions.getDefaultSettings();
            }

            // The container is stamped with the same time d as the project, and its file name uses
            // the 'TestTour-' prefix rather than the folder name.
            providedSlideJson.containerCreationDate = d.toUnixTimestamp();
            providedSlideJson.setSlideContainerFileName("TestTour-" + d.ToString("yyyy-MM-dd-HH-mm-ss"));

            // Attaching replaces the empty container that createNewProjectWithoutFloorplan created
            // earlier.
            proj.setSlideContainer(providedSlideJson);
            proj.updateJson();
            return proj;
        }

        
        /// <summary>
        /// Same test setup as V2, but the Project is built directly, no upload takes place, and the
        /// project is registered with ProjectStatusManager at the end. A null folderName gets the
        /// same 'TestTour-' default.
        /// </summary>
        [Obsolete("Doesn't create an Id for the new Project. Use the V2")]
        public static Project newTestProjectV1(string folderName, SlideContainer providedSlideJson)
        {
            if (folderName == null)
            {
                folderName = "TestTour-" + ServerDate.getLocalDateTime().ToString("yyyy-MM-dd-HH-mm-ss");
            }

            return internalNewTestProjectV1(folderName, providedSlideJson);
        }

        /// <summary>
        /// Unlike setupSlideContainerToProject, no saveSlideJsonFileWithBackups call is made here,
        /// so the provided container is only attached in memory before registration.
        /// </summary>
        [Obsolete("Doesn't create an Id for the new Project. Use the V2")]
        private static Project internalNewTestProjectV1(string folderName, SlideContainer providedSlideJson)
        {
            Project proj;
            DateTime d = ServerDate.getLocalDateTime();
            proj = new Project();
            proj.projectFileName = folderName;
            proj.name = folderName + " from " + d.ToString("yy-MM-dd-HH-mm-ss");
            proj.description = "Tour created via newTestProject";
            var user = IoC.inject<UserManager>(proj)?.loggedInUser;
            if (user != null)
            {
                proj.creatorId = user.userId;
                proj.originalCreatorId = proj.creatorId;
            }

            proj.status = HoloStatus.TOUR_STATUS_INIT;
            proj.createdAt = d.toUnixTimestamp();
            proj.accessLevel = "unlisted";
            proj.sqrftUse = 123;
            proj.address = "Test Address for " + proj.name;

            if (providedSlideJson.settings == null)
            {
                providedSlideJson.settings = HoloModelExtensions.getDefaultSettings();
            }

            providedSlideJson.containerCreationDate = d.toUnixTimestamp();
            providedSlideJson.setSlideContainerFileName("TestTour-" + d.ToString("yyyy-MM-dd-HH-mm-ss"));

            proj.setSlideContainer(providedSlideJson);
            proj.updateJson();

            ProjectStatusManager.getTours();
            ProjectStatusManager.addOrReplaceProject(proj);

            return proj;
        }

        /// <summary>
        /// Wraps newProject with the localized 'Master Sheet' floorplan name and returns the new
        /// project's container through getSlideContainer.
        /// </summary>
        [Obsolete("Use the other .newProject version directly instead")]
        public static SlideContainer newProject(FileX pathToFloorplanImg)
        {
            Project project;
            newProject(pathToFloorplanImg, out project, "Master Sheet".t());
            return getSlideContainer(project);
        }
        /// <summary>
        /// Creates and registers a project whose container holds one floorplan slide built from the
        /// image file. It throws before anything is created when the file is null or missing. When
        /// gpsCoords is given it must hold at least two points: index 0 is top-left and index 1 is
        /// bottom-right, each as (longitude, latitude).
        /// </summary>
        public static void
            newProject(FileX pathToFloorplanImg, out Project project, string floorplanName, Vector2[] gpsCoords = null)
        {
            if (!pathToFloorplanImg.isNotNullAndExists())
            {
                Log.e("Floor plan doesn't exist!: " + pathToFloorplanImg, null);
                throw new Exception("Floorplan doesn't exist!");
            }

            // One timestamp feeds both the project and the container, so their 'Project-' file
            // names and creation times match.
            DateTime d = ServerDate.getLocalDateTime();

            project = createNewProject(d);
            setupSlideContainerToProject(project, setupNewSlideContainer(pathToFloorplanImg, d, floorplanName, gpsCoords));
        }

        /// <summary>
        /// Order matters here. The container is attached and the project json updated first. Then
        /// the container is written to the project's unzipped slide file. Only after that is the
        /// project handed to ProjectStatusManager, so registration sees a saved container.
        /// </summary>
        private static void setupSlideContainerToProject(Project project, SlideContainer slideContainer)
        {
            project.setSlideContainer(slideContainer);
            project.updateJson();

            slideContainer.saveSlideJsonFileWithBackups(project.getSlideContainerFileUnzipped());

            ProjectStatusManager.addOrReplaceProject(project);
        }

        /// <summary>
        /// Returns null when creating a project may go ahead, and a localized message when it may
        /// not. A missing internet connection gives a message at once; otherwise the answer comes
        /// from the getUserCompanies callback through a TaskCompletionSource.
        /// </summary>
        public static async Task<string> CheckIfNewProjectUploadShouldBeAttempted()
        {
            string errorMsg;
            TaskCompletionSource<string> t = new TaskCompletionSource<string>();
            // check that internet connection is available
            if (!await InternetConnectionHelper.hasInternetV2(1.5f))
            {
                errorMsg = "You don't have internet. Please reconnect to the internet to create a new Project".t();
                return errorMsg;
            }
            
            //Check if user has editor or admin role
            HoloRestHelper.getUserCompanies((suc, companies) =>
            {
                // A failed company request does not block creation; the result is null.
                if (!suc)
                {
                    t.SetResult(null);
                    return;
                }
                // the companies in which the user is a viewer
                var isViewer = companies.Filter(c => c.role == "COMPANY_VIEWER");
                //Is only a viewer in all companies, so it's not allowed to upload
                if (companies.Length != 0 && companies.Length == isViewer.Count())
                {
                    // Reached only when the user has at least one company and is COMPANY_VIEWER in
                    // each. For example, viewer in 2 of 2 companies arrives here, while viewer in
                    // 1 of 2 takes the else branch and returns null.
                    var user = UserManager.InstanceV2().loggedInUser;
                    if (user != null)
                    {
                        // A user who is a viewer everywhere may still create projects while
                        // sqrftLeft is 1 or more; at 0 or below the viewer message is returned.
                        if (user.sqrftLeft < 1)
                        {
                            errorMsg = "You have the enterprise viewer role, which is not authorized to create projects. Please contact your enterprise admin or ZenteRio support to change your role.".t();
                            t.SetResult(errorMsg);
                            return;
                        }
                        t.SetResult(null);
                    }
                    else
                    {
                        errorMsg = "You are not logged in. Please log in to create a new project".t();
                        t.SetResult(errorMsg);
                        return;
                    }
                    
                }
                else
                {
                    // An empty company list also lands here, so users with no companies are
                    // allowed to create projects.
                    t.SetResult(null);
                }
            });

            // Every path through the callback sets the result exactly once, so this await
            // completes as soon as the callback runs.
            return await t.Task;
        }
        /// <summary>
        /// Creates a project with an empty container: no floorplan slide, but the project folder,
        /// the saved slides file and the ProjectStatusManager entry are set up as in newProject.
        /// </summary>
        public static void createNewProjectWithoutFloorplan(out Project project)
        {
            DateTime d = ServerDate.getLocalDateTime();
            project = createNewProject(d);
            setupSlideContainerToProject(project, createNewSlidecontainer(d, out _));
        }

        /// <summary>
        /// Fills a new, unregistered Project with defaults. projectFileName is the localized
        /// 'Project-' prefix plus the time as yyyy-MM-dd-HH-mm-ss, and the creator ids come from
        /// the logged-in user when there is one. Nothing is saved or registered here.
        /// </summary>
        private static Project createNewProject(DateTime dateTimeNow)
        {
            var proj = new Project();
            proj.projectFileName = "Project-".t() + dateTimeNow.ToString("yyyy-MM-dd-HH-mm-ss");
            proj.name = HoloModelExtensions.getProjectDefaultName(dateTimeNow);
            proj.description = "Project created with JobWalk App".t();
            proj.address = "TestAddress";
            proj.sqftUsed = 10;
            var user = UserManager.Instance.loggedInUser;
            if (user != null)
            {
                proj.creatorId = user.userId;
                proj.originalCreatorId = proj.creatorId;
            }

            proj.status = HoloStatus.TOUR_STATUS_INIT;
            proj.createdAt = dateTimeNow.toUnixTimestamp();
            return proj;
        }

        /// <summary>
        /// The container and its folder are created first, because addFloorplanSlide copies the
        /// image into that folder.
        /// </summary>
        private static SlideContainer setupNewSlideContainer(FileX pathToFloorplanImg, DateTime dateTimeNow,
            string floorplanName, Vector2[] coords = null)
        {
            SlideContainer newSC = createNewSlidecontainer(dateTimeNow, out FileX holoXFolder);
            addFloorplanSlide(pathToFloorplanImg, newSC, holoXFolder, floorplanName, coords);
            return newSC;
        }

        /// <summary>
        /// The folder is named after containerFileName, the same 'Project-' plus timestamp string,
        /// and is created under the holo projects folder if absent; it is handed back through
        /// holoXFolder. Default settings and premium values are always set here, unlike the test
        /// path, which keeps caller settings.
        /// </summary>
        private static SlideContainer createNewSlidecontainer(DateTime d, out FileX holoXFolder)
        {
            var slideContainer = new SlideContainer();
            slideContainer.containerCreationDate = d.toUnixTimestamp();
            slideContainer.setSlideContainerFileName("Project-".t() + d.ToString("yyyy-MM-dd-HH-mm-ss"));
            holoXFolder =
                LoadProjectExtension.getHoloProjectsFolder().getChild(slideContainer.containerFileName, false)
                    .createDirIfNeeded();

            slideContainer.settings = HoloModelExtensions.getDefaultSettings();
            slideContainer.premium = HoloModelExtensions.getDefaultPremium();
            return slideContainer;
        }

        /// <summary>
        /// Builds one floorplan slide, copies the image into the project's floorplan folder, sets
        /// optional GPS bounds and appends the slide to the container as the last step.
        /// </summary>
        private static void addFloorplanSlide(FileX fileToBecomeFloorplan, SlideContainer slideContainer,
            FileX holoXFolder, string floorplanName, Vector2[] coords = null)
        {
            if (slideContainer == null)
            {
                Log.e("the passed slideContainer was null");
            }

            var floorplan = new Slide(slideContainer);
            floorplan.setDefaultFloorplanSlideAttributes(null);
            // createdBy is left unset when nobody is logged in.
            if (UserManager.Instance.loggedInUser != null)
            {
                floorplan.createdBy = UserManager.Instance.loggedInUser.userId;
            }

            // A null or empty name falls back to the image's file name without extension; for
            // example 'level2.png' gives 'level2'.
            floorplan.slideName = floorplanName.isNullOrEmpty()
                ? fileToBecomeFloorplan.GetFileNameWithoutExtension()
                : floorplanName;
            
            copyImgToFloorplanFolder(floorplan, fileToBecomeFloorplan, holoXFolder);
            
            // When coords is not null it must have at least two entries; only the first two are
            // read.
            if (coords != null)
            {
                copyGPSCoordsToFloorplanFolder(floorplan, coords[0], coords[1]);
            }
            
            slideContainer.addSlide(floorplan, null);
        }

        /// <summary>
        /// Copies the image under a freshly generated unique name inside the slide's floorplan
        /// folder, overwriting any file already there. The slide then points at the project's own
        /// copy, not at the caller's source file.
        /// </summary>
        private static void copyImgToFloorplanFolder(Slide floorplanSlide, FileX srcImg, FileX holoXFolder)
        {
            FileX copyImageHere = floorplanSlide.floorplanDetails.getFloorplanFolder(holoXFolder)
                .getChild(Floorplan.generateNewUniqueName(), true);
            srcImg.copyTo(copyImageHere, true);
            floorplanSlide.floorplanDetails.localPathToFloorplanImg = copyImageHere;
        }
        
        /// <summary>
        /// Vector2.x is stored as longitude and y as latitude, so topLeft (10, 20) gives topLeftLon
        /// 10 and topLeftLat 20. Any earlier GPS data on the slide is replaced by a new object.
        /// </summary>
        private static void copyGPSCoordsToFloorplanFolder(Slide floorplanSlide, Vector2 topLeft, Vector2 bottomRight)
        {
            floorplanSlide.floorplanDetails.gpsCoords = new FloorplanGPSCoords();
            floorplanSlide.floorplanDetails.gpsCoords.topLeftLon = topLeft.x;
            floorplanSlide.floorplanDetails.gpsCoords.topLeftLat = topLeft.y;
            floorplanSlide.floorplanDetails.gpsCoords.bottomRightLon = bottomRight.x;
            floorplanSlide.floorplanDetails.gpsCoords.bottomRightLat = bottomRight.y;
        }

        /// <summary>
        /// Adds another floorplan slide to an existing project and recomputes its status. The
        /// memory warning check runs before the file check, so it can show even when the method
        /// then throws.
        /// </summary>
        public static void addAdditionalSheet(FileX floorplanPath, Project project, string floorplanName, Vector2[] coords = null)
        {
            MemoryWarningUI.showMemoryWarningIfNeeded();
            if (!floorplanPath.isNotNullAndExists())
            {
                Log.e("Floor plan doesn't exist!: " + floorplanPath, null);
                throw new Exception("Floorplan doesn't exist!");
            }
            addFloorplanSlide(floorplanPath, project.getSlideContainer(), project.getProjectFolder(true), floorplanName, coords);
            getSlideContainer(project).updateStatus(project);
        }

        /// <summary>
        /// Loads a project description from tourFile and puts it at the front of the list unless
        /// List.Contains already finds an equal one; it returns true only when inserted. Parse
        /// errors are logged together with the path and the raw json, and yield false.
        /// </summary>
        private static bool insertProjToList(List<Project> outputList, FileX tourFile)
        {
            try
            {
                Project proj = HoloLoader.loadProjDescFromFile(tourFile);
                if (proj != null)
                {
                    proj.hasValidId();
                    if (!outputList.Contains(proj))
                    {
                        outputList.Insert(0, proj);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Log.e("Failed loading tour from json with an exception: '" + e.Message + "', " + tourFile.getFullPath() +
                      " -> json=" + tourFile.readAllText());
            }

            return false;
        }



        /// <summary>
        /// Lists every project on disk, newest first. Each subfolder of the projects folder is
        /// handled on its own. A projectDescr.json is loaded directly; otherwise the first
        /// slides.json is upgraded and moved; folders with neither are skipped. Errors in one
        /// folder are logged and the scan goes on with the next.
        /// </summary>
        public static List<Project> loadAllToursV2()
        {
            // Runs before GetSubfoldersInProjectsFolder, so the listing sees the folders after the
            // move.
            MoveOldTours.moveProjectsToCorrectFolder();
            List<Project> allTours = new List<Project>();

            foreach (FileX k in GetSubfoldersInProjectsFolder())
            {
                try
                {
                    var projectDescr = GetAllProjectDescrFilesInDir(k);
                    if (!projectDescr.isNotNullAndExists())
                    {
                        //normally should not be the case because slides.json are getting renamed to projectDescr.json
                        // well there could be a error and we we should try to fix it...
                        var legacySheetsJson = GetAllSlideJsonFilesInDir(k);
                        if (legacySheetsJson.isNullOrEmpty()) continue;

                        var sJson = legacySheetsJson.First();
                        updateOldToursAndMoveToNewLocation(allTours, k,
                            sJson);
                        continue;
                    }

                    //if Project descr
                    insertProjToList(allTours, projectDescr);
                }
                catch (Exception e)
                {
                    Log.e("Error for folder " + k, e);
                }
            }

            // compareByDateTimeV2 orders oldest first; Reverse turns this into newest first.
            allTours.Sort(compareByDateTimeV2);
            allTours.Reverse();

            return allTours;
        }

        /// <summary>
        /// Returns the directory children of the holo projects folder, or an empty list when the
        /// folder can't be listed or anything throws. Entries with extension 'holo' are replaced in
        /// place by the result of ZipFileX.getAsZipFileIfPossible before the isDirectory filter
        /// runs, so the filter judges the replacement.
        /// </summary>
        public static List<FileX> GetSubfoldersInProjectsFolder()
        {
            try
            {
                FileX projFolder = LoadProjectExtension.getHoloProjectsFolder();
                List<FileX> children = projFolder.getChildren();
                if (children == null)
                {
                    throw new Exception("Cant access children of projFolder=" + projFolder +
                                        " (projFolder.exists=" + projFolder.exists + ")");
                }
                
                for (int i = 0; i < children.Count; i++)
                {
                    var child = children[i];
                    if (child.extension == "holo")
                    {
                        var newFile = ZipFileX.getAsZipFileIfPossible(child);
                        children.Replace(child, newFile);
                    }
                }

                return children.Where(child => child.isDirectory()).ToList();
            }
            catch (Exception e)
            {
                Log.e(e);
            }

            return new List<FileX>();
        }

        /// <summary>
        /// Exact, case-sensitive match on 'slides.json'. On error it returns null instead of
        /// throwing, and loadAllToursV2 treats that like an empty list.
        /// </summary>
        private static List<FileX> GetAllSlideJsonFilesInDir(FileX dir)
        {
            try
            {
                return dir.getChildren().Where(c => c.getFileName().Equals("slides.json")).ToList();
            }
            catch (Exception e)
            {
                Log.e("Error for folder " + dir, e);
            }

            return null;
        }

        /// <summary>
        /// Returns the first child named exactly 'projectDescr.json', or null when there is none or
        /// when listing fails.
        /// </summary>
        private static FileX GetAllProjectDescrFilesInDir(FileX dir)
        {
            try
            {
                return dir.getChildren().Find(c => c.getFileName().Equals("projectDescr.json"));
            }
            catch (Exception e)
            {
                Log.e("Error for folder " + dir, e);
            }

            return null;
        }

        /// <summary>
        /// Compares by modifiedAt only when both projects have a positive value; otherwise both are
        /// compared by createdAt. For example, modifiedAt 0 against 500 falls back to createdAt.
        /// The order is ascending, so callers reverse it for newest first.
        /// </summary>
        public static int compareByDateTimeV2(Project a, Project b)
        {
            //sort by modified at if possible, else fallback to createdAt
            if (a.modifiedAt > 0 && b.modifiedAt > 0)
            {
                DateTime d1 = new DateTime().NewDateTimeFromUnixTimestamp(a.modifiedAt);
                DateTime d2 = new DateTime().NewDateTimeFromUnixTimestamp(b.modifiedAt);
                return d1.CompareTo(d2);
            }

            return a.createdAt.CompareTo(b.createdAt);
        }

        /// <summary>
        /// Turns a folder that only has a legacy slides.json into a listed project. The container
        /// is loaded into a placeholder project and run through the open conversion tasks, and the
        /// project takes its file name from the container. When the computed project folder differs
        /// from dir, slides.json is moved there, and the old dir is deleted only if that left it
        /// empty. Any exception is logged and the project is not added.
        /// </summary>
        private static void updateOldToursAndMoveToNewLocation(List<Project> allTours, FileX dir,
            FileX currentSlideContainerFile)
        {
            try
            {
                var proj = getDummyProj(dir);
                proj.setSlideContainer(loadSlideContainerFromJson(proj, currentSlideContainerFile));
                var slideContainer = proj.getSlideContainer();
                SlideContainer.execOpenConversionTasks(proj);
                if (!slideContainer.containerFileName.isNullOrEmpty())
                {
                    proj.projectFileName = slideContainer.containerFileName;
                }

                proj.updateJson();

                if (!proj.getProjectFolder(true).Equals(dir))
                {
                    FileX newSlideJsonFile = proj.getProjectFolder(true).getChild("slides.json", false);
                    if (currentSlideContainerFile.moveTo(newSlideJsonFile, true))
                    {
                        if (dir.getChildren().Count == 0)
                        {
                            dir.delete();
                        }
                        else
                        {
                            Log.e("Will not delete old dir, because not emtpy, dir=" + dir);
                        }
                    }
                }

                // Synced projects also get their asset files moved, on a background task that is
                // not awaited, so the project is listed before the move finishes.
                if (proj.isStatusSynced())
                {
                    moveAllAssetsOnTheBg(proj);
                }

                allTours.Add(proj);
            }
            catch (Exception e)
            {
                Log.e(e);
            }
        }

        /// <summary>
        /// Runs moveHoloFilesToCorrectFolderV2 and then updateJson on a Future; nothing waits for
        /// its result or reacts to its outcome.
        /// </summary>
        private static void moveAllAssetsOnTheBg(Project proj)
        {
            Future<bool> callback = new Future<bool>();
            callback.setTask(() =>
            {
                proj.moveHoloFilesToCorrectFolderV2(null);
                proj.updateJson();
                return true;
            });
            callback.startTask(-1, true);
        }

        private static Project getDummyProj(FileX dir)
        {
            return new Project()
            {
                name = "new project", status = HoloStatus.TOUR_STATUS_INIT,
            };
        }

        /// <summary>
        /// Compares two lists element by element by reference; the casts to object ensure no Equals
        /// or == overload applies. Counts must match and order matters, so the same two items in
        /// swapped order are unequal.
        /// </summary>
        private static bool areEqual(List<FloorplanItem> a, List<FloorplanItem> b)
        {
            if (a.Count != b.Count)
            {
                return false;
            }

            for (int i = 0; i < a.Count; i++)
            {
                if ((object)a[i] != (object)b[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When the container is already loaded, the callback runs at once on the calling thread.
        /// Otherwise the container loads through getSlideContainer on a Future while progress is
        /// shown. The callback is wired only to OnSuccess.
        /// </summary>
        [Obsolete("UseV2")]
        public static void getSlideContainerAsync(this Project self, Action<SlideContainer> loadedSlideContainer)
        {
            if (self.isSlideContainerLoaded())
            {
                loadedSlideContainer?.Invoke(self._jwSlideContainer);
                return;
            }

            // The 0 and 50 updates are pushed right away; the 100 update comes from OnComplete
            // whatever the outcome.
            ProgressScreen.showProgress("loadSlideContainerFromFile..." + self.name, 0, progressBarEnabled:true, minShowTimeMillis:120000);
            ProgressScreen.showProgress("loadSlideContainerFromFile..." + self.name, 50, progressBarEnabled:true, minShowTimeMillis:120000);
            //execute async
            Future<SlideContainer> loadTask = new Future<SlideContainer>();
            loadTask.setTask(() => { return self.getSlideContainer(); });
            loadTask.OnSuccess((slideContainer =>
            {
                loadedSlideContainer?.Invoke(slideContainer);
            }));
            loadTask.OnComplete((future =>
            {
                ProgressScreen.showProgress("loadSlideContainerFromFile..." + self.name, 100, progressBarEnabled:true, minShowTimeMillis:30000);
            }));
            loadTask.startTask(-1, true);
        }

        /// <summary>
        /// A successfully read videoList.json is stored on the project and returned on later calls.
        /// When the file is missing or reads as null, null is returned and nothing is stored, so
        /// the next call reads the file again.
        /// </summary>
        public static List<VideoToUpload> GetVideoToUploadList(this Project self)
        {
            if (self._videoToUploadList != null)
            {
                return self._videoToUploadList;
            }

            var videoListJson = self.getProjectFolder(true).getChild("videoList.json", true);
            if (videoListJson.isNotNullAndExists())
            {
                var json = videoListJson.loadJsonFile<List<VideoToUpload>>();
                if (json != null)
                {
                    self._videoToUploadList = json;
                    return json;
                }
            }

            return null;
        }

        /// <summary>
        /// Awaitable form of getSlideContainerAsync. A loaded container is returned without any
        /// progress screen. Otherwise OnSuccess and OnError complete the TaskCompletionSource, so a
        /// load error surfaces as an exception from the await.
        /// </summary>
        public static async Task<SlideContainer> getSlideContainerAsyncV2(this Project self)
        {
            if (self.isSlideContainerLoaded())
            {
                return self._jwSlideContainer;
            }

            ProgressScreen.showProgress("loadSlideContainerFromFile..." + self.name, 0, progressBarEnabled:true, minShowTimeMillis:120000);
            ProgressScreen.showProgress("loadSlideContainerFromFile..." + self.name, 50, progressBarEnabled:true, minShowTimeMillis:120000);
            //execute async
            TaskCompletionSource<SlideContainer> s = new TaskCompletionSource<SlideContainer>();

            Future<SlideContainer> loadTask = new Future<SlideContainer>();
            loadTask.setTask(() => { return self.getSlideContainer(); });
            loadTask.OnSuccess((slideContainer =>
            {
                s.SetResult(slideContainer);
            }));
            loadTask.OnComplete((future =>
            {
                ProgressScreen.showProgress("loadSlideContainerFromFile..." + self.name, 100, progressBarEnabled:true, minShowTimeMillis:30000);
            }));
            loadTask.OnError((future =>
            {
                s.SetException(loadTask.error);
            }));

            loadTask.startTask(-1, true);

            return await s.Task;
        }

        /// <summary>
        /// Loads on first use, blocking the caller, and stores the result on _jwSlideContainer;
        /// later calls return the stored container.
        /// </summary>
        [Obsolete("use getSlideContainerAsync")]
        public static SlideContainer getSlideContainer(this Project self)
        {
            if (!self.isSlideContainerLoaded())
            {
                self._jwSlideContainer = loadSlideContainerFromJsonV2(self);
            }

            return self._jwSlideContainer;
        }

        /// <summary>
        /// Tries the project folder's slides.json first. When it is missing or fails to parse, the
        /// fallback search over the other slide json files runs. The result may be null when
        /// nothing loads.
        /// </summary>
        public static SlideContainer loadSlideContainerFromJsonV2(Project project)
        {
            FileX slideJsonFile = project.getProjectFolder(true).getChild("slides.json", true);
            if (slideJsonFile.isNotNullAndExists())
            {
                SlideContainer c = loadSlideJsonFile(project, slideJsonFile);
                if (c != null)
                {
                    return c;
                }
            }
            else
            {
                Log.e("Could not find normal slide json file: " + slideJsonFile.getFullPath());
            }

            return fallbackForLoadSlideContainerFromJson(project);
        }

        /// <summary>
        /// Tries each slide json found in the project folder until one parses. Each pass prefers
        /// the file named like the project's unzipped container file when the list holds it, and
        /// removes the chosen file from the list, so the loop ends. A file that fails to parse is
        /// renamed with createBrokenSlideJsonFileName, and null is returned once the list is used
        /// up.
        /// </summary>
        [Obsolete("should normally never be used, only if normal slide json can not be found")]
        private static SlideContainer fallbackForLoadSlideContainerFromJson(Project p)
        {
            List<FileX> foundSlideJsons = p.getAllSlidesJsonInProjFolder();
            while (!foundSlideJsons.isNullOrEmpty())
            {
                FileX pathToJsonFile = foundSlideJsons.First();
                if (!pathToJsonFile.getFileName().Equals(p.getSlideContainerFileUnzipped().getFileName()) &&
                    foundSlideJsons.Contains(p.getSlideContainerFileUnzipped()))
                {
                    pathToJsonFile = foundSlideJsons.Where((sJson =>
                        sJson.getFileName().Equals(p.getSlideContainerFileUnzipped().getFileName()))).First();
                }

                foundSlideJsons.Remove(pathToJsonFile);


                if (pathToJsonFile.isNotNullAndExists())
                {
                    SlideContainer c = loadSlideJsonFile(p, pathToJsonFile);
                    if (c == null)
                    {
                        pathToJsonFile.renameFile(createBrokenSlideJsonFileName(), false);
                        continue;
                    }

                    return c;
                }
                else
                {
                    Log.e("loadFromJson failed caused by pathToJsonFile " + pathToJsonFile + ", is null or doesn't exist");
                }
            }

            Log.e("loadSlideContainerFromJsonV2 failed can't find a valid slides.json in " + p);
            return null;
        }

        /// <summary>
        /// The name carries the current local time as a unix timestamp between 'slides_broken_' and
        /// '.json'.
        /// </summary>
        private static string createBrokenSlideJsonFileName()
        {
            return "slides_broken_" + DateTime.Now.toUnixTimestamp() + ".json";
        }

        /// <summary>
        /// Parses through a JObject so fixSlideContainerJObjectBeforeParsing can repair mistyped
        /// fields before conversion. Any exception from reading, fixing or converting returns null.
        /// Errors in the datamodel upgrade are only logged, and the container is still returned.
        /// </summary>
        private static SlideContainer loadSlideJsonFile(Project p, FileX pathToJsonFile)
        {
            try
            {
                SlideContainer slideContainer;

                var slideContainerJObject = pathToJsonFile.loadJsonFile<JObject>();

                fixSlideContainerJObjectBeforeParsing(slideContainerJObject);
                slideContainer = slideContainerJObject.ToObject<SlideContainer>();

                // A missing containerFileName is derived from the path. 'Lobby.tour' gives
                // 'Lobby'; a json file or any other extension takes the parent folder name, so
                // 'Project-A/slides.json' gives 'Project-A'.
                if (slideContainer.containerFileName.isNullOrEmpty())
                {
                    if ("tour".Equals(pathToJsonFile.extension))
                    {
                        slideContainer.containerFileName = pathToJsonFile.GetFileNameWithoutExtension();
                    }
                    else if ("json".Equals(pathToJsonFile.extension))
                    {
                        slideContainer.containerFileName = pathToJsonFile.parentDir.name;
                    }
                    else
                    {
                        Log.e("will set containerFileName from invalid pathToJsonFile.extension=" +
                              pathToJsonFile.extension);
                        slideContainer.containerFileName = pathToJsonFile.parentDir.name;
                    }
                }
                
                try
                {
                    // When the upgrade changed something, the status is recomputed, but a project
                    // that was Synced keeps that status. Its save and the two broadcasts are then
                    // queued with MainThread.InvokeAsync instead of running on the loading thread.
                    if (slideContainer.updateToLatestDatamodel(p))
                    {
                        HoloStatus oldStatus = p.status;
                        slideContainer.updateStatus(p);
                        if (oldStatus.Equals(HoloStatus.Synced))
                        {
                            p.status = oldStatus;
                            MainThread.InvokeAsync(() =>
                            {
                                p.saveToJson();
                                EventBus.Broadcast("Project synced", p);
                                EventBus.Broadcast("Update project status", p, p.getSubtext());
                            });
                        }
                    }

                    // Runs whether or not an upgrade happened, but is skipped if the upgrade
                    // threw.
                    ProjectStatusManager.connect(p, slideContainer);
                }
                catch (Exception e)
                {
                    Log.e(e);
                }

                // A file with a non-default name is only logged; the container it produced is
                // still returned.
                FileX slidesJsonCaseSensitive = p.getSlideContainerFileUnzipped();
                if (!pathToJsonFile.getFileName().Equals(slidesJsonCaseSensitive.getFileName()))
                {
                    Log.e("pathToJsonFile=" + pathToJsonFile + " has not default filename: " +
                          slidesJsonCaseSensitive);
                }
                
                return slideContainer;
            }
            catch (Exception e)
            {
                Log.e("failed to parse=" + pathToJsonFile, e);
            }

            return null;
        }

        /// <summary>
        /// Walks the 'value' array of the raw container. For every object element, urlToFile,
        /// fileName and fileType are set to "" when present with a non-string value, so "fileName":
        /// 42 becomes "". Absent properties and non-object elements are left alone, and a missing
        /// array returns at once.
        /// </summary>
        public static void fixSlideContainerJObjectBeforeParsing(JObject scAsJobject)
        {
            var sheets = scAsJobject.GetJEnumerable("value");

            if (sheets == null)
            {
                return;
            }

            foreach (JToken item in sheets)
            {
                if (!(item is JObject sheet))
                {
                    continue;
                }

                resetBrokenStringField(sheet.Property("urlToFile"));
                resetBrokenStringField(sheet.Property("fileName"));
                resetBrokenStringField(sheet.Property("fileType"));
            }
        }

        private static void resetBrokenStringField(JProperty possiblyBrokenurlToFileField)
        {
            // A JSON null also counts as broken here, because its token type is Null rather than
            // String.
            if (possiblyBrokenurlToFileField != null && possiblyBrokenurlToFileField.Value.Type != JTokenType.String)
            {
                possiblyBrokenurlToFileField.setValue("");
            }
        }

        /// <summary>
        /// Builds a new project whose slide list is filled with copies of the source's slides.
        /// Floorplan images and latest 360 photos are then copied into the clone's folders.
        /// </summary>
        public static void cloneProject(this Project project)
        {
            Project clonedProject = new Project();
            createNewProjectWithoutFloorplan(out clonedProject);
            // The clone's container starts with an empty slide list, so only the copied slides end
            // up in it.
            clonedProject.getSlideContainer().slides = new List<Slide>();
            
            VisitorSlideContainerWalker.visit(project.getSlideContainer(), elem =>
            {
                if (elem is Slide slide)
                {
                    slide.isFloorplanSlide();

                    // The JSON round trip produces a separate Slide object, so the later path
                    // changes touch only the clone's slides and never the source project's.
                    clonedProject.getSlideContainer().slides.Add(JToken.FromObject(slide).ToObject<Slide>());
                    return false;
                }
                return true;
            });
            // Status is recomputed once the slides are in place, and again at the end after the
            // files are copied.
            clonedProject.getSlideContainer().updateStatus(clonedProject);
            
            VisitorSlideContainerWalker.visit(clonedProject.getSlideContainer(), elem =>
            {
                if (elem is Floorplan floorplan)
                {
                    // The image keeps its file name inside the clone's floorplan folder; the
                    // slide's path is switched only when copyTo returns true.
                    FileX newFloorplanFile = floorplan.getFloorplanFolder(clonedProject.getProjectFolder(true)).createDirIfNeeded().getChild(floorplan.localPathToFloorplanImg.getFileName(), true);
                    if (floorplan.localPathToFloorplanImg.copyTo(newFloorplanFile, false))
                    {
                        floorplan.localPathToFloorplanImg = newFloorplanFile;
                    }
                }
                if (elem is MarkerV3 marker)
                {
                    // Only the latest local 360 photo of each marker is copied, into the clone's
                    // download folder for slices, and that photo record then points at the new
                    // location.
                    FileX downloadFolderForSlices = marker.getDownloadFolderForSlices(clonedProject.getProjectFolder(true)).createDirIfNeeded();
                    LocalMarkerV3Photo local360Photo = marker.getLatestLocal360Photo();
                    FileX newLocal360FileLocation = downloadFolderForSlices.getChild(local360Photo.localPhotoFile.getFileName(), true);
                    local360Photo.localPhotoFile.copyTo(newLocal360FileLocation, false);
                    local360Photo.localPhotoFile = newLocal360FileLocation;
                }
                return true;
            });

            clonedProject.getSlideContainer().updateStatus(clonedProject);
        }

        /// <summary>
        /// Older loader used for legacy folders. It deserializes straight to SlideContainer without
        /// the field repair, saves a Synced project with saveToJson on the calling thread, and
        /// sends no EventBus messages. A missing file or a parse error is logged and gives null.
        /// </summary>
        [Obsolete("useV2")]
        public static SlideContainer loadSlideContainerFromJson(Project p, FileX pathToJsonFile)
        {
            if (pathToJsonFile.isNotNullAndExists())
            {
                try
                {
                    SlideContainer slideContainer =
                        pathToJsonFile.loadJsonFile<SlideContainer>();
                    
                    if (slideContainer.containerFileName.isNullOrEmpty())
                    {
                        if ("tour".Equals(pathToJsonFile.extension))
                        {
                            slideContainer.containerFileName = pathToJsonFile.GetFileNameWithoutExtension();
                        }
                        else if ("json".Equals(pathToJsonFile.extension))
                        {
                            slideContainer.containerFileName = pathToJsonFile.parentDir.name;
                        }
                        else
                        {
                            Log.e("will set containerFileName from invalid pathToJsonFile.extension=" +
                                  pathToJsonFile.extension);
                            slideContainer.containerFileName = pathToJsonFile.parentDir.name;
                        }
                    }

                    try
                    {
                        if (slideContainer.updateToLatestDatamodel(p))
                        {
                            HoloStatus oldStatus = p.status;
                            slideContainer.updateStatus(p);
                            if (oldStatus.Equals(HoloStatus.Synced))
                            {
                                p.status = oldStatus;
                                p.saveToJson();
                            }
                        }

                        ProjectStatusManager.connect(p, slideContainer);
                    }
                    catch (Exception e)
                    {
                        Log.e(e);
                    }

                    return slideContainer;
                }
                catch (Exception e)
                {
                    Log.e(e);
                }
            }

            Log.e("loadFromJson failed caused by pathToJsonFile " + pathToJsonFile + ", is null or doesn't exist");
            return null;
        }

        /// <summary>
        /// Adds a warning icon and a localized update prompt under target; the caption is stretched
        /// with initTransformStretchMiddle.
        /// </summary>
        public static void OnWrongProjectVersion(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            Log.e("App version is older than project version");
            f.newIcon("RenraVo/SimpleUi/Icons/white/ic_warning").aEx_addChild(target);
            GameObject t = f.newTextCaption("The project version is not supported by this application!\nPlease update your application first to download it".t()).aEx_addChild(target);
            f.initTransformStretchMiddle(t);
        }
    }
}
