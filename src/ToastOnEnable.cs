/*
 * Test component. On enable it attaches a LifecycleListener that logs when the singletons master
 * object is disabled. It then shows TestToastUI on a SimpleUiScreen singleton named targetUiName.
 * That screen has one button that shows a long toast. It also adds a listener to its target that
 * logs the target's scene path and active flags on enable and disable.
 */
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.Events;
using RenraVo.SimpleUi.Util;

public class ToastOnEnable : MonoBehaviour
{
    public string targetUiName = "AAA";

    private void OnEnable() {
        // A new listener is added on every enable, so after n enables, n messages are logged on
        // disable.
        Singleton.getSingletonsMasterGo()
            .AddComponent<LifecycleListener>()
            .setup(taskOnEnable: null, taskOnDisable: () => {
                Log.e("singletonsContainer was DISABLED!");
            });

        showToastUi();
    }
    public void showToastUi() {
        // Reuses the named singleton object and its screen if they already exist.
        Singleton.aEx_GetOrAddGOSingleton(targetUiName)
            .aEx_GetOrAddComponent<SimpleUiScreen>()
            .show(new TestToastUI());
    }
    public void OnDisable() {
        Log.e("Toast OnDisable");
    }

    class TestToastUI : UiScreen {
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            f.newDefaultVerticalContainer(target).aEx_addChild(
                f.newButton("start toast!", go => {
                    Toast.show("blub blub smldkgfmfkmv smdlkmsklm sdmsd opsdkfspdf, sdfsp,ps,f sodfkdspkfoskpfok oskfopskdfpka afdkapdfkafpa akdfafpa,fapfd,pa", 16, 1.5f);
                })
            );

            // Logs both activeSelf and activeInHierarchy, since they differ when only a parent is
            // inactive.
            target.AddComponent<LifecycleListener>()
                .setup(taskOnEnable: () => {
                    Log.e("OnEnable " + target.aEx_getPathInScene() + ", target.activeSelf=" + target.activeSelf + ", target.activeInHierarchy=" + target.activeInHierarchy);
                }, taskOnDisable: () => {
                    Log.e("OnDisable " + target.aEx_getPathInScene() + ", target.activeSelf=" + target.activeSelf + ", target.activeInHierarchy=" + target.activeInHierarchy);
                });
        }
    }
}
