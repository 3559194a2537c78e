/*
 * Builds a login screen from a prefab. It wires email and password input fields, a remember-me
 * toggle, sign-in, forgot-password and close buttons, and social login buttons supplied by the
 * caller. Each non-null email entered is stored in PlayerPrefs, while the password is stored
 * encrypted only while the remember-me setting is on. Sign-in and password reset go to an
 * ILoginDelegate after a non-empty check that also switches the red borders and warning objects.
 * createUi must run before any validation, because it resolves the warning objects and color
 * enforcers those checks use.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcGoogleAnalytics;
using UcHoloplayer.Util;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pairs a button ID in the prefab with the async handler run when that button is clicked; the
/// handler receives its own element.
/// </summary>
public class SocialLoginElement
{
    public string uiID;
    public Func<SocialLoginElement, Task> onClick;

    public SocialLoginElement(string uiID, Func<SocialLoginElement, Task> onClick)
    {
        this.onClick = onClick;
        this.uiID = uiID;
    }
}

/// <summary>
/// This is a Login Screen UI that can be used to login with the given email and password.
/// </summary>
public class LoginScreenUI : UiScreen
{
    private UiInjectionLinkMap uiMap;
    private string email;
    private string password;

    private string titleInLoginScreen;

    private ThemeColorEnforcer.MaterialColorElem defaultBorderColor = ThemeColorEnforcer.MaterialColorElem.Chart09;
    private ThemeColorEnforcer.MaterialColorElem redBorderColor = ThemeColorEnforcer.MaterialColorElem.Chart06;
    private ThemeColorEnforcer emailColorEnforcer;
    private ThemeColorEnforcer passwordColorEnforcer;
    private GameObject emailWarning;
    private GameObject passwordWarning;
    private ILoginDelegate loginDelegate;
    private List<SocialLoginElement> socialLogins = new List<SocialLoginElement>();
    /// <summary>
    /// Button IDs in the prefab that setupSocialLoginButtons compares against the socialLogins
    /// entries.
    /// </summary>
    public const string COMPANY_SSO_LOGIN = "companySSOLogin-button";
    public const string AUTODESK_LOGIN = "autodeskLogin-button";
    public const string APPLE_LOGIN = "appleLogin-button";
    public const string FARO_LOGIN = "faroLogin-button";

    public string prefabName;

    public LoginScreenUI(ILoginDelegate loginDelegate, List<SocialLoginElement> socialLogins, string title,
        string prefabName)
    {
        this.loginDelegate = loginDelegate;
        // Replaces the field's empty default list; the entries are read when createUi builds the
        // social buttons.
        this.socialLogins = socialLogins;
        this.titleInLoginScreen = title;
        this.prefabName = prefabName;
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        var go = target.aEx_addChild(IO.loadPrefab(prefabName));
        uiMap = go.createUiInjectionLinkMap();
        emailColorEnforcer = uiMap.getTargetComp<ThemeColorEnforcer>("email-border");
        passwordColorEnforcer = uiMap.getTargetComp<ThemeColorEnforcer>("password-border");
        emailWarning = uiMap.getGameObject("email-warning");
        passwordWarning = uiMap.getGameObject("password-warning");
        // Warnings start hidden with default borders; validation only runs on field edits and
        // button clicks.
        this.setEmailErrorHidden(true);
        this.setPasswordErrorHidden(true);

        email = loadEmailFromPlayerPrefs();
        // An empty stored email becomes null before it seeds the input field; the password below
        // is handled the same way.
        if (email.isNullOrEmpty())
            email = null;
        // Each edit updates the field, validates it so the warning shows or hides at once, and
        // stores the new value.
        uiMap.setupInputField("email-inputField", email, onSaveCallback: null, newEmail =>
        {
            email = newEmail;
            validateEmail();
            saveEmailToPlayerPrefs(email);
        });

        password = loadPasswordFromPlayerPrefs();
        if (password.isNullOrEmpty())
            password = null;
        uiMap.setupInputField("password-inputField", password, onSaveCallback: null, newPassword =>
        {
            password = newPassword;
            validatePassword();
            savePasswordToPlayerPrefs(password);
        });

        // Turning remember-me on stores the current password right away. Turning it off only
        // changes the setting and leaves a previously stored password in PlayerPrefs.
        uiMap.setupToggleCheckbox("remember-me-checkbox", loadSettingIfPwShouldBeSaved(), onSaveCallback: null,
            newState =>
            {
                saveSettingIfPwShouldBeSaved(newState);

                if (newState)
                {
                    savePasswordToPlayerPrefs(password);
                }

                return true;
            });


        uiMap.setupText("LoginScreenCaption", titleInLoginScreen);

        // Sign-in runs without being awaited by the click handler; its task errors are logged.
        uiMap.setupButton("signin-button", (clickedObj) => signIn().LogTaskErrors());
        uiMap.setupButton("forgot-button", (clickedObj) =>
        {
            DialogBoxOverlayV2.showWithTwoOptions(Tex.t("Reset Password"), Tex.t("Do you want to reset your password?"),
                Tex.t("Reset Password"),
                () => { forgotPassword(); }, Tex.t("No"), () => { }, null);
        });
        //Hide Create button
        uiMap.setupButton("create-button", (clickedObj) => { });
        var createButton = uiMap.getTargetComp<Button>("create-button");
        createButton.gameObject.aEx_SetActive(false);

        uiMap.setupButton("close-button", (clickedObj) => ui.cancelAndCloseScreen());
        try
        {
            // A failure while setting up social buttons is logged, and the parts of the screen
            // already built stay in place.
            setupSocialLoginButtons();
        }
        catch (Exception e)
        {
            Log.e(e);
        }

        showNoInternetWarning().LogTaskErrors();
    }

    private async Task showNoInternetWarning()
    {
        // Passes 1.5 to hasInternetV2 and shows NetworkTextWarning only when the check reports no
        // connection.
        var hasInternet = await InternetConnectionHelper.hasInternetV2(1.5f);
        var warningTxt = uiMap.getTargetComp<GameObject>("NetworkTextWarning");
        warningTxt.aEx_SetActive(!hasInternet);
    }

    static void saveEmailToPlayerPrefs(string email)
    {
        if (email == null)
            return;
        PlayerPrefs.SetString("LoginScreenUI-stored-email", email);
    }

    static string loadEmailFromPlayerPrefs()
    {
        return PlayerPrefs.GetString("LoginScreenUI-stored-email", null);
    }

    /// <summary>
    /// Returns the stored password only while remember-me is on, and null otherwise, even if a
    /// password was stored earlier.
    /// </summary>
    static string loadPasswordFromPlayerPrefs()
    {
        if (loadSettingIfPwShouldBeSaved())
            return PlayerPrefsV2.GetStringDecrypted("LoginScreenUI-stored-pw", null, securityKey: angularSecKey);
        else
            return null;
    }

    private static string angularSecKey = "<SECURITY_KEY>";

    static void savePasswordToPlayerPrefs(string password)
    {
        // A null password or a remember-me setting that is off skips the write.
        if (password == null)
            return;
        if (loadSettingIfPwShouldBeSaved())
            PlayerPrefsV2.SetStringEncrypted("LoginScreenUI-stored-pw", password, securityKey: angularSecKey);
    }

    static bool loadSettingIfPwShouldBeSaved()
    {
        return PlayerPrefsV2.GetBool("LoginScreenUI-pw-should-be-saved");
    }

    static void saveSettingIfPwShouldBeSaved(bool pwShouldBeSaved)
    {
        PlayerPrefsV2.SetBool("LoginScreenUI-pw-should-be-saved", pwShouldBeSaved);
    }

    void setupSocialLoginButtons()
    {
        socialLogins.ForEach((elem) =>
        {
            // COMPANY_SSO_LOGIN, AUTODESK_LOGIN and FARO_LOGIN get a click handler, and any other
            // ID has its button deactivated. Every element then has its handler set again below,
            // and the APPLE_LOGIN button is reactivated only on iOS or in the Unity editor.
            if (elem.uiID == COMPANY_SSO_LOGIN || elem.uiID == AUTODESK_LOGIN || elem.uiID == FARO_LOGIN)
            {
                uiMap.setupButton(elem.uiID, (clickedObj) => { elem.onClick(elem).LogTaskErrors(); });
            }
            else
            {
                var buttonSocial = uiMap.getTargetComp<Button>(elem.uiID);
                buttonSocial.gameObject.aEx_SetActive(false);
            }


            var btn = uiMap.setupButton(elem.uiID, (clickedObj) => { elem.onClick(elem).LogTaskErrors(); });
            //Hide Apple login if not Apple Software
            if (elem.uiID == APPLE_LOGIN)
            {
                btn.gameObject.aEx_SetActive(SystemHelper.isIos() || SystemHelper.isRunningInUnityEditor());
            }
        });
    }

    private async Task signIn()
    {
        // Because && short-circuits, an empty email skips validatePassword and leaves the password
        // warning as it was. Invalid input never reaches the delegate and sends a failed login
        // analytics event instead.
        if (validateEmail() && validatePassword())
        {
            await loginDelegate.signIn(email, password);
        }
        else
        {
            AnalyticsHelper.TrackEventV2("user", "login", AnalyticsEventsHelper.getEventProperties("success", false));
        }
    }

    private void forgotPassword()
    {
        // Only the email is checked before the delegate is asked to reset the password.
        if (validateEmail())
        {
            loginDelegate.forgotPassword(email);
        }
    }

    private async Task createAccount()
    {
        await loginDelegate.createAccount(email, password);
    }

    /// <summary>
    /// Non-empty is the only rule, so "a" passes. The warning is hidden exactly when the value is
    /// valid, and validatePassword follows the same rule.
    /// </summary>
    private bool validateEmail()
    {
        setEmailErrorHidden(!email.isNullOrEmpty());
        return !email.isNullOrEmpty();
    }

    private void setEmailErrorHidden(bool isHidden)
    {
        emailWarning.aEx_SetActive(!isHidden);
        emailColorEnforcer.selectedColor = isHidden ? defaultBorderColor : redBorderColor;
    }

    private bool validatePassword()
    {
        setPasswordErrorHidden(!password.isNullOrEmpty());
        return !password.isNullOrEmpty();
    }

    private void setPasswordErrorHidden(bool isHidden)
    {
        passwordWarning.aEx_SetActive(!isHidden);
        passwordColorEnforcer.selectedColor = isHidden ? defaultBorderColor : redBorderColor;
    }
}
