/*
 * Exercises the sidebar's settings, help and feedback screens and the rating rule, including what
 * must survive a restart of the app. Settings live in PlayerPrefs and in static fields. Dispose
 * deletes the keys the tests write, puts the UI scale back to 1, sets the locale to en and clears
 * the loaded locale. restartOffline repeats the static part before starting, so that the start
 * behaves as in a new process. opened captures what the program writes to the console while an
 * action runs, and the tests look there for the URL of the page or mail it opens; TestScreensTests
 * uses it too.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UcHoloplayer.UI;
using UcJobWalk;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class SidebarAndSettingsTests : IDisposable
    {
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
            EngineLoop.reset();
            PlayerPrefs.DeleteKey("uploadSettingsWiFiOnlyEnabled");
            PlayerPrefs.DeleteKey("RATE_APP_KEY");
            PlayerPrefs.DeleteKey("uiScaleFactor");
            SimpleUiFactory.uiScaleFactor = 1f;
            Tex.GetI18n().SetLocale("en");
            forgetLoadedLocale();
        }

        private static void forgetLoadedLocale()
        {
            // Sets Tex's private static field i18n to null through reflection; if no such field
            // exists, GetField returns null and this line throws.
            typeof(Tex).GetField("i18n", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>What a new process has at its start: the factory's default scale, no locale loaded yet.</summary>
        private static void restartOffline()
        {
            SimpleUiFactory.uiScaleFactor = 1f;
            forgetLoadedLocale();
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);
        }

        /// <summary>
        /// What the program hands to the system (a web page or a mail) while action runs.
        /// </summary>
        internal static string opened(Action action)
        {
            var was = Console.Out;
            var seen = new StringWriter();
            // Console.Out is swapped for a StringWriter; finally restores it even if the action
            // throws, so later output is not captured.
            Console.SetOut(seen);
            try { action(); }
            finally { Console.SetOut(was); }
            return seen.ToString();
        }

        private static void openSidebarItem(string button)
        {
            ViewerUi.click("SidebarButton");
            // One frame lets the sidebar open before its button is clicked.
            EngineLoop.runFrame();
            ViewerUi.click(button);
            EngineLoop.runFramesFor(0.2f);
        }

        [Fact]
        public void switchingWifiOnlyOffInTheSettingsLetsUploadsUseTheCarrierNetwork()
        {
            // The stored preference starts as on, so the click below switches it off.
            PlayerPrefs.SetInt("uploadSettingsWiFiOnlyEnabled", 1);
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);
            openSidebarItem("BtnSettings");

            ViewerUi.click("checkbox-wifionly");
            // Clicking the checkbox alone leaves the stored value on; it is written once the
            // sidebar button is clicked, as the next assert shows.
            Assert.True(JobWalkSettings.getUploadSettingsWiFiOnlyEnabled());
            ViewerUi.click("SidebarButton");

            Assert.False(JobWalkSettings.getUploadSettingsWiFiOnlyEnabled());
        }

        /// <summary>The scale each screen's canvas is drawn at, over the screen's dpi scale (160 dpi is 1).</summary>
        private static float[] canvasScales()
        {
            // Inactive canvases are included. A canvas with no CanvasScaler, or with a scaler not
            // in ScaleWithScreenSize mode, yields 0, which fails any scale check. Example: a
            // screen 1080 pixels wide, a reference width of 720 and 160 dpi give 1080 / 720 × 160
            // / 160 = 1.5.
            return UnityEngine.Object.FindObjectsOfType<Canvas>(true).Select(c => c.GetComponent<CanvasScaler>())
                .Select(s => s?.uiScaleMode != CanvasScaler.ScaleMode.ScaleWithScreenSize ? 0f
                    : Screen.width / s.referenceResolution.x * 160f / Screen.dpi).ToArray();
        }

        // The scale set with the settings' slider is the screens' scale after the next start, and the slider shows it;
        // moving the slider rescales the screens that are open. A toast and the progress overlay take the scale as well.
        [Fact]
        public void theUiScaleSetInTheSettingsIsKeptAfterARestart()
        {
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);
            openSidebarItem("BtnSettings");
            // Setting a Unity Slider's value invokes its change callback as a drag would; the
            // value 150 corresponds to a scale of 1.5.
            ViewerUi.find("uiScale").GetComponent<Slider>().value = 150;

            restartOffline();

            // The third argument is the number of decimal places compared.
            Assert.Equal(1.5f, SimpleUiFactory.uiScaleFactor, 3);
            openSidebarItem("BtnSettings");
            Assert.Equal(150f, ViewerUi.find("uiScale").GetComponent<Slider>().value, 1);
            Toast.show("at the chosen scale");
            ProgressScreen.showProgress("uiScale", 50);
            Assert.Equal(4, canvasScales().Length); // the project list, the settings on it, a toast and the progress overlay
            Assert.All(canvasScales(), scale => Assert.Equal(1.5f, scale, 3));
            // Moving the slider while the screens are open must rescale all four canvases at once:
            // 120 gives 1.2.
            ViewerUi.find("uiScale").GetComponent<Slider>().value = 120;
            Assert.All(canvasScales(), scale => Assert.Equal(1.2f, scale, 3));
            ProgressScreen.showProgress("uiScale", 100);
        }

        // The settings offer the languages the app has locales for; the one chosen is the app's after the restart it asks for.
        [Fact]
        public void theLanguageChosenInTheSettingsIsTheAppsAfterTheRestart()
        {
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);
            openSidebarItem("BtnSettings");
            var languages = ViewerUi.find("languageChangePanel").GetComponentInChildren<Dropdown>();
            // The options are the native names of de-DE, en and ja-JP in that order, so index 0 is
            // German and index 1 English.
            Assert.Equal(new[] { "de-DE", "en", "ja-JP" }.Select(n => new CultureInfo(n).NativeName), languages.options.Select(o => o.text));
            Assert.Equal(new CultureInfo("en").NativeName, languages.options[languages.value].text);

            languages.value = 0;
            EngineLoop.runFramesFor(0.2f);
            Assert.Contains("Please restart the app to change the language", ViewerUi.texts());
            ViewerUi.clickLabel("Restart");
            // Restart must end in a quit request on the engine loop; restartOffline then starts
            // the app again.
            Assert.True(EngineLoop.runUntil(() => EngineLoop.quitRequested, 5));

            restartOffline();

            // The culture after the new start is the one chosen before it.
            Assert.Equal("de-DE", Tex.GetI18n().currentCulture.Name);
            openSidebarItem("BtnSettings");
            ViewerUi.find("languageChangePanel").GetComponentInChildren<Dropdown>().value = 1;
            EngineLoop.runFramesFor(0.2f);
            // Choosing index 1, English, now shows the restart prompt in German; after cancelling,
            // the help screen still shows German text.
            Assert.Contains("Bitte starten Sie die App neu, um die Sprache zu ändern", ViewerUi.texts());
            ViewerUi.clickLabel("Abbrechen");
            openSidebarItem("BtnHelp");
            Assert.Contains("Feedback senden", ViewerUi.texts());
        }

        [Fact]
        public void helpSendsFeedbackToSupportByMail()
        {
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);
            openSidebarItem("BtnHelp");

            var mail = opened(() => ViewerUi.click("SendFeedbackButton"));

            // The captured output must hold a mailto link to the support address and a subject
            // whose spaces are encoded as %20.
            Assert.Contains("mailto:" + global::UcHoloplayer.Constants.supportEmail, mail);
            Assert.Contains("Feedback%20via%20JobWalk%20App", mail);
        }

        [Fact]
        public void feedbackFromTheSidebarIsMailedWithTheUsersAddress()
        {
            JobWalkStartTests.startOffline(() => UserManager.InstanceV2().loggedInUser = new HoloUser { userId = "u-t020b", name = "Ann", mailAddress = "ann@site.test" });
            EngineLoop.runFramesFor(0.3f);
            openSidebarItem("BtnFeedback");

            ViewerUi.type("InputField", "Great app");
            var mail = opened(() => ViewerUi.click("SubmitButton"));

            // Both the user's mail address, with @ encoded as %40, and the typed text appear
            // percent-encoded in the mail link.
            Assert.Contains("ann%40site.test", mail);
            Assert.Contains("Great%20app", mail);
            Assert.Contains("Thank you for your feedback", ViewerUi.texts());
        }

        [Fact]
        public void feedbackWithoutTextIsNotSent()
        {
            JobWalkStartTests.startOffline(() => UserManager.InstanceV2().loggedInUser = new HoloUser { userId = "u-t020b" });
            EngineLoop.runFramesFor(0.3f);
            openSidebarItem("BtnFeedback");

            // Nothing is typed into the feedback field before Submit is clicked.
            var mail = opened(() => ViewerUi.click("SubmitButton"));

            Assert.DoesNotContain("mailto:", mail);
            Assert.Contains("Please enter feedback text", ViewerUi.texts());
        }

        // The rating prompt is due only once seven days have passed since the first use.
        [Fact]
        public void theRatingPromptIsDueOnlyAWeekAfterFirstUse()
        {
            PlayerPrefs.DeleteKey("RATE_APP_KEY"); // a first use, whatever an earlier test's start counted
            JobWalkStartTests.startOffline();
            // Starting twice from the cleared key must count two openings.
            JobWalkStartTests.startOffline();
            var model = JsonUtility.FromJson<RateAppModel>(PlayerPrefs.GetString("RATE_APP_KEY"));
            Assert.Equal(2, model.appOpenCount);

            // Seven days less one minute ago is one minute short of a week, so the prompt is not
            // due; seven days and one minute ago, it is.
            model.firstUseDate = DateTime.UtcNow.AddDays(-7).AddMinutes(1).toUnixTimestamp();
            Assert.False(new BaseRateRule().shouldShowRateApp(model));
            model.firstUseDate = DateTime.UtcNow.AddDays(-7).AddMinutes(-1).toUnixTimestamp();
            Assert.True(new BaseRateRule().shouldShowRateApp(model));
        }
    }
}
