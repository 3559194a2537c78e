/*
 * Builds one row of the video mode list from a project and video pair. It loads the row prefab
 * when no object is passed in, then fills in the name, recording date and length. Tapping the menu
 * icon or the row itself opens the same options overlay for that pair. Nothing is reset between
 * reuses.
 */
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using IO = RenraVo.SimpleUi.Util.IO;
using CaldaDor.DataModel;

namespace UcJobWalk.UI.VideoMode
{
    public class VideoToUploadListItem : ListUiItem<Pair<Project, VideoToUpload>>
    {
        private const string prefabName = "VideoModeMenu-ListEntry";
        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, Pair<Project, VideoToUpload> projectAndVideoToUpload)
        {
            // A null object means there is nothing to reuse, so a fresh prefab is loaded.
            if (reusableObj == null)
            {
                reusableObj = IO.loadPrefab(prefabName);
            }

            var linkMap = UiInjectionsExtensions.createUiInjectionLinkMap(reusableObj);

            var videoToUpload = projectAndVideoToUpload.second;

            UiInjectionsExtensions.setupText(linkMap, "VideoName", videoToUpload.name);

            UiInjectionsExtensions.setupText(linkMap, "VideoDate",
                    videoToUpload.metaData.recordingTimeStamp.toReadableDateTimeString("MMM dd, yyyy HH:mm"));

            // Only the minute and second parts are shown: 3725 seconds is 1:02:05 and shows as
            // "02:05".
            var videoLength = System.TimeSpan.FromSeconds(videoToUpload.metaData.videoLengthInSec);
            var videoLengthFormated = $"{videoLength.Minutes:D2}:{videoLength.Seconds:D2}";
            UiInjectionsExtensions.setupText(linkMap, "VideoLength", Tex.t("Video length: {0}", videoLengthFormated));

            UiInjectionsExtensions.setupButton(linkMap, "VideoMenuButton",
                (GameObject a) =>
                {
                    // The overlay keeps the whole pair, so its delete broadcast can match this
                    // entry in the menu's list.
                    MenuOverlayV2.show(
                        new VideoOptionsOverlay("VideoModeMenu-VideoOptions", projectAndVideoToUpload),
                        "MenuOverlayV2");
                });

            UiInjectionsExtensions.setupButton(linkMap, "VideomodemenuListentry",
                (GameObject a) =>
                {
                    MenuOverlayV2.show(
                        new VideoOptionsOverlay("VideoModeMenu-VideoOptions", projectAndVideoToUpload),
                        "MenuOverlayV2");
                });

            return reusableObj;
        }

        /// <summary>
        /// Empty: setupUi rewrites every text and button on the object, so there is nothing to
        /// clear here.
        /// </summary>
        public void prepareForReuse(GameObject reusableObj)
        {

        }
    }
}
