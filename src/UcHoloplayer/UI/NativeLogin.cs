/*
 * Keeps the screen, the login callback and the shown LoginScreenUI in fields set by
 * showLoginScreen, so that call must come before any other method here is used. Email sign-in
 * closes the screen only on success but always reports the result. The browser flow closes the
 * screen and reports true with the user. guest only closes the screen, without calling onLoggedIn.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.UI
{
    /// <summary>
    /// The in-app login: shows LoginScreenUI and signs in with email and password against the
    /// backend; the single-sign-on buttons log in through the browser.
    /// </summary>
    public class NativeLogin : ILoginDelegate
    {
        private SimpleUiScreen ui;
        private LoginScreenUI loginScreen;
        private Action<bool, HoloUser> onLoggedIn;

        public LoginScreenUI showLoginScreen(SimpleUiScreen ui, string title, string prefabName, Action<bool, HoloUser> onLoggedIn)
        {
            this.ui = ui;
            this.onLoggedIn = onLoggedIn;
            // All four buttons run the same browser login, and the clicked element is not read.
            var socialLogins = new List<SocialLoginElement>
            {
                new SocialLoginElement(LoginScreenUI.COMPANY_SSO_LOGIN, loginViaBrowser),
                new SocialLoginElement(LoginScreenUI.AUTODESK_LOGIN, loginViaBrowser),
                new SocialLoginElement(LoginScreenUI.FARO_LOGIN, loginViaBrowser),
                new SocialLoginElement(LoginScreenUI.APPLE_LOGIN, loginViaBrowser)
            };
            loginScreen = new LoginScreenUI(this, socialLogins, title, prefabName);
            ui.show(loginScreen);
            return loginScreen;
        }

        public async Task signIn(string email, string password)
        {
            var result = await HoloRestHelper.loginWithEmailPwV2(email, password);
            // Key carries success and Value the user; on failure the screen stays open for another
            // try.
            if (result.Key)
            {
                ui.cancelAndCloseScreenV2(loginScreen);
            }
            // Called on failure too, with false.
            onLoggedIn(result.Key, result.Value);
        }

        public void forgotPassword(string email)
        {
            HoloRestHelper.resetPassword(email, success =>
            {
                if (!success)
                {
                    // The outcome goes no further than this log line, and a success is not
                    // reported.
                    Log.e("Password reset request failed for " + email);
                }
            });
        }

        public async Task createAccount(string email, string password)
        {
            // The entered email and password are not used; the browser login is started instead.
            await loginViaBrowser(null);
        }

        public void guest()
        {
            ui.cancelAndCloseScreenV2(loginScreen);
        }

        private async Task loginViaBrowser(SocialLoginElement clicked)
        {
            var loginPageUrl = UserManager.getLoginPageUrl(UserManager.Instance.redirectUrlSchemeAfterLogin);
            await UserManager.Instance.triggerDefaultLoginProcedureViaBrowser(loginPageUrl, user =>
            {
                ui.cancelAndCloseScreenV2(loginScreen);
                onLoggedIn(true, user);
            });
        }
    }
}
