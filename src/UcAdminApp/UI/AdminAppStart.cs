/*
 * A Unity component that starts the admin app. OnEnable creates the user-facing root folder and
 * shows the main screen on the screen named "MainScreen", and Start forces windowed mode and sets
 * the login redirect. Unity calls OnEnable before Start, so the screen appears first.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.ListUi;
using UnityEngine;
using UcHoloplayer.UI;
using UI.Dates;
using RenraVo.SimpleUi.UI.Helper;
using static RenraVo.SimpleUi.UI.ListUi.CrudListFactory;
using UcHoloplayer.Util;
using UcHoloplayer.DataModel;

namespace UcAdminApp.UI
{
    public class AdminAppStart : MonoBehaviour
    {
        public static SimpleUiScreen getMainScreen()
        {
            return SimpleUiScreen.getOrAddScreen("MainScreen");
        }
        private void Start()
        {
            if (Screen.fullScreen)
            {
                Screen.fullScreen = !Screen.fullScreen;
            }
            Screen.fullScreenMode = FullScreenMode.Windowed;
            
            UserManager.InstanceV2(this).redirectUrlSchemeAfterLogin = "http://localhost:8083";
        }

        private void OnEnable()
        {

            MainThread mt = MainThread.getInstance();
            // The folder is created if missing, so tools and file browsers can rely on it
            // existing.
            FileX rootFolder = IO.getFolderForUserFriendlyInteraction("Zenterio",false,true);
            rootFolder.createDir();
            getMainScreen().show(new AdminAppMainScreen(rootFolder));
        }
    }
}
