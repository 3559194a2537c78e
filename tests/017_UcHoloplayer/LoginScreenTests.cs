using RenraVo.SimpleUi;
using Tests.HoloViewer;
using UcHoloplayer.UI;
using UnityEngine;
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
            PlayerPrefs.DeleteKey("LoginScreenUI-stored-email");
            var answered = false;
            new NativeLogin().showLoginScreen(SimpleUiScreen.getOrAddScreen("MainScreen"), "Sign in", "LoginScreenUiV2",
                (ok, user) => answered = true);
            EngineLoop.runFrame();
            Assert.Null(ViewerUi.find("EmailWarning"));

            ViewerUi.type("PasswordInput", "pw");
            ViewerUi.click("SignInButton");
            EngineLoop.runFrame();

            Assert.NotNull(ViewerUi.find("EmailWarning"));
            Assert.False(answered);
        }
    }
}
