/*
 * When enabled, shows a WifiClientConnectionTest screen on the SimpleUiScreen component that
 * getMainScreen obtains from the Singleton helper's object named MainScreen.
 */
using UnityEngine;
using UnityEngine.UI;

using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;


namespace Assets.Scripts.UcJobWalk.OscApi
{
    public class WifiClientModeTest : MonoBehaviour
    {
        private void OnEnable()
        {
            getMainScreen().show(new WifiClientConnectionTest());
        }

        public static SimpleUiScreen getMainScreen()
        {
            return Singleton.aEx_GetOrAddGOSingleton("MainScreen").aEx_GetOrAddComponent<SimpleUiScreen>();
        }
    }
}
