/*
 * Login progress screen that, once the user is logged in over Wi-Fi, finds a project ready to
 * download, closes itself and starts that project's asset download. createUi loads the prefab and
 * hides the proxy settings and switch-account panels. The proxy settings appear only if a ping to
 * the backend fails. The login flow itself is deferred to the next frame. Switching account logs
 * out and shows a fresh instance; when no project is ready the switch-account panel appears, and
 * without Wi-Fi only a toast is shown.
 */
using System.Linq;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UnityEngine;
using UnityEngine.UI;
using Component = UnityEngine.Component;
using UnityEngine.Events;
using UcRest.Util;


namespace EltaZo {
    public class AfterLifeLoginProcessUi : UiScreen {
        string jsession;

        /// <summary>
        /// Only passed on to the new instance shown after an account switch.
        /// </summary>
        bool checkLocalProjs = false;
        /// <summary>
        /// Kept as a field so the asynchronous callbacks in startLoginProcess can reach the
        /// switch-account panel.
        /// </summary>
        UiInjectionLinkMap uiMap;
        GameObject vertPanel;

        public AfterLifeLoginProcessUi(bool checkLocalProj = false) {
            this.checkLocalProjs = checkLocalProj;
        }


        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            var afterLifeLoginProgress = target.aEx_addChild(IO.loadPrefab("AL_LoginProcessUI"));
            uiMap = afterLifeLoginProgress.createUiInjectionLinkMap();

            uiMap.setupButton("button-proxy-settings", (a) => {
                // When the proxy settings screen calls back, the login flow runs again with the
                // new settings.
                ui.show(new SetupProxySettingsUI(() => { setupLoginProcess(ui, f); }));
            });
            // The proxy settings button stays hidden until the ping below fails.
            uiMap.getTargetComp<Button>("button-proxy-settings").gameObject.aEx_GetParent().aEx_SetActive(false);

            var btnSwitchAccount = uiMap.getTargetComp<GameObject>("panel-switch-acc");
            btnSwitchAccount.aEx_SetActive(false);
            uiMap.setupButton("button-switch-acc", (a) => {
                UserManager.Instance.logoutV2((b) => {
                    ui.show(new AfterLifeLoginProcessUi(checkLocalProjs));
                });
            });

            // If the ping fails within the 10 second limit, the proxy settings button's parent is
            // shown.
            PingHelper.ping("https://app.zenterio.example", (succ, pingInS) => {
                if (!succ) {
                    uiMap.getTargetComp<Button>("button-proxy-settings").gameObject.aEx_GetParent()
                        .aEx_SetActive(true);
                }
            }, 10f);

            if (UserManager.Instance.loggedInUser != null) {
                var welcomeUserText = target.aEx_addChild(f.newText("Logged in as: " + UserManager.Instance.loggedInUser.mailAddress));
                f.initTransformStretchBottom(welcomeUserText);
            }

            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => {
                if (Screen.fullScreen) {
                    Screen.fullScreen = false;
                    return false;
                }

                return true;
            };

            // Starts the login flow on the next frame, after the screen has been built.
            ui.execOnNextFrame(() => { setupLoginProcess(ui, f); });
        }

        void setupLoginProcess(SimpleUiScreen ui, SimpleUiFactory f) {
            startLoginProcess(ui, f);
        }

        void startLoginProcess(
            SimpleUiScreen ui,
            SimpleUiFactory f
        ) {
            InternetConnectionHelper.hasInternetViaWifi((inetViaWifi) => {
                if (inetViaWifi) {
                    UserManager.Instance.getLoggedInUser(ui, (user) => {
                        if (user != null) {
                            // The first callback closes this screen and downloads the assets of
                            // the first returned project; the second reveals the switch-account
                            // panel.
                            AfterLifeHelper.getTheProjectsThatIsReadyToDownload(
                                projetcs => {
                                    ui.cancelAndCloseScreen();
                                    ui.downloadProjectAssets(projetcs.First().id);
                                },
                                () => {
                                    var btnSwitchAccount = uiMap.getTargetComp<GameObject>("panel-switch-acc");
                                    btnSwitchAccount.aEx_SetActive(true);
                                });
                        }
                    });
                }
                else {
                    Toast.show("Please connect to the internet!", 5, 1.5f);
                }
            }, 1.5f);
        }
    }
}
