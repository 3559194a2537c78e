/*
 * Checks that the no-internet dialog hides itself when the connection returns. The test sets
 * UNITY_INTERNET_REACHABILITY to NotReachable while the dialog shows its text, then clears the
 * variable and runs frames until that text is gone.
 */
using System;
using RenraVo.SimpleUi;
using Tests.HoloViewer;
using UnityEngine;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class NoInternetDialogTests
    {
        [Fact]
        public void theDialogClosesItselfWhenTheConnectionIsBack()
        {
            EngineLoop.reset();
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", "NotReachable");
            try
            {
                SimpleUiScreen.getOrAddScreen("NoInternet").show(new NoInternetDialog("No connection"));
                EngineLoop.runFramesFor(1);
                Assert.Contains("No connection", ViewerUi.texts());

                Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
                Assert.True(EngineLoop.runUntil(() => !ViewerUi.texts().Contains("No connection"), 5));
            }
            finally
            {
                // Clears the variable even when an assertion failed, so later tests in the
                // collection start from the normal value.
                Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
            }
        }
    }
}
