/*
 * Finds slide JSON files in a project folder and loads the project description JSON, remembering
 * the folder when it lies inside a zip.
 */
using System.Collections.Generic;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using CaldaDor.DataModel;

public class HoloLoader {
    public static List<FileX> getAllSlidesJsonInProjFolderV2(FileX projectFolder) {
        List<FileX> foundSlidesJson = new List<FileX>();
        // Keeps only files with a json extension whose name contains slides.
        projectFolder.getChildren().ForEach(child => {
            if(child.isFile() && child.hasFileExtension("json") && child.getFileName().Contains("slides")) {
                foundSlidesJson.Add(child);
            }
        });
        // Sorted oldest first by modification time, then reversed, so the newest slides file is at
        // index zero.
        foundSlidesJson.Sort((a, b) => a.lastModifiedUtc.CompareTo(b.lastModifiedUtc));
        foundSlidesJson.Reverse();
        return foundSlidesJson;
    }

    public static Project loadProjDescFromFile(FileX projectJsonFile) {
        // A wrong file name is only logged, and loading still goes ahead.
        if(!"projectDescr.json".Equals(projectJsonFile.getFileName())) {
            Log.e("should be projectDescr.json but was projectJsonFile.getFileName()=" + projectJsonFile.getFileName(), (GameObject)null);
        }
        Project project = projectJsonFile.loadJsonFile<Project>();
        // Only a zip parent is stored on the project; otherwise _projectPathV2 keeps whatever the
        // JSON load left.
        if(projectJsonFile.parentDir is ZipFileX) {
            project._projectPathV2 = projectJsonFile.parentDir;
        }
        return project;
    }
}
