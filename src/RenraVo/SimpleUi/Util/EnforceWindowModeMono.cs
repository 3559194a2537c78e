/*
 * One frame after being enabled, applies the configured fullscreen mode and fullscreen flag,
 * writing each Screen property only when it differs; instance() gets or adds the IoC singleton.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
	public class EnforceWindowModeMono : MonoBehaviour
	{
		public FullScreenMode targetMode = FullScreenMode.Windowed;

		public bool fullScreen = false;

		public static EnforceWindowModeMono instance()
		{
			return IoC.getOrAddSingleton<EnforceWindowModeMono>();
		}

		private void OnEnable()
		{
			this.execOnNextFrame(() => {
				if (Screen.fullScreenMode != targetMode)
				{
					Screen.fullScreenMode = targetMode;
				}

				if (Screen.fullScreen != fullScreen)
				{
					Screen.fullScreen = fullScreen;
				}
			});
		}
	}
}
