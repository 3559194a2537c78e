/*
 * Builds the video mode menu that lists the videos of one sheet waiting for upload, and wires its
 * backdrop, add-video and tutorial buttons. Each list entry pairs the project with one video, so
 * an entry's own overlay can upload or delete it. When an "EventDeleteVideoToUploadFromList"
 * broadcast arrives for the list, the entry is removed and the scroll view's height is recomputed.
 * The recompute reads the link map stored by initializeVideoModeMenuUI, so that method must run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UcGoogleAnalytics;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using UnityEngine;
using UnityEngine.UI;
using CaldaDor.DataModel;

namespace UcJobWalk.UI.VideoMode
{
    public class VideoModeMenu
    {
        private readonly Project project;
        private readonly Slide sheet;

        /// <summary>
        /// Cap on how many entries set the scroll view's height; longer lists keep the height of
        /// four and scroll.
        /// </summary>
        private const float numberOfEntriesFullShownInList = 4f;

        private System.Action onAddVideoClicked;
        private System.Action onBackgroundClicked;

        private const string GAME_OBJECT_VIDEO_LIST_WRAPPER = "VideoListWrapper";
        private const string GAME_OBJECT_WRAPPER_FOR_VIDEOS = "WrapperForVideos";
        private const string GAME_OBJECT_VIDEOS_TO_UPLOAD_SCROLL_VIEW = "VideosToUploadListScrollView";
        /// <summary>
        /// Stays null when the sheet has no videos, and then no list, listener or height refresh is
        /// set up.
        /// </summary>
        private FilterableList<Pair<Project, VideoToUpload>> fullLocalVideoList;
        private UiInjectionLinkMap linkMap;

        public VideoModeMenu(Project project, Slide sheet, Action completed, Action onBackGroundClicked)
        {
            this.project = project;
            this.sheet = sheet;
            this.onAddVideoClicked = completed;
            this.onBackgroundClicked = onBackGroundClicked;
        }

        /// <summary>
        /// Both the backdrop and the add-video buttons destroy the whole menu before running their
        /// callback, so a callback never sees the menu.
        /// </summary>
        public void initializeVideoModeMenuUI(GameObject UiGO)
        {
            var linkMap = UiInjectionsExtensions.createUiInjectionLinkMap(UiGO);
            var videoList = HoloModelExtensions.GetVideoListFromSheet(project, sheet.sId);

            this.linkMap = linkMap;
            UiInjectionsExtensions.setupButton(linkMap, "MenuBackdrop",
                (GameObject a) =>
                {
                    UiGO.aEx_destroy();
                    onBackgroundClicked?.Invoke();
                });

            UiInjectionsExtensions.setupButton(linkMap, "add-new360-video",
                (GameObject a) =>
                {
                    UiGO.aEx_destroy();
                    onAddVideoClicked?.Invoke();
                });

            // The backdrop is disabled while the tutorial runs, so a tap behind it cannot close
            // the menu mid-tutorial; it is enabled again once the tutorial's task completes.
            UiInjectionsExtensions.setupButton(linkMap, "how-to-button",
                async (GameObject a) =>
                {
                    var menuBackdropButton = UiInjectionsExtensions.getTargetComp<Button>(linkMap, "MenuBackdrop");
                    menuBackdropButton.interactable = false;
                    var videoModeTutorial = new VideoModeTutorial(UiGO);
                    await videoModeTutorial.StartVideoModeTutorial();
                    menuBackdropButton.interactable = true;
                });

            var howToButton = UiInjectionsExtensions.getTargetComp<Button>(linkMap, "how-to-button");
            // The how-to button only appears after the tutorial has been finished once.
            if (!VideoModeTutorial.videoModeTutorialShown)
            {
                howToButton.gameObject.SetActive(false);
            }

            if (!videoList.isNullOrEmpty())
            {
                var wrapper = UiInjectionsExtensions.getGameObject(linkMap, GAME_OBJECT_WRAPPER_FOR_VIDEOS);
                wrapper.SetActive(true);

                fullLocalVideoList = new FilterableList<Pair<Project, VideoToUpload>>(
                    videoList.ConvertAll(x =>
                        new Pair<Project, VideoToUpload>(project, x))
                    );

                var listWrapper = UiInjectionsExtensions.getGameObject(linkMap, GAME_OBJECT_VIDEO_LIST_WRAPPER);
                NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, VideoToUpload>,
                    VideoToUploadListItem>(fullLocalVideoList, null, null, container: listWrapper);

                // The listener is keyed on the list instance, and removing the pair relies on it
                // being the same pair the entry broadcasts.
                EventBus.AddEventListener(fullLocalVideoList, "EventDeleteVideoToUploadFromList",
                    delegate (Pair<Project, VideoToUpload> projectAndVideoToUpload)
                    {
                        fullLocalVideoList.Remove(projectAndVideoToUpload);
                        RefreshVideoListWrapperUI();
                    });

                RefreshVideoListWrapperUI();
            }
        }

        /// <summary>
        /// Sizes the scroll view to fit the entries exactly, using the first entry's height and the
        /// layout group's spacing. With height 100 and spacing 10, three entries give 110 * 3 - 10
        /// = 320; more than four entries give 110 * 4 - 10 = 430.
        /// </summary>
        private void RefreshVideoListWrapperUI()
        {
            var listWrapper = UiInjectionsExtensions.getGameObject(this.linkMap, GAME_OBJECT_VIDEO_LIST_WRAPPER);
            // If the wrapper or its first child is missing, height or spacing falls back to 0
            // instead of throwing.
            var childForWrapper = listWrapper?.aEx_GetChild(0);
            var childHeight = childForWrapper == null ? 0 : childForWrapper.GetComponent<RectTransform>().GetHeight();
            var spacing = listWrapper == null ? 0 : listWrapper.GetComponent<VerticalLayoutGroup>().spacing;

            var listScrollView = UiInjectionsExtensions.getGameObject(this.linkMap, GAME_OBJECT_VIDEOS_TO_UPLOAD_SCROLL_VIEW);
            if (listScrollView == null)
            {
                return;
            }

            if (fullLocalVideoList.Count <= numberOfEntriesFullShownInList)
            {
                listScrollView.GetComponent<LayoutElement>().minHeight = (childHeight + spacing) * fullLocalVideoList.Count - spacing;
                // A list that fits needs no scrolling, so movement is clamped; the other branch
                // leaves the movement type unchanged.
                listScrollView.GetComponent<ScrollRect>().movementType = ScrollRect.MovementType.Clamped;
            }
            else
            {
                listScrollView.GetComponent<LayoutElement>().minHeight = (childHeight + spacing) * numberOfEntriesFullShownInList - spacing;
            }
        }
    }
}
