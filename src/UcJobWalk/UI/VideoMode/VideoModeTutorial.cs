/*
 * Steps the user through four tutorial screens and exposes the result as a task the caller can
 * await. Each step loads the prefab for currentView, adds it under the parent, and wires skip,
 * next and, after the first screen, back. Moving to another screen builds the new one first and
 * then destroys the current one. The task ends on skip or after the last screen, and only that
 * last path records in player prefs that the tutorial was seen.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;
using PlayerPrefsV2 = UnityEngine.PlayerPrefsV2;

namespace UcJobWalk.UI.VideoMode
{
    public class VideoModeTutorial
    {
        /// <summary>
        /// Stored in player prefs and read fresh each time, so it survives restarts; the setter is
        /// private, so only this class marks the tutorial seen.
        /// </summary>
        public static bool videoModeTutorialShown
        {
            get
            {
                return PlayerPrefsV2.GetBool("videoModeTutorialShown", false);
            }

            private set
            {
                PlayerPrefsV2.SetBool("videoModeTutorialShown", value);
            }
        }

        private const string TUTORIAL_FIRST_SCREEN = "VideoMode-TutorialScreen_1";
        private const string TUTORIAL_SECOND_SCREEN = "VideoMode-TutorialScreen_2";
        private const string TUTORIAL_THIRD_SCREEN = "VideoMode-TutorialScreen_3";
        private const string TUTORIAL_FOURTH_SCREEN = "VideoMode-TutorialScreen_4";

        private readonly GameObject parent;
        /// <summary>
        /// Completed by skip or by finishing the last screen, which resumes the awaiting
        /// StartVideoModeTutorial.
        /// </summary>
        private TaskCompletionSource<bool> onVideoModeTutorialEnd;

        Dictionary<int, string> tutorialViewsDictionary;
        private int currentView;

        public VideoModeTutorial(GameObject parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The returned task finishes only once a button on a screen completes it; each call makes
        /// a new completion source.
        /// </summary>
        public async Task<bool> StartVideoModeTutorial()
        {
            onVideoModeTutorialEnd = new TaskCompletionSource<bool>();
            InitialViews();
            ShowView();
            return await onVideoModeTutorialEnd.Task;
        }

        private void InitialViews()
        {
            tutorialViewsDictionary = new Dictionary<int, string>()
            {
                { 0, TUTORIAL_FIRST_SCREEN },
                { 1, TUTORIAL_SECOND_SCREEN },
                { 2, TUTORIAL_THIRD_SCREEN },
                { 3, TUTORIAL_FOURTH_SCREEN }
            };
        }

        private void ShowView()
        {
            var screen = RenraVo.SimpleUi.Util.IO.loadPrefab(tutorialViewsDictionary[currentView]);
            var prefab = parent.aEx_addChild(screen);

            var linkMap = UiInjectionsExtensions.createUiInjectionLinkMap(prefab);

            UiInjectionsExtensions.setupButton(linkMap, "skip",
                (GameObject a) =>
                {
                    prefab.aEx_destroy();
                    onVideoModeTutorialEnd.SetResult(true);
                });

            // Skip is only offered to users who have already finished the tutorial once.
            UiInjectionsExtensions.getTargetComp<Button>(linkMap, "skip").gameObject.SetActive(videoModeTutorialShown);

            UiInjectionsExtensions.setupButton(linkMap, "next",
                (GameObject a) =>
                {
                    // On the fourth screen, next ends the tutorial and marks it seen instead of
                    // moving on.
                    if (tutorialViewsDictionary[currentView] == TUTORIAL_FOURTH_SCREEN)
                    {
                        if (!videoModeTutorialShown)
                        {
                            videoModeTutorialShown = true;
                        }

                        prefab.aEx_destroy();
                        onVideoModeTutorialEnd.SetResult(true);
                        return;
                    }

                    currentView++;
                    ShowView();
                    prefab.aEx_destroy();
                });

            // The first screen has no screen before it, so no back handler is wired.
            if (tutorialViewsDictionary[currentView] == TUTORIAL_FIRST_SCREEN)
            {
                return;
            }

            UiInjectionsExtensions.setupButton(linkMap, "back",
                (GameObject a) =>
                {
                    currentView--;
                    ShowView();
                    prefab.aEx_destroy();
                });
        }
    }
}
