/*
 * Lists one button per camera intent string, labelled with a field taken from the intent. Tapping
 * a button hands the full intent to onCameraPicked and then saves and closes the screen. An empty
 * intent in the set opens SiteStreamHowToUI while the list is being built.
 */
using System.Collections.Generic;
using UcGoogleAnalytics;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace UcJobWalk
{
    public class CameraDiscoveryUI : UiScreen
    {
        #region 'Fields'
        private HashSet<string> intents;
        private System.Action<string> onCameraPicked;
        private CamDiscovery camDiscovery;
        private GameObject listener;
        #endregion

        public CameraDiscoveryUI(CamDiscovery camDiscovery, HashSet<string> intents, System.Action<string> onCameraPicked, GameObject listener)
        {
            this.intents = intents;
            this.onCameraPicked = onCameraPicked;
            this.camDiscovery = camDiscovery;
            this.listener = listener;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var verticalContainer = f.newDefaultVerticalContainer(target);
            verticalContainer.aEx_addChild(f.newActionbar(ui, "Cameras Found", TextAnchor.MiddleLeft));

            var vertContents = verticalContainer.aEx_addChild(f.newVerticalPanel());

            vertContents.aEx_addChild(f.newText(Tex.t("Choose a camera to connect:"))); 

            // A null or empty set adds no buttons, so only the heading text is shown.
            if (!intents.isNullOrEmpty())
            {
                intents.ForEach((intent) => {

                    if (!intent.isNullOrEmpty())
                    {
                        var username = getCameraUsername(intent);
                        vertContents.aEx_addChild(f.newButton(username, (a) => resolveCameraIntent(ui, target, username, intent)));
                    } else
                    {
                        // Shows the how-to screen from inside the loop, and buttons are still
                        // added for the other intents.
                        ui.show(new SiteStreamHowToUI());
                    }
                });

            }
        }

        /// <summary>
        /// username and target are not read here. The callback receives the whole intent string,
        /// and it runs before the screen is saved and closed.
        /// </summary>
        private void resolveCameraIntent(SimpleUiScreen ui, GameObject target, string username, string intent)
        {
            onCameraPicked.InvokeIfNotNull(intent);
            ui.saveAndCloseScreen();
        }

        /// <summary>
        /// Returns the third ':'-separated field, so "a:b:c:d" gives "c". An intent with fewer than
        /// two colons throws IndexOutOfRangeException.
        /// </summary>
        private static string getCameraUsername(string intent)
        {
            return intent.Split(':')[2];
        }

    }

}
