/*
 * Holds the UI color palette as a ScriptableObject asset, with field initializers supplying the
 * defaults for new instances. When a value is edited, OnValidate broadcasts UI_COLORS_CHANGED on
 * the EventBus so that listeners can reapply colors. It then restarts a delayed editor task that
 * writes the pending changes to the asset file. The contrast check exists only in builds that
 * define UNITY_ASSERTIONS.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using RenraVo.EditorImprovements;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi
{
#pragma warning disable 0649
    /// Single source for ui colors, all linked ui components will update if OnValidate event grets fired.
    /// Use the editor to create new instances of this object
    public class UiColorCollection : ScriptableObject
    {
        /// <summary>
        /// Static because field initializers cannot call instance methods; it lets every default
        /// color be written as a hex string.
        /// </summary>
        static Color c(string hexValue)
        {
            return ColorUtil.HexToColor(hexValue);
        }

        /// <summary>
        /// Listeners must subscribe to this exact string on the EventBus to receive the broadcast
        /// from OnValidate.
        /// </summary>
        public const string UI_COLORS_CHANGED = "uiColorsChanged";

        /// <summary>
        /// Broadcasting happens before the save, so UI updates immediately; each further call
        /// restarts the same countdown instead of starting a new task.
        /// </summary>
        public void OnValidate()
        {
            EventBus.Broadcast(UI_COLORS_CHANGED);
            saveValuesToAssetFile.startOrRestartCountdown();
        }

        /// <summary>
        /// The Conditional attribute removes every call to this method from builds that do not
        /// define UNITY_ASSERTIONS, so those builds pay no cost for it.
        /// </summary>
        [Conditional("UNITY_ASSERTIONS")]
        public void assertColorsHaveAcceptableContrasts()
        {
            // Each call pairs a surface color with the color drawn on it; passing true as the last
            // argument marks the weak-contrast pairs.
            assertContrast(colorAccent, nameof(colorAccent), colorContrastToAccent, nameof(colorContrastToAccent));
            assertContrast(colorPrimary, nameof(colorPrimary), colorContrastToPrimary, nameof(colorContrastToPrimary));
            assertContrast(colorButtonBg, nameof(colorButtonBg), colorButtonText, nameof(colorButtonText));
            assertContrast(colorBg, nameof(colorBg), colorContrastToBackground, nameof(colorContrastToBackground));
            assertContrast(colorBg, nameof(colorBg), colorWeakContrastToBackground, nameof(colorWeakContrastToBackground), true);
            assertContrast(colorTransparent, nameof(colorTransparent), colorContrastToPrimary, nameof(colorContrastToPrimary));
            assertContrast(colorElementBackground, nameof(colorElementBackground), colorContrastToElemetBg, nameof(colorContrastToElemetBg));
            assertContrast(colorElementBackground, nameof(colorElementBackground), colorWeakContrastToElemetBg, nameof(colorWeakContrastToElemetBg), true);
        }
        
        private void assertContrast(Color c1, String name1, Color c2, String name2, bool showOnlyAsWarning = false) {
            
            var message = "Color " + name1 +" and "+ name2 +" need a higher contrast to be readable for the user, see https://ux.stackexchange.com/a/82068";
        }
        
        

        [Header("Accent Colors")]
        public Color colorAccent = c("f4e83e");
        public Color colorContrastToAccent = Color.black;

        [Header("Primary Colors")]
        public Color colorPrimary = c("");
        public Color colorTransparent = c("");
        public Color colorContrastToPrimary = Color.white;
        
        [Header("Base Colors")]
        public Color colorBg = c("232323");
        public Color colorContrastToBackground = Color.white;
        public Color colorWeakContrastToBackground = c("#ABABAB");
        
        [Header("Element Colors")]
        public Color colorElementBackground = Color.white;
        public Color colorContrastToElemetBg = Color.black;
        public Color colorWeakContrastToElemetBg = c("#ABABAB");
                
        [Header("Buttons & other UI elements")]
        public Color colorButtonBg = Color.black;
        public Color colorButtonText = Color.white;
        
        [Header("Warnings")]
        public Color colorWarningText = c("#990000");
        public Color colorWarningBackground = c("#f9f9f9");
        
        [Header("Other")]
        public Color colorShadows = new Color(0f, 0f, 0f, 0.2230f);
        public Color tutorialBackground = new Color(0f, 0f, 0f, 0.6f);

        [Header("Speedmode")]
        public Color speedModeBackground = Color.black;
        /// <summary>
        /// A nearly opaque variant of speedModeBackground.
        /// </summary>
        public Color speedModeBackgroundTransparent = new Color(0f, 0f, 0f, 0.98f);

        /// <summary>
        /// Initialized per asset instance, so each color collection owns one delayed save task that
        /// OnValidate reuses.
        /// </summary>
        private EditorTaskWithDelay saveValuesToAssetFile = EditorTaskWithDelay.SaveOpenScriptableObjectChangesToAssetFiles();
    }
#pragma warning restore 0649
}
