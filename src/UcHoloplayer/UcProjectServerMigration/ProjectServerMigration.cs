/*
 * When enabled, ensures the MainThread instance exists, then shows a StartProjectServerMigration
 * view for rootFolder on the SimpleUiScreen of the singleton object requested as MainScreen.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace UcHoloplayer.UcProjectServerMigration {
    [RequireComponent(typeof(SimpleUiScreen))]
    public class ProjectServerMigration : MonoBehaviour {
        /// <summary>
        /// Read only in OnEnable, so a change takes effect at the next enable.
        /// </summary>
        public string rootFolder = "C:/";

        #region MonoBehaviour
        private void OnEnable()
        {
            MainThread.getInstance();
            getMainScreen().show(new StartProjectServerMigration(rootFolder), false);
        }
        public static SimpleUiScreen getMainScreen()
        {
            return Singleton.aEx_GetOrAddGOSingleton("MainScreen").aEx_GetOrAddComponent<SimpleUiScreen>();
        }
        #endregion
    }
}
