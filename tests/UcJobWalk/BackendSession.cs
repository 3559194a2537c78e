using System;
using System.IO;
using System.Linq;
using CaldaDor.DataModel;
using Server;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UcHoloplayer.UI;
using UnityEngine;
using ZentaFen;

namespace Tests.UcJobWalk
{
    /// <summary>
    /// The backend stand-in (stubs/Server) started in this process on a free port, with one free account;
    /// the engine's name resolution (UNITY_HOSTS) points the program's backend hosts at it.
    /// </summary>
    sealed class BackendSession : IDisposable
    {
        public const string email = "walker@site.example", password = "pw-walker";
        public readonly Backend server;
        public readonly Server.User user;
        readonly string data = Path.Combine(Path.GetTempPath(), "backend-" + Guid.NewGuid().ToString("N"));

        public BackendSession()
        {
            forgetLocalProjects();
            forgetProgressMessages();
            server = new Backend(0, data);
            user = server.addUser(email, password);
            Environment.SetEnvironmentVariable("UNITY_HOSTS", $"*.capture-cloud.example={server.baseUrl},*.capture-global.example={server.baseUrl}");
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
        }

        public ProjectRec project(string name) => server.state.projects.Values.Single(p => p.p.Value<string>("name") == name);

        /// <summary>Starts the program as the Player does, online.</summary>
        public void startApp(Action beforeStart = null)
        {
            EngineLoop.reset();
            MainThread.getInstance();
            var cam = new GameObject("Main Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            beforeStart?.Invoke();
            new GameObject("JobWalkStart").AddComponent<JobWalkStart>();
            EngineLoop.runFramesFor(0.3f);
        }

        /// <summary>Logs in on the program's login screen, opened from the project list.</summary>
        public bool logInOnScreen(string pw = password, float wait = 10)
        {
            if (!EngineLoop.runUntil(() => ViewerUi.find("LoginButton") != null || ViewerUi.find("PasswordInput") != null, 10)) return false;
            if (ViewerUi.find("PasswordInput") == null) ViewerUi.click("LoginButton");
            EngineLoop.runUntil(() => ViewerUi.find("PasswordInput") != null, 5);
            ViewerUi.type("EmailInput", email);
            ViewerUi.type("PasswordInput", pw);
            ViewerUi.click("SignInButton");
            return EngineLoop.runUntil(() => UserManager.InstanceV2().loggedInUser?.userId == user.userId, wait);
        }

        /// <summary>
        /// The device's projects taken off it: the app syncs every local project with the backend when it starts online,
        /// so those an earlier test left would reach this server. One whose slides a test's scene already destroyed is
        /// still removed from the list.
        /// </summary>
        static void forgetLocalProjects()
        {
            foreach (var p in ProjectStatusManager.getTours().Select(t => t.first).ToList())
            {
                try { ProjectStatusManager.deleteHoloFromDevice(p); }
                catch (Exception) { ProjectStatusManager.getTours().RemoveAll(t => t.first == p); }
            }
        }

        /// <summary>A fresh start has no progress message: one an earlier test's work left open (its overlay blocks taps) stays out of the next test.</summary>
        internal static void forgetProgressMessages() =>
            ((System.Collections.IDictionary)typeof(ProgressScreen).GetField("tasks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();

        public void Dispose()
        {
            forgetLocalProjects();
            UserManager.InstanceV2().loggedInUser = null;
            EngineLoop.reset();
            var stored = Path.Combine(Application.persistentDataPath, "user");
            if (Directory.Exists(stored)) Directory.Delete(stored, true);
            UnityEngine.Networking.UnityWebRequest.ClearCookieCache();
            HTTP.CookieJar.Instance.ClearCookies();
            Environment.SetEnvironmentVariable("UNITY_HOSTS", null);
            // The next test's backend gives its projects the same ids: the device folders of this one's go, so a
            // later project is not saved into a folder holding another project's slides.
            foreach (var id in server.state.projects.Keys)
            {
                LoadProjectExtension.getHoloProjectsFolder().getChild(id, false).delete();
                IO.getFolderForUserFriendlyInteraction("Zenterio", false, true).getChild(id, false).delete();
            }
            server.Dispose();
            try { Directory.Delete(data, true); } catch (IOException) { }
        }
    }
}
