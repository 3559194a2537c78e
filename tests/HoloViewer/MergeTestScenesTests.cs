using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests.HoloViewer
{
    /// <summary>
    /// The merge test scenes run on the small sample projects in UcMergeTests, copied to where the
    /// scenes look for them.
    /// </summary>
    [Collection("UnityEngine scene")]
    public class MergeTestScenesTests
    {
        static List<string> runScene<T>(string doneLine = null) where T : MonoBehaviour => runScene(typeof(T), doneLine);

        static List<string> runScene(Type scene, string doneLine = null)
        {
            EngineLoop.reset();
            ViewerUi.copyTestData("UcMergeTests", Path.Combine(Application.persistentDataPath, "Assets/Editor/UcMergeTests"));
            var log = new List<string>();
            Application.LogCallback onLog = (text, stack, type) => { lock (log) log.Add(text); };
            Application.logMessageReceivedThreaded += onLog;
            try
            {
                new GameObject(scene.Name).AddComponent(scene);
                EngineLoop.runFrame();
                if (doneLine != null)
                    Assert.True(EngineLoop.runUntil(() => { lock (log) return log.Exists(l => l.Contains(doneLine)); }, 10), string.Join("\n", log));
                return log;
            }
            finally
            {
                Application.logMessageReceivedThreaded -= onLog;
            }
        }

        [Fact]
        public void ARMOB_5031_resolvesTheConflictsAndRunsAllFourCases()
        {
            var log = runScene<ARMOB_5031>("##### Done. ARMOB_5031-base-1");
            Assert.Contains(log, l => l.Contains("##### Done. ARMOB_5031_1_useLocal"));
            Assert.Contains(log, l => l.Contains("##### Done. ARMOB_5031_1_useOnline"));
            Assert.Contains(log, l => l.Contains("##### Done. ARMOB_5031_2"));
        }
    
        // The other five scenes merge their sample's base, local and online versions to the end,
        // each as its case sets up (kept or deleted slides, conflicts resolved either way).
        [Fact]
        public void theOtherMergeScenesMergeTheirSamplesWithoutAThrow()
        {
            foreach (var scene in new[] { typeof(ARMOB_5620), typeof(ARMOB_5687), typeof(ARMOB_5761), typeof(ARWEB_13516), typeof(ARWEB_13518) })
            {
                var log = runScene(scene);
                Assert.DoesNotContain(log, l => l.Contains("Exception"));
            }
        }
    }
}
