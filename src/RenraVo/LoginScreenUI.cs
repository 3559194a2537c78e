/*
 * Builds a login screen from a prefab and forwards user actions to an ILoginDelegate. createUi
 * must run before anything else, because it fills the warning objects and border color enforcers
 * that the validation helpers use. It also restores the stored email from PlayerPrefs, and the
 * encrypted password when remember-me is on, and it wires the inputs and buttons. Edits update the
 * fields, revalidate them and save them. Sign-in and forgot-password reach the delegate only after
 * validation. Social login entries other than the company SSO id are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;

/// <summary>
/// custom login handler
/// </summary>
public class SocialLoginElement {
  
	/// <summary>
	/// uiID names a button in the login prefab, and onClick receives this element when that button
	/// is pressed.
	/// </summary>
	public string uiID;
	public Action <SocialLoginElement> onClick;
	
	public SocialLoginElement(string uiID, Action<SocialLoginElement> onClick) {
		this.onClick = onClick;
		this.uiID = uiID;
	}

}

public class LoginScreenUI : UiScreen {

	private ThemeColorEnforcer.MaterialColorElem defaultBorderColor = ThemeColorEnforcer.MaterialColorElem.colorShadows;
	private ThemeColorEnforcer.MaterialColorElem redBorderColor = ThemeColorEnforcer.MaterialColorElem.colorWarningText;
	
	private GameObject uiGo;
	private UiInjectionLinkMap uiMap;
	
	private string email;
	private string password;
	private string title;

	private ThemeColorEnforcer emailColorEnforcer;
	private ThemeColorEnforcer passwordColorEnforcer;
	
	private GameObject emailWarning;
	private GameObject passwordWarning;

	public const string COMPANY_SSO_LOGIN = "companySSOLogin-button";

	private List<SocialLoginElement> socialLogins = new List<SocialLoginElement>();

	private ILoginDelegate loginDelegate;
	
	/// <summary>
	/// Only stores the delegate, the social login list and the caption. No UI exists until createUi
	/// runs.
	/// </summary>
	public LoginScreenUI(ILoginDelegate loginDelegate, List<SocialLoginElement> socialLogins, string title, bool create = true, bool guest = true) {
		this.loginDelegate = loginDelegate;
		this.socialLogins = socialLogins;
		this.title = title;
	}

	/// <summary>
	/// create the main ui
	/// </summary>
	public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
		
		// create the ui
		uiGo = target.aEx_addChild(IO.loadPrefab("LoginScreenUiV2"));
		uiMap = uiGo.createUiInjectionLinkMap();

		emailColorEnforcer = uiMap.getTargetComp<ThemeColorEnforcer>("email-border");
		passwordColorEnforcer = uiMap.getTargetComp<ThemeColorEnforcer>("password-border");

		emailWarning = uiMap.getGameObject("email-warning");
		passwordWarning = uiMap.getGameObject("password-warning");

		// Both warnings start hidden with the default border color, so a fresh screen shows no
		// errors before the user types.
		setEmailErrorHidden(true);
		setPasswordErrorHidden(true);
		
		// The network warning object is active only when the connectivity callback reports no
		// internet.
		InternetConnectionHelper.hasInternet((hasInet) => {
			uiMap.getTargetComp<GameObject>("NetworkTextWarning").aEx_SetActive(!hasInet);
		}, 1.5f);
		email = loadEmailFromPlayerPrefs();
		if (email.isNullOrEmpty()) {
			email = null;
		}
		// Each edit stores the text, revalidates it so the warning appears once the field is
		// cleared, and saves it. saveEmailToPlayerPrefs ignores null.
		uiMap.setupInputField("email-inputField", email, null, (newVal) => {
			email = newVal;
			validateEmail();
			saveEmailToPlayerPrefs(email);
		});

		password = loadPasswordFromPlayerPrefs();
		if (password.isNullOrEmpty()) {
			password = null;
		}
		// The password is written only while remember-me is on, because savePasswordToPlayerPrefs
		// checks that stored setting.
		uiMap.setupInputField("password-inputField", password, null, (newVal) => {
			password = newVal;
			validatePassword();
			savePasswordToPlayerPrefs(password);
		});

		// Turning remember-me on saves the current password at once. Turning it off only saves the
		// setting; the stored value remains, but loadPasswordFromPlayerPrefs then returns null.
		uiMap.setupToggleCheckbox("remember-me-checkbox", loadSettingIfPwShouldBeSaved(), null, (newVal) => {
			saveSettingIfPwShouldBeSaved(newVal);
			if (newVal) {
				savePasswordToPlayerPrefs(password);
			}

			return true;
		});

		uiMap.setupText("LoginScreenCaption", title);

		uiMap.setupButton("signin-button", (go) => {
			signIn();
		});
		uiMap.setupButton("forgot-button", (go) => {
			// Asks for confirmation first, and choosing "No" does nothing.
			DialogBoxOverlayV2.showWithTwoOptions("Reset Password", "Do you want to reset your password?", "Reset Password", () => {
				forgotPassword();
			}, "No", () => {
				
			});
		});
		uiMap.setupButton("create-button", (go) => {
			createAccount();
		});
		uiMap.setupButton("guest-button", (go) => {
			guest();
		});

		uiMap.setupButton("close-button", (go) => {
			ui.cancelAndCloseScreen();
		});

		// Errors from the social buttons are logged rather than thrown, so they do not escape
		// createUi after the other controls are wired.
		try {
			setupSocialLoginButtons();
		} catch (Exception e) {
			Log.e(e);
		}
	}

	private static void saveEmailToPlayerPrefs(string email) {
		if (email == null) {
			return;
		}
		
		PlayerPrefs.SetString("LoginScreenUI-stored-email", email);
	}
	
	private static string loadEmailFromPlayerPrefs() {
		return PlayerPrefs.GetString("LoginScreenUI-stored-email", null);
	}
	
	/// <summary>
	/// Returns null whenever remember-me is off, whatever is stored.
	/// </summary>
	private static string loadPasswordFromPlayerPrefs() {
		bool shouldPwBeSaved = loadSettingIfPwShouldBeSaved();
		if (!shouldPwBeSaved) {
			return null;
		}

		return PlayerPrefsV2.GetStringDecrypted("LoginScreenUI-stored-pw", null, "YOUR_ENCRYPTION_KEY");
	}

	private static void savePasswordToPlayerPrefs(string password) {
		if (password == null) {
			return;
		}

		bool shouldPwBeSaved = loadSettingIfPwShouldBeSaved();
		if (!shouldPwBeSaved) {
			return;
		}

		PlayerPrefsV2.SetStringEncrypted("LoginScreenUI-stored-pw", password, "YOUR_ENCRYPTION_KEY");
	}
	
	private static void clearPasswordFromPlayerPrefs() {
		PlayerPrefs.SetString("LoginScreenUI-stored-pw", null);
	}

	private static bool loadSettingIfPwShouldBeSaved() {
		return PlayerPrefsV2.GetBool("LoginScreenUI-pw-should-be-saved", false);
	}
	
	private static void saveSettingIfPwShouldBeSaved(bool pwShouldBeSaved) {
		PlayerPrefsV2.SetBool("LoginScreenUI-pw-should-be-saved", pwShouldBeSaved);
	}

	private void setupSocialLoginButtons() {
		// Only the company SSO entry gets a click handler. Each other listed id has its button
		// deactivated.
		socialLogins.ForEach((elem) => {
			
			if (elem.uiID == COMPANY_SSO_LOGIN) {
				uiMap.setupButton(elem.uiID, (go) => {
					elem.onClick?.Invoke(elem);
				});
				return;
			}
			
			uiMap.getTargetComp<Button>(elem.uiID).gameObject.aEx_SetActive(false);
		});
	}

	private void signIn() {
		
		// && short-circuits. When the email is invalid, validatePassword does not run, so the
		// password warning keeps its previous state.
		if (this.validateEmail() && this.validatePassword()) {
			loginDelegate.signIn(email, password);
		}
	}

	private void forgotPassword() {
		// Only the email is checked, because the password is not sent.
		if (this.validateEmail()) {
			loginDelegate.forgotPassword(email);
		}
	}

	private void createAccount() {

		// Sends email and password without validation, so either may be null.
		loginDelegate.createAccount(email, password);
	}

	private void guest() {

		loginDelegate.guest();
	}

	/// <summary>
	/// Shows the warning and red border when the email is null or empty, hides them otherwise, and
	/// returns whether an email is present.
	/// </summary>
	private bool validateEmail() {
		
		setEmailErrorHidden(!email.isNullOrEmpty());
		return !email.isNullOrEmpty();
	}
	
	private void setEmailErrorHidden(bool isHidden) {
		emailWarning.aEx_SetActive(!isHidden);
		emailColorEnforcer.selectedColor = isHidden ? defaultBorderColor : redBorderColor;
	}

	private bool validatePassword() {
		
		setPasswordErrorHidden(!password.isNullOrEmpty());

		return !password.isNullOrEmpty();
	}

	private void setPasswordErrorHidden(bool isHidden) {
		passwordWarning.aEx_SetActive(!isHidden);
		passwordColorEnforcer.selectedColor = isHidden ? defaultBorderColor : redBorderColor;
	}
}
