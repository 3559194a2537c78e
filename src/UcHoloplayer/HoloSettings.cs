/*
 * Stores two player display toggles, for the pause buttons and the network button, in Unity
 * PlayerPrefs as 1 or 0.
 */
using UcHoloplayer.Controller;
using UnityEngine;

namespace UcHoloplayer
{
    class HoloSettings
    {
        /// <summary>
        /// Any stored value other than 1, including a missing key that reads as 0, means false.
        /// </summary>
        public static bool getShowPauseButtons()
        {
            return PlayerPrefs.GetInt("showPauseButtons") == 1;
        }
        public static void setShowPauseButtons(bool newValue)
        {
            PlayerPrefs.SetInt("showPauseButtons", newValue ? 1 : 0);
        }

        public static bool getShowNetwork()
        {
            return PlayerPrefs.GetInt("showNetworkButton") == 1;
        }
        public static void setShowNetwork(bool newValue)
        {
            PlayerPrefs.SetInt("showNetworkButton", newValue ? 1 : 0);
        }


    }
}
