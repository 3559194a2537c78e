/*
 * Shows a prefab-based dialog with the given error text, a Wi-Fi settings button and a confirm
 * button that closes it. It also closes itself once internet access returns.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using System.Threading.Tasks;
using UcRest;

public class NoInternetDialog : UiScreen
{
    private string errText;

    public NoInternetDialog(string errorText)
    {
        this.errText = errorText;
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        var map = target.aEx_addChild(IO.loadPrefab("NoInternetDialogBox", false)).createUiInjectionLinkMap();
        map.setupText("DialogText", this.errText);

        // The Wi-Fi settings button is visible only where ShareHelper reports that opening those
        // settings is supported.
        map.setupButton("OpenWifiSettings", (a) =>
        {
            ShareHelper.openWifiSettings();
        }).gameObject.aEx_SetActive(ShareHelper.isOpenWifiSettingsSupported());

        map.setupButton("ConfirmButton", (a) =>
        {
            ui.cancelAndCloseScreen();
        });

        // This call is not awaited, so createUi returns at once while the wait for internet runs
        // in the background.
        closeWhenInternetAvailable(ui);
    }

    public async static Task closeWhenInternetAvailable(SimpleUiScreen ui)
    {
        await InternetConnectionHelper.waitForInternet(false, 2f);

        // The enabled check skips closing when the screen is no longer enabled, for example after
        // the user has already confirmed.
        if (ui.aEx_isEnabled())
        {
            ui.cancelAndCloseScreen();
        }
    }
}
