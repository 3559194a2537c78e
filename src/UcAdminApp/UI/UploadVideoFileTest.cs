/*
 * Unity component that switches the app to windowed mode and sets the post-login redirect, then
 * opens the upload test screen each time it is enabled.
 */
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcAdminApp.UI
{
	public class UploadVideoFileTest : MonoBehaviour
	{
		public  static SimpleUiScreen getMainScreen()
		{
			return SimpleUiScreen.getOrAddScreen("MainScreen");
		}
		void Start()
		{
			if(Screen.fullScreen)
				Screen.fullScreen = !Screen.fullScreen;
			Screen.fullScreenMode = FullScreenMode.Windowed;
			UserManager.InstanceV2(this).redirectUrlSchemeAfterLogin = "http://localhost:8083";
		}

		void OnEnable()
		{
			MainThread.getInstance();
			// The folder is created before the screen receives it, so file browsing starts in an
			// existing directory.
			var root = IO.getFolderForUserFriendlyInteraction ("Zenterio", false, true);
			root.createDir ();
			getMainScreen().show(new UploadVideoFileTestUI(root));
		}
	}
}
