/*
 * Shows the native login screen on a reset scene, with the relevant stored player preferences
 * cleared first. One test checks that signing in without an email shows the email warning and
 * never calls back. The other checks that with remember-me on, the password is stored in a form
 * that does not contain the plain text, and that it is filled in again when the screen is shown
 * next.
 */
using RenraVo.SimpleUi;
using Tests.HoloViewer;
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class LoginScreenTests
    {
        [Fact]
        public void signingInWithoutEmailShowsTheEmailWarningAndSendsNothing()
        {
            EngineLoop.reset();
            // With no stored email, the email field starts empty.
            PlayerPrefs.DeleteKey("LoginScreenUI-stored-email");
            var answered = false;
            new NativeLogin().showLoginScreen(SimpleUiScreen.getOrAddScreen("MainScreen"), "Sign in", "LoginScreenUiV2",
                (ok, user) => answered = true);
            EngineLoop.runFrame();
            // The warning does not exist until a sign-in is attempted.
            Assert.Null(ViewerUi.find("EmailWarning"));

            ViewerUi.type("PasswordInput", "pw");
            ViewerUi.click("SignInButton");
            EngineLoop.runFrame();

            Assert.NotNull(ViewerUi.find("EmailWarning"));
            // Sign-in stops at the check, so the answer callback is never called.
            Assert.False(answered);
        }
    
        [Fact]
        public void withRememberMeThePasswordIsStoredEncryptedAndFilledInNextTime()
        {
            EngineLoop.reset();
            // Clears both the stored password and its save flag, so nothing from an earlier run is
            // filled in.
            PlayerPrefs.DeleteKey("LoginScreenUI-stored-pw");
            PlayerPrefs.DeleteKey("LoginScreenUI-pw-should-be-saved");
            var ui = SimpleUiScreen.getOrAddScreen("MainScreen");
            new NativeLogin().showLoginScreen(ui, "Sign in", "LoginScreenUiV2", (ok, user) => { });
            EngineLoop.runFrame();
            ViewerUi.find("RememberMe").GetComponent<Toggle>().isOn = true;
            ViewerUi.type("PasswordInput", "secret-pw");
            // Typing alone stores the password, but the stored string must not contain the plain
            // text.
            Assert.DoesNotContain("secret-pw", PlayerPrefs.GetString("LoginScreenUI-stored-pw", ""));

            // A fresh scene and a new screen, so the field can only be filled from the saved
            // preferences.
            EngineLoop.reset();
            new NativeLogin().showLoginScreen(SimpleUiScreen.getOrAddScreen("MainScreen"), "Sign in", "LoginScreenUiV2", (ok, user) => { });
            EngineLoop.runFrame();
            Assert.Equal("secret-pw", ViewerUi.find("PasswordInput").GetComponent<InputField>().text);
        }
    }
}
