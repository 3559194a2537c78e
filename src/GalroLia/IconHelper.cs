/*
 * Supplies cached icon sprites and small image objects for the HDR toggle and the logo. The two
 * HDR sprites load once, when the class is first used; the other sprites load lazily on first
 * access and are then reused. The HDR icon's click handler flips the HDR setting and, only when
 * the setting accepts the change, swaps the icon sprite to match; otherwise it shows a toast.
 */
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UcJobWalk;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace GalroLia
{
    public static class IconHelper
    {
        private static Sprite hdrOnImg = IO.loadAsset<Sprite>("GalroLia/Icons/ic_hdr_on");
        private static Sprite hdrOffImg = IO.loadAsset<Sprite>("GalroLia/Icons/ic_hdr_off");
        private static Sprite _thetaIcon;
        public static Sprite thetaIconIcon
        {
            get
            {
                // The null check also reloads the sprite once Unity has destroyed the cached one,
                // since destroyed Unity objects compare equal to null.
                if (_thetaIcon == null)
                {
                    _thetaIcon = IO.loadAsset<Sprite>("GalroLia/Icons/ic_connect_theta_computer");
                }

                return _thetaIcon;
            }
        }

        private static Sprite _completedTour;
        public static Sprite completedTour
        {
            get
            {
                if (_completedTour == null)
                {
                    _completedTour = IO.loadAsset<Sprite>("GalroLia/Icons/ic_completed_tour");
                }

                return _completedTour;
            }
        }

        private static Sprite _unfinishedTour;
        public static Sprite unfinishedTour
        {
            get
            {
                if (_unfinishedTour == null)
                {
                    _unfinishedTour = IO.loadAsset<Sprite>("GalroLia/Icons/ic_unfinished_tour");
                }

                return _unfinishedTour;
            }
        }

        /// <summary>
        /// Shared across calls: each setupHDRIcon call replaces the stored handler, and that
        /// handler captures the icon passed in by its own call.
        /// </summary>
        private static UnityAction<GameObject> onHDRIconClicked;
        public static void setupHDRIcon(SimpleUiFactory f, GameObject hdrIcon)
        {
            // on HDR icon clicked
            onHDRIconClicked = (arg) =>
            {
                if (JobWalkSettings.setHDREnabled(!JobWalkSettings.getHDREnabled()))
                {
                    replaceSpriteOnHDRIcon(hdrIcon);
                }
                else
                {
                    Toast.show("Can't switch HDR option, waiting for 360 camera to be connected".t());
                }
            };

            // set OnClick to toggle hdr image visibility
            f.setOnClick(hdrIcon, onHDRIconClicked);

        }

        public static void replaceSpriteOnHDRIcon(GameObject hdrIcon)
        {
            // Reads the setting after it has been toggled, so a successful switch to on shows the
            // on sprite.
            hdrIcon.GetComponent<Image>().sprite = JobWalkSettings.getHDREnabled() ? hdrOnImg : hdrOffImg;
        }

        public static GameObject getHDRImgOffGO(SimpleUiFactory f)
        {
            return f.newImage(hdrOffImg, 0.2f);
        }

        public static GameObject getHDRImgOnGO(SimpleUiFactory f)
        {
            return f.newImage(hdrOnImg, 0.2f);
        }

        public static GameObject getJobwalkYellowLogo(SimpleUiFactory f)
        {
            GameObject go = f.newImage("GalroLia/Icons/white/ic_jobwalk_logo", preferredWidth: 200f);
            // Tints the white logo with the factory's accent color.
            go.aEx_GetOrAddComponent<Image>().color = f.usedColors.colorAccent;
            return go;
        }

    }
}
