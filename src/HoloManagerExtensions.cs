/*
 * Extension methods on Project, SlideContainer and Node that save project data as JSON files in
 * the project folder and keep an in-memory Project in step with incoming values. Project
 * descriptors, user lists and markup dictionaries are written from callbacks queued with
 * MainThread.InvokeAsync. Slide containers are saved through a delayed task under a static lock.
 * Each slide save goes through saveSlideJsonFileWithBackups, which writes a temporary file,
 * rotates timestamped backups of slides.json by count and age, and then renames the temporary file
 * into place. moveHoloFilesToCorrectFolderV2 moves files from an older sibling folder named after
 * projectFileName into the project folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using CaldaDor.DataModel;

public static class HoloManagerExtensions
{
    /// <summary>
    /// Serializes the ownership check, the backup rotation and the cleanup of slide container
    /// saves, so two saves that take this lock cannot interleave their file renames and deletes.
    /// </summary>
    static object threadLock = new object();
    /// <summary>
    /// Backup limits for saveSlideJsonFileWithBackups: when the combined size of the backup slides
    /// files is above CONSTANT_MAX_IN_MB, at most MAX_SLIDES_JSON_IN_FOLDER backups are kept;
    /// otherwise up to MAX_SLIDES_JSON_IN_FOLDER_UNDER_1GB are kept.
    /// </summary>
    static int MAX_SLIDES_JSON_IN_FOLDER = 15;
    static double MIN_TIME_BACKUP_SLIDES_JSON = 1; //Minimum minutes elapsed to create a new backup
    static int MAX_SLIDES_JSON_IN_FOLDER_UNDER_1GB = 30;
    /// <summary>
    /// Compared against decimal megabytes (bytes divided by 1,000,000). For example, 250,000,000
    /// bytes of backups is 250 MB, which selects the lower limit of 15.
    /// </summary>
    static float CONSTANT_MAX_IN_MB = 200f;

    /// <summary>
    /// True once a slide container object is attached to the project; it does not load one.
    /// </summary>
    public static bool isSlideContainerLoaded(this Project p)
    {
        return p._jwSlideContainer != null;
    }

    public static void moveHoloFilesToCorrectFolderV2(this Project proj,
        FileX correctTargetDir = null)
    {
        // Incomplete uploads are only logged, and the move goes ahead anyway.
        if (!TourManager.getSlideContainer(proj).allAssetsUploaded(true))
        {
            Log.e("starting moveHoloFilesToCorrectFolder but still not all assets uploaded");
        }

        if (correctTargetDir == null)
        {
            correctTargetDir = proj.getProjectFolder();
        }

        // The old layout is a sibling of the target, a folder under the same parent named after
        // projectFileName. If no target is given, the project's own folder is the target.
        var parentFolder = correctTargetDir.parentDir;
        var oldDir = parentFolder.getChild(proj.projectFileName, true);
        if (oldDir.isNotNullAndExists())
        {
            foreach (var oldFile in oldDir.getChildren())
            {
                // Database files are copied instead of moved. A failed copy aborts the remaining
                // moves by throwing what Log.e returns, and files already moved stay in the
                // target.
                if (oldFile.extension == "db")
                {
                    var newDbLocation = correctTargetDir.getChild(oldFile.getFileName(), false);
                    if (!oldFile.copyTo(newDbLocation))
                    {
                        throw Log.e("Could not copy db file to new location: " + newDbLocation);
                    }
                }
                else
                {
                    oldFile.moveTo(correctTargetDir.getChild(oldFile.getFileName(), false));
                }
            }

            // Only for a project with a valid id is projectFileName cleared and the project JSON
            // rewritten, and only then is the old folder deleted. A failed delete is logged and
            // not rethrown.
            if (proj != null && proj.hasValidId())
            {
                proj.projectFileName = null;
                proj.updateJson();
                try
                {
                    oldDir.aEx_delete();
                }
                catch (Exception e)
                {
                    Log.e(e);
                }
            }
        }
    }

    /// <summary>
    /// Replaces each list entry that refers to the same project as self. Entries without a
    /// projectFileName match by id, and the rest match by projectFileName. Each match is passed to
    /// Replace with self as the replacement. A null or empty list is left untouched.
    /// </summary>
    internal static void updateList(this Project self, List<Project> listProj)
    {
        if (listProj.isNullOrEmpty()) return;
        for (int i = 0; i < listProj.Count; i++)
        {
            var p = listProj[i];
            if (p.projectFileName.isNullOrEmpty())
            {
                if (listProj[i].id.Equals(self.id))
                {
                    listProj.Replace(p, self);
                }
            }
            else if (p.projectFileName.Equals(self.projectFileName))
            {
                listProj.Replace(listProj[i], self);
            }
        }
    }

    /// <summary>
    /// Copies field by field from newProjValues onto p, then uses IO.assertEqualJson to compare
    /// both serialized objects, so any field left out of this copy shows up as a mismatch.
    /// </summary>
    public static void updateProjectValues(this Project p, Project newProjValues)
    {
        p.fileUrl = newProjValues.fileUrl;
        p.tags = newProjValues.tags;
        p.thumbnailUrl = newProjValues.thumbnailUrl;
        p.totalSize = newProjValues.totalSize;
        p.view = newProjValues.view;
        p.views = newProjValues.views;
        p.name = newProjValues.name;
        p.originalCreatorId = newProjValues.originalCreatorId;
        p.modifiedAt = newProjValues.modifiedAt;
        p.lastDownloadedAt = newProjValues.lastDownloadedAt;
        p.createdAt = newProjValues.createdAt;
        p.description = newProjValues.description;
        p.creatorId = newProjValues.creatorId;
        p.accessLevel = newProjValues.accessLevel;
        p.projectType = newProjValues.projectType;
        p.currentUserRights = newProjValues.currentUserRights;
        p.featureRoles = newProjValues.featureRoles;
        p.creatorRoles = newProjValues.creatorRoles;
        p.projectZipSize = newProjValues.projectZipSize;
        p.authorities = newProjValues.authorities;
        p.categories = newProjValues.categories;
        p.paid = newProjValues.paid;
        p.lastModifiedInDB = newProjValues.lastModifiedInDB;
        p.fileUrlVersions = newProjValues.fileUrlVersions;
        p.isNew = newProjValues.isNew;

        // A drop in sqrftUse is only logged and the new value is still taken. For example, going
        // from 500 to 400 logs "SquareFeet changed from 500 to 400".
        AssertIsTrue(newProjValues.sqrftUse >= p.sqrftUse,
            "SquareFeet changed from " + p.sqrftUse + " to " + newProjValues.sqrftUse);
        p.sqrftUse = newProjValues.sqrftUse;
        p.sqftUsed = newProjValues.sqftUsed;

        p.address = newProjValues.address;
        p.archivingState = newProjValues.archivingState;

        p._projectPathV2 = newProjValues._projectPathV2;
        p.clientName = newProjValues.clientName;
        p.rootFolderId = newProjValues.rootFolderId;
        p.parentId = newProjValues.parentId;
        p.companyId = newProjValues.companyId;
        p.features = newProjValues.features;
        p.quotas = newProjValues.quotas;

        // Status stays local: p keeps its own status, and newProjValues is overwritten with it so
        // the JSON comparison below does not flag the difference. A differing incoming status is
        // logged unless it is Stopped.
        if (p.status != newProjValues.status)
        {
            if (newProjValues.status != HoloStatus.Stopped)
            {
                Log.e("The passed newProjValues.status = " + newProjValues.status +
                    " differs from the current p.status=" + p.status);
            }

            newProjValues.status = p.status;
        }

        // An empty or null incoming uuid keeps the existing one.
        if (!newProjValues.uuid.isNullOrEmpty())
        {
            p.uuid = newProjValues.uuid;
        }

        IO.assertEqualJson(p, newProjValues, "updateProjectValues did not copy everything from b into a!");
    }

    /// <summary>
    /// Logs instead of throwing, so a failed check never interrupts the copy in
    /// updateProjectValues.
    /// </summary>
    static void AssertIsTrue(bool shouldBeTrue, string error)
    {
        if (!shouldBeTrue)
        {
            Log.e(error);
        }
    }

    ///<summary>Method will make sure to save to Json and update the UI(to e.g. update the sizes)</summary>
    public static void updateJson(this Project proj)
    {
        // A project in the Merging state is neither saved nor refreshed in the UI.
        if (proj.status.Equals(HoloStatus.Merging))
        {
            Log.e("project.updateJson was called on a project that is currently merging, will NOT persist this status");
            return;
        }

        proj.saveToJson();
        // saveToJson only queues its work on the main thread, so this UI refresh can run before
        // the file is written.
        proj.setStatusMessageInUi("");
    }

    public static void SaveUserListToJson(this Project self, List<User> users, Action<bool> onSaved = null)
    {
        // The folder check and the write run in the queued callback. onSaved, if given, gets false
        // for a missing folder or a failed write and true otherwise. A write exception is rethrown
        // inside the callback after onSaved runs.
        MainThread.InvokeAsync(() =>
        {
            if (self.getProjectFolder() == null)
            {
                Log.e("Could not get project folder for " + self);
                onSaved.InvokeIfNotNull(false);
                return;
            }

            var projectUsersFile = self.GetProjectUserListJsonFile();

            try
            {
                projectUsersFile.saveToJsonFile(users);
                onSaved.InvokeIfNotNull(true);
            }
            catch (Exception e)
            {
                Log.e("UserList of" + self + " could not be saved to " + projectUsersFile);
                onSaved.InvokeIfNotNull(false);
                throw e;
            }
        });
    }

    /// <summary>
    /// Merges one markup node's payload into the project's markup dictionary file, keyed by slide
    /// id and markup id. It returns null rather than a task when the node is not a markup object or
    /// the project folder is missing. Otherwise the task completes with true after the main-thread
    /// write.
    /// </summary>
    public static System.Threading.Tasks.Task<bool> SaveMarkupDataDictToJson(this Node node, Project project,
        long slideId, bool isDeleted = false)
    {
        if (!node.isMarkupObj()) return null;


        if (project.getProjectFolder() == null)
        {
            Log.e("Could not get project folder for " + project);
            return null;
        }


        var dictJsonFile = project.GetMarkupDataDictJsonFile();

        var src = new System.Threading.Tasks.TaskCompletionSource<bool>();
        var dictMarkupKey = GetMarkupDictionaryKey(node, slideId);
        MainThread.InvokeAsync(() =>
        {
            // The file is read on the main thread right before the merge and write, so each save
            // starts from what the one before it wrote.
            Dictionary<string, NotifyPayload> dictMarkupData = null;
            if (dictJsonFile.isNotNullAndExists())
            {
                dictMarkupData = dictJsonFile.loadJsonFile<Dictionary<string, NotifyPayload>>();
            }

            // Covers both a missing file and one that loads as null or empty.
            if (dictMarkupData.isNullOrEmpty())
            {
                dictMarkupData = new Dictionary<string, NotifyPayload>();
            }

            // An existing key is updated from the node through UpdatePayload with isDeleted, so
            // the key is never removed here. A new key gets a fresh payload that carries slideId
            // as a string.
            if (dictMarkupData.ContainsKey(dictMarkupKey))
            {
                var storedNodeData = dictMarkupData.GetValue(dictMarkupKey);
                var updatedNodeData =
                    NotificationUtils.UpdatePayload(storedNodeData, node, isDeleted);
                dictMarkupData[dictMarkupKey] = updatedNodeData;
            }
            else
            {
                var nodePayload = NotificationUtils.CreatePayloadFromNode(node, slideId.ToString(), isDeleted);
                dictMarkupData.Add(dictMarkupKey, nodePayload);
            }

            dictJsonFile.saveToJsonFile(dictMarkupData);

            src.SetResult(true);
        });

        return src.Task;
    }

    /// <summary>
    /// Key format is slideId, "+", markupId; slide 42 with markup id abc gives "42+abc".
    /// </summary>
    static string GetMarkupDictionaryKey(Node node, long slideId)
    {
        var markupId = NotificationUtils.GetMarkupIdFromNode(node);


        return slideId + "+" + markupId;
    }

    ///<summary>Does not update the UI automatically</summary>
    public static void saveToJson(this Project self, Action<bool> onSaved = null)
    {
        // Checks and the write both run in the queued callback, so the file holds the project's
        // state when the callback runs, not when this method was called. Projects without a name
        // are never written.
        MainThread.InvokeAsync(() =>
        {
            if (self.name.isNullOrEmpty())
            {
                Log.e("name of project was null or emtpy, must be an very old tour! ");

                onSaved.InvokeIfNotNull(false);
                return;
            }

            if (self.getProjectFolder() == null)
            {
                Log.e("Could not get project folder for " + self);
                onSaved.InvokeIfNotNull(false);
                return;
            }

            var projectDescrJson = self.getProjectDescrJsonFile();
            try
            {
                projectDescrJson.saveToJsonFile(self);
                onSaved.InvokeIfNotNull(true);
            }
            catch (System.Exception e)
            {
                Log.e("Tour " + self + " could not be saved to " + projectDescrJson);
                onSaved.InvokeIfNotNull(false);
                throw e;
            }
        });
    }

    internal static void saveToJson(SlideContainer self, Project proj)
    {
        // The save is queued on DelayedTaskExecutor with a 500 ms delay under a key built from the
        // project's createdAt.
        DelayedTaskExecutor.instance().addDelayedTask("slideContainer.saveToJson_" + proj.createdAt, 500, () =>
        {
            var sw = new StopwatchV2("SlideCointainer saveToJson");

            if (self.slides == null)
            {
                throw Log.e("trying to save a slide container, where its slides==null, proj: " + proj);
            }

            // A missing containerFileName only warns, because the target file comes from
            // proj.getSlideContainerFileUnzipped, not from this field.
            if (self.containerFileName.isNullOrEmpty())
            {
                Debug.LogWarning("containerFileName of project " + self +
                    " was null or emtpy, must be an old or a downloaded tour! ");
            }

            FileX newContainerFile = proj.getSlideContainerFileUnzipped();

            lock (threadLock)
            {
                // Refuses to write when the container registered for the project is a different
                // object, so a container that has been replaced cannot overwrite slides.json.
                if (TourManager.getSlideContainer(proj) != self)
                {
                    throw Log.e("The linked slidecontainer object was not the one that requested the project save, proj="
                        + proj);
                }

                self.saveSlideJsonFileWithBackups(newContainerFile);
                // Cleanup of loaded slide node JSON files runs under the same lock, after the new
                // slides file is in place.
                SlideNodesLoader.afterSaveCleanupJsonFilesOfLoadedSlideNodes(proj, self);
            }

            // Listeners are notified on the main thread, outside the lock.
            MainThread.InvokeAsync(() => { EventBus.Broadcast<SlideContainer>("SlideContainer saved to json", self); });
        });
    }

    [Obsolete("Use HoloLoader.getAllSlidesJsonInProjFolderV2 instead")]
    public static List<FileX> getAllSlidesJsonInProjFolder(this CaldaDor.DataModel.Project proj)
    {
        return HoloLoader.getAllSlidesJsonInProjFolderV2(proj.getProjectFolder());
    }


    /// <summary>
    /// Returns the files directly inside projectFolder whose name contains "slides" and that have a
    /// json extension, newest first. They are sorted ascending by last-modified UTC time, then
    /// reversed.
    /// </summary>
    public static List<FileX> getAllSlidesJsonFromProjectFolder(this CaldaDor.DataModel.Project proj,
        FileX projectFolder)
    {
        var foundSlidesJson = new List<FileX>();


        projectFolder.getChildren().ForEach((FileX child) =>
        {
            if (child.isFile() && child.hasFileExtension("json") &&
                child.getFileName().Contains("slides"))
            {
                foundSlidesJson.Add(child);
            }
        });

        foundSlidesJson.Sort((a, b) => a.lastModifiedUtc.CompareTo(b.lastModifiedUtc));
        foundSlidesJson.Reverse();
        return foundSlidesJson;
    }

    /// <summary>
    /// Builds "&lt;base name&gt;_&lt;unix timestamp&gt;.json", so slides.json becomes
    /// slides_&lt;timestamp&gt;.json.
    /// </summary>
    static string addTimestampToFile(FileX tourFile)
    {
        return tourFile.GetFileNameWithoutExtension() + "_" +
            ServerDate.getLocalDateTime().toUnixTimestamp() + ".json";
    }

    public static void saveSlideJsonFileWithBackups(this SlideContainer self, FileX slidesJson)
    {
        // The new content is written to a timestamped file first, so the current slides.json stays
        // intact if serialization fails. Its "tmp_" prefix keeps it from taking the name the
        // backup of the current slides.json gets when both fall in the same millisecond.
        var tempSlidesFile = new FileX(slidesJson.parentDir, "tmp_" + addTimestampToFile(slidesJson));

        try
        {
            tempSlidesFile.saveToJsonFile(self);
        }
        catch (Exception e)
        {
            throw e;
        }

        // Backups are found with HoloLoader, and slides.json itself is filtered out below, so only
        // timestamped copies count toward the limits. The code below treats this list as newest
        // first, with the last entry taken as the oldest.
        var allSlidesJson = HoloLoader.getAllSlidesJsonInProjFolderV2(slidesJson.parentDir);

        // The original path is kept so that a fresh FileX for slides.json can be built after the
        // rename below.
        string tmpSlidesPath = slidesJson.path;

        if (!allSlidesJson.isNullOrEmpty())
        {
            allSlidesJson = allSlidesJson
                .Filter((x) => x.getFileName() != "slides.json")
                .ToList();
            long allsizeInBytes = 0;
            allSlidesJson.ForEach(x =>
            {
                if (x.sizeInBytes == 0)
                {
                    Log.e("backup slides.json has 0KB!");
                }

                allsizeInBytes += x.sizeInBytes;
            });

            // For example, 30 backups of 8,000,000 bytes give 240 MB, above 200, so the limit is
            // 15. At 5,000,000 bytes each the total is 150 MB and the limit is 30.
            var containerSizeInMB = (1f * allsizeInBytes) / (1000 * 1000);
            var maxSlidesJsonDocuments = containerSizeInMB > CONSTANT_MAX_IN_MB
                        ? MAX_SLIDES_JSON_IN_FOLDER
                        : MAX_SLIDES_JSON_IN_FOLDER_UNDER_1GB;

            // With more than three backups, the age check uses the third newest; otherwise it uses
            // the newest.
            var nextMostRecent = (allSlidesJson.Count > 3) ? allSlidesJson[2] : allSlidesJson.First();
            var diffBetweenMostRecentAndNow = DateTime.Now.ToUniversalTime().Subtract(nextMostRecent.lastModifiedUtc.ToUniversalTime());

            // Rotation runs when that backup is more than a minute old or the count is still
            // within the limit. When saves are frequent and the folder is full, or when HoloLoader
            // finds no slides files, the current slides.json is replaced without keeping a backup.
            if (diffBetweenMostRecentAndNow.TotalMinutes > MIN_TIME_BACKUP_SLIDES_JSON ||
                        allSlidesJson.Count <= maxSlidesJsonDocuments)
            {
                // Deletes backups from the end of the list until the count fits; for example, 32
                // backups with a limit of 30 lose the two oldest.
                while (allSlidesJson.Count > maxSlidesJsonDocuments)
                {
                    var oldestSlidesJson = allSlidesJson.Last();

                    //Security check to not delete the main slides.json!
                    if (oldestSlidesJson.getFileName() != "slides.json")
                    {
                        allSlidesJson.Last().aEx_delete();
                        allSlidesJson.Remove(oldestSlidesJson);
                    }
                }

                if (slidesJson.isNotNullAndExists())
                {
                    // The current slides.json becomes a timestamped backup before the new file
                    // takes its name.
                    slidesJson.renameFile(addTimestampToFile(slidesJson));
                }
            }
        }

        slidesJson = new FileX(tmpSlidesPath);

        // Anything still at the original path is deleted so the temporary file can be renamed onto
        // it.
        if (slidesJson.isNotNullAndExists())
        {
            slidesJson.aEx_delete();
        }

        // A failed rename is only logged. The new content then stays in the tmp_ file, slides.json
        // is absent, and the next check logs that as well.
        if (tempSlidesFile.renameFile(slidesJson.getFileName(), true) == null)
        {
            Log.e("The tempSlidesJsonFile could not be renamed to " + slidesJson);
        }

        if (!slidesJson.isNotNullAndExists())
        {
            Log.e("something's wrong in saveToJson slides.json doesn't exist");
        }
    }
}
