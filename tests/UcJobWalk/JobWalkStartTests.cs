/*
 * Provides the helpers other tests use to make a local project and to start the app offline, and
 * checks that an offline start lists the projects on the device. newLocalProject copies the
 * picture that ships with the app into the temporary cache and passes it to
 * TourManager.newProject. startOffline resets the engine loop, marks the internet unreachable,
 * creates the main camera and only then adds JobWalkStart.
 */
using System;
using System.IO;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UnityEngine;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class JobWalkStartTests
    {
        /// <summary>
        /// A project on the device, made by the program's own code from the picture that ships with it.
        /// </summary>
        internal static Project newLocalProject(string floorplanName)
        {
            var src = Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg");
            var picture = Path.Combine(Application.temporaryCachePath, "t020b-floorplan.jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(picture));
            ProjectStatusManager.getTours();
            // Overwrites the copy, so repeated runs reuse the same path without failing.
            File.Copy(src, picture, true);
            TourManager.newProject(new FileX(picture), out Project project, floorplanName);
            return project;
        }

        /// <summary>
        /// Starts the program as the Player does, offline (no request leaves the machine).
        /// </summary>
        internal static void startOffline(Action beforeStart = null)
        {
            EngineLoop.reset();
            // Set before JobWalkStart exists, so its first check already sees no connection;
            // callers set it back to null afterwards.
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", "NotReachable");
            MainThread.getInstance();
            var cam = new GameObject("Main Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            // Runs after the camera exists but before JobWalkStart is added, so anything it sets
            // up is in place when the start component runs.
            beforeStart?.Invoke();
            new GameObject("JobWalkStart").AddComponent<JobWalkStart>();
        }

        [Fact]
        public void theStartShowsTheProjectListWithTheProjectsOnTheDevice()
        {
            var project = newLocalProject("Ground floor");
            try
            {
                startOffline();
                EngineLoop.runFramesFor(0.5f);
                Assert.Contains("Projects", ViewerUi.texts());
                Assert.Contains(project.name, ViewerUi.texts());
            }
            finally
            {
                // Inside finally, so a failed assertion still restores reachability and deletes
                // the project from the device.
                Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
                EngineLoop.reset();
                ProjectStatusManager.deleteHoloFromDevice(project);
            }
        }
    }
}
