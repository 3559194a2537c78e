/*
 * Obsolete MonoBehaviour that, while enabled, shows the active floorplan on its object and turns
 * on its flying menu.
 */
using ZentaFen;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Networking;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer
{
    [Obsolete("use ALFloorplanViewer instead")]
    class FloorplanViewer : MonoBehaviour
    {
        internal static Color activeSphereColor = Constants.lightBlue;
        internal static Color inactiveSphereColor = Constants.darkBlue;

        public void OnEnable()
        {
            Zenterio.instance.showActiveFloorplan(gameObject);
            gameObject.aEx_GetOrAddComponent<FlyingMenuController>().enabled = true;

            CameraZone camZone = gameObject.aEx_GetOrAddComponent<CameraZone>();
            // Leaving this camera zone, limited to a maximum angle of 50, closes the floorplan on
            // this object.
            camZone.maxAngle = 50;
            camZone.zoneLeft += () =>
            {
                Zenterio.instance.closeFloorplan(gameObject);
            };
        }

        public void OnDisable()
        {
            // Disabling turns the flying menu off again but leaves the floorplan and the zone
            // handler as they are.
            gameObject.aEx_GetOrAddComponent<FlyingMenuController>().enabled = false;

        }
    }
}
