/*
 * Shows a two-step TimeTravel help overlay. show opens the first screen and hands it a callback
 * that opens the second when CONTINUE is tapped. Each screen stacks the accent-tinted TimeTravel
 * icon, a spacer, its caption texts, another spacer and one button, and the second screen's OK
 * clears the UI history.
 */
using System;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;

namespace ZentaFen.Controller
{
    public class TimeTravelInfoScreenHelpIcon
    {
        /// <summary>
        /// Captions for the first screen, added in this order.
        /// </summary>
        private const string textTT_1_1 = "Simply add 360° photos of the same location on different days to your existing project.";
        private const string textTT_1_2 = "This way people viewing your project can move from location to location and from time to time.";
        
        /// <summary>
        /// Captions for the second screen, added in this order.
        /// </summary>
        private const string textTT_2_1 = "To create a new TimeTravel tap the TimeTravel button and setup your 360° camera.";
        private const string textTT_2_2 = "Then select the location on the sheet where you want to take the new 360° photo.";
        private const string textTT_2_3 = "After the project has been uploaded you will be able to navigate between the different dates while viewing your project.";

        internal static void show()
        {
            // Screen 2 is opened only through this callback, so it appears only after CONTINUE on
            // screen 1.
            showScreen1(() =>
            {
                showScreen2();
            });
        }


        static void showScreen1(Action onClosed)
        {
            TransparentOverlay.showOverlay((ui, f, target) =>
            {
                //icon
                {
                    // The icon is tinted with the accent color on its Image component, which is
                    // added if missing.
                    target.aEx_addChild(f.newImage("UcHoloplayer/Icons/white/ic_timetravel_white", 1f))
                        .aEx_GetOrAddComponent<UnityEngine.UI.Image>().color = f.usedColors.colorAccent;
                    target.aEx_addChild(f.newPlaceholder(0.5f));
                }
                
                //text
                target.aEx_addChild(TimeTravelInfoScreen.newCaptionGO(f, textTT_1_1));
                target.aEx_addChild(TimeTravelInfoScreen.newCaptionGO(f, textTT_1_2));

                target.aEx_addChild(f.newPlaceholder(0.5f));

                // CONTINUE only calls onClosed; show passes a callback that opens screen 2.
                target.aEx_addChild(f.newButton("CONTINUE", 1f, _ => onClosed()));
            });
        }
        
        static void showScreen2()
        {
            TransparentOverlay.showOverlay((ui, f, target) =>
            {
                //icon
                {
                    target.aEx_addChild(f.newImage("UcHoloplayer/Icons/white/ic_timetravel_white", 1f))
                        .aEx_GetOrAddComponent<UnityEngine.UI.Image>().color = f.usedColors.colorAccent;
                    target.aEx_addChild(f.newPlaceholder(0.5f));
                }
                
                //text
                target.aEx_addChild(TimeTravelInfoScreen.newCaptionGO(f, textTT_2_1));
                target.aEx_addChild(TimeTravelInfoScreen.newCaptionGO(f, textTT_2_2));
                target.aEx_addChild(TimeTravelInfoScreen.newCaptionGO(f, textTT_2_3));

                target.aEx_addChild(f.newPlaceholder(0.5f));

                // OK calls clearHistory on the UI the overlay was shown in.
                target.aEx_addChild(f.newButton("OK", 1f, _ => ui.clearHistory()));
            });
        }
    }
}
