/*
 * Reacts to key releases on each frame, for a component placed on the same object as a
 * SceneController, which OnEnable caches. Releasing the left or right arrow only logs an error
 * message. Releasing Home quits the application, but only when VRHelper.IsHmd() returns true.
 */
using UnityEngine;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;

namespace UcHoloplayer.Controller
{
    internal class KeyboardInputControl : MonoBehaviour
    {
        private SceneController zenterio;

        public void OnEnable()
        {
            zenterio = GetComponent<SceneController>();
        }

        public void Update()
        {
            if (Input.GetKeyUp(KeyCode.LeftArrow))
            {
                Log.e("FIXME");
            }

            if (Input.GetKeyUp(KeyCode.RightArrow))
            {
                Log.e("FIXME");
            }

            if (Input.GetKeyUp(KeyCode.Home))
            {
                if (RenraVo.SimpleUi.Util.VRHelper.IsHmd())
                {
                    Application.Quit();
                }
            }
        }
    }
}
