// Own code of the program, written from its callers (the uploader starts): lowers the
// frame rate while the app window is in the background and restores it on focus.
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcRest
{
    public class FpsWhenInBackgroundManager : MonoBehaviour
    {
        public int fpsInBackground = 5;
        private int fpsInForeground = -1;

        public static FpsWhenInBackgroundManager instance()
        {
            return Singleton.instance<FpsWhenInBackgroundManager>(true);
        }

        void OnApplicationFocus(bool hasFocus)
        {
            if (hasFocus)
            {
                Application.targetFrameRate = fpsInForeground;
            }
            else
            {
                fpsInForeground = Application.targetFrameRate;
                Application.targetFrameRate = fpsInBackground;
            }
        }
    }
}
