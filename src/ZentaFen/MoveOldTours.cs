/*
 * Carries out a one-time migration of projects from older storage locations into the folder
 * returned by LoadProjectExtension.getHoloProjectsFolder. moveProjectsToCorrectFolder runs two
 * steps, each in its own try/catch so that an exception in the first still lets the second run.
 * The first step moves project folders without a numeric id out of Zenterio/Projects. The second
 * turns each .tour file from JobWalkTours/Tours into a project folder holding a slides.json copy.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Newtonsoft.Json;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using CaldaDor.DataModel;

namespace ZentaFen {
    public static class MoveOldTours {
        [Obsolete("only for porting old projects to the new correct location")]
        public static void moveProjectsToCorrectFolder() {
            try {
                MoveEuProjectsToZenteRioEUFolder();
            } catch (Exception e) {
                Log.e(e);
            }

            try {
                MoveToursFromJobWalkToursFolder();
            } catch (Exception e) {
                Log.e(e);
            }
        }

        /// <summary>
        /// Nothing moves when the home or Projects folder is missing, or when the new folder
        /// already holds any directory containing projectDescr.json. Returns true if at least one
        /// folder was moved.
        /// </summary>
        static bool MoveEuProjectsToZenteRioEUFolder() {
            var homeFolder =
                IO.getFolderForUserFriendlyInteraction("Zenterio", false, true);
            if (!homeFolder.isNotNullAndExists()) {
                return false;
            }

            var projectFolder = homeFolder.getChild("Projects");
            if (!projectFolder.isNotNullAndExists()) {
                return false;
            }

            var newProjFolder = LoadProjectExtension.getHoloProjectsFolder();
            if (newProjFolder.isNotNullAndExists()) {
                var projects =
                    newProjFolder.getChildren().Filter(f =>
                        f.isDirectory() && f.getChild("projectDescr.json")
                            .isNotNullAndExists());
                if (projects.Count() > 0) {
                    //user alread uses the new folder -> jobWalk.Tours folder is outdated and can be ignored
                    return false;
                }
            }

            // Only directories are considered; the OR accumulation lets every folder be attempted
            // even after an earlier one moved.
            var projDirs = projectFolder.getChildren().Filter((f) =>
                f.isDirectory());
            var movedAnyFile = false;
            foreach (var projDir in projDirs) {
                movedAnyFile |=
                    moveProjectToCorrectFolderIfItsNotUploadedToHbCom(
                        projDir);
            }

            return movedAnyFile;
        }

        /// <summary>
        /// A folder is skipped when it has no projectDescr.json, an empty id, or an id that parses
        /// as a long. For example, "4711" or "-1" stays put, while "ab12" is moved. The destination
        /// keeps the source folder's name, and a failed move is logged and returns false.
        /// </summary>
        static bool moveProjectToCorrectFolderIfItsNotUploadedToHbCom(
            FileX sourceFolder) {
            var projectDescr = sourceFolder.getChild("projectDescr.json");
            if (!projectDescr.isNotNullAndExists()) {
                return false;
            }

            var descr = projectDescr.loadJsonFile<Project>();
            if (descr.id.isNullOrEmpty()) {
                return false;
            }

            if (long.TryParse(descr.id, out var projId)) {
                //correct project id that was uploaded to the server which works -> move was already done
                return false;
            }

            //copy project from outdated folder to new one
            var newFolder = LoadProjectExtension.getHoloProjectsFolder()
                .getChild(sourceFolder.name);
            if (!sourceFolder.moveTo(newFolder)) {
                Log.e("The EU project could not be moved to the new folder " +
                      newFolder);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For each file with extension "tour", a project folder named after the file name without
        /// extension is created, and the tour is copied into it as slides.json. For example,
        /// "42.tour" ends up as "42/slides.json".
        /// </summary>
        static void MoveToursFromJobWalkToursFolder() {
            var jobWalkTours =
                new FileX(getOldSdCardFolderForPortingOutdatedTours(),
                    "Tours", false);
            if (!jobWalkTours.isNotNullAndExists()) {
                return;
            }

            foreach (var tour in jobWalkTours.getChildren()) {
                if ("tour".Equals(tour.extension)) {
                    // Each tour gets its own try, so one bad file does not stop the rest. Copying
                    // before renaming means a failed copy leaves the original untouched for the
                    // next run.
                    try {
                        var projId = tour.GetFileNameWithoutExtension();
                        if (projId.isNullOrEmpty()) {
                            continue;
                        }

                        var newProjFolder = new FileX(
                            LoadProjectExtension.getHoloProjectsFolder(),
                            projId, false).createDirIfNeeded();
                        var newProjJsonFile = new FileX(newProjFolder,
                            "slides.json", true);

                        tour.copyTo(newProjJsonFile);
                        // Appending ".moved.bak" changes the extension, so a later run no longer
                        // matches this file as a tour.
                        tour.renameFile(tour.getFileName() + ".moved.bak");
                    } catch (Exception e) {
                        Log.e(e);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the folder on sd card of the old jobWalkTours folder because
        /// on iOS it's needed to port the outdated data
        /// </summary>
        static FileX getOldSdCardFolderForPortingOutdatedTours() {
            var jobWalkTours = IO
                .getFolderForUserFriendlyInteraction("JobWalkTours", false, false);
            // The mismatch is only logged, and the folder is returned either way.
            if (SystemHelper.is_iOS() &&
                !jobWalkTours.getFullPath()
                    .StartsWith(IO.persistentDataPath)) {
                Log.e(
                    "All persistent files have to be in a subfolder of IO.persistentDataPath, otherwise on iOS this will not work");
                Log.e("   > jobWalkTours.getFullPath()=" +
                      jobWalkTours.getFullPath());
                Log.e("   > IO.persistentDataPath     =" +
                      IO.persistentDataPath);
            }

            return jobWalkTours;
        }
    }
}
