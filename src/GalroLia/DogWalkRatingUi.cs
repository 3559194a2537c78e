/*
 * Shows a five-star rating dialog for a dog walk under a target object and reports the chosen
 * rating through the bot manager's metrics call. Star buttons do not change the stars directly.
 * Each one broadcasts its name on the event bus, and a listener tied to the dialog maps that name
 * to a star number and calls countRatings. countRatings toggles full and empty icons through
 * switchStarIcons and updates starsCounter. The close button reads starsCounter and the comment
 * text captured from the input field, so both are set by those callbacks before closing.
 */
using RenraVo;
using UnityEngine;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;

namespace GalroLia
{
    public class DogWalkRatingUI
    {
        /// <summary>
        /// Event name shared by the five star buttons' broadcasts and the listener below; the
        /// payload is one of the Icon1 to Icon5 strings.
        /// </summary>
        private const string EVENT_START_BUTTON_CLICKED = "star button clicked";
        const string Icon1 = "star 1";
        const string Icon2 = "star 2";
        const string Icon3 = "star 3";
        const string Icon4 = "star 4";
        const string Icon5 = "star 5";

        /// <summary>
        /// Number of stars currently filled, from 0 to 5; 0 means no rating yet and keeps the close
        /// button from closing.
        /// </summary>
        int starsCounter = 0;
        string feedback;
        /// <summary>
        /// Joined with a star number from 1 to 5 to name each full-star and empty-star Text object,
        /// so star 3 uses the full prefix plus 3 and the empty prefix plus 3.
        /// </summary>
        string starFullPrefixName = "IconFull";
        string starEmptyPrefixName = "IconEmpty";
        public void showDogWalkRatingUI(RenraVo.SimpleUi.SimpleUiScreen ui, GameObject target)
        {
            GameObject prefab = target.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("AllReusableItems/RatingSpotWalk", false), false, false);

            UiInjectionLinkMap map = prefab.createUiInjectionLinkMap();

            map.setupButton("Icon1", (a) => EventBus.Broadcast(EVENT_START_BUTTON_CLICKED, Icon1));
            map.setupButton("Icon2", (a) => EventBus.Broadcast(EVENT_START_BUTTON_CLICKED, Icon2));
            map.setupButton("Icon3", (a) => EventBus.Broadcast(EVENT_START_BUTTON_CLICKED, Icon3));
            map.setupButton("Icon4", (a) => EventBus.Broadcast(EVENT_START_BUTTON_CLICKED, Icon4));
            map.setupButton("Icon5", (a) => EventBus.Broadcast(EVENT_START_BUTTON_CLICKED, Icon5));

            map.setupButton("CloseButton", a => {
                // With no star chosen the dialog stays open and only a toast is shown.
                if (starsCounter == 0)
                {
                    Toast.show(Tex.t("Please rate first!"));
                    return;
                }

                ui.saveScreen();
                // Builds the metric text, for example Ratings=4, or Ratings=4,feedback= followed
                // by the comment when one was typed.
                string metric = "Ratings=" + starsCounter.ToString();
                if (!feedback.isNullOrEmpty())
                {
                    metric += ",feedback=" + feedback;
                }
                JallaRex.BotManager.shared().addInfoToMetricsAsync(metric);
                // Once the dialog is destroyed, later star events stop at the null check in the
                // listener.
                prefab.aEx_destroy();
            });

            map.setupInputField("CommentsInputField", "", feedback => {
                // Keeps the latest comment text for the close button to append to the metric.
                this.feedback = feedback;
                return true;
            });

        
            map.getTargetComp<Text>(starEmptyPrefixName + 1.ToString());
            map.getTargetComp<Text>(starEmptyPrefixName + 2.ToString());
            map.getTargetComp<Text>(starEmptyPrefixName + 3.ToString());
            map.getTargetComp<Text>(starEmptyPrefixName + 4.ToString());
            map.getTargetComp<Text>(starEmptyPrefixName + 5.ToString());
            map.getTargetComp<Text>(starFullPrefixName + 1.ToString());
            map.getTargetComp<Text>(starFullPrefixName + 2.ToString());
            map.getTargetComp<Text>(starFullPrefixName + 3.ToString());
            map.getTargetComp<Text>(starFullPrefixName + 4.ToString());
            map.getTargetComp<Text>(starFullPrefixName + 5.ToString());
               
            

            // The listener is registered against the dialog prefab, so star clicks reach countRatings
            // through the event bus rather than directly.
            EventBus.AddEventListener<string>(prefab, EVENT_START_BUTTON_CLICKED, (string buttonClicked) => {
                if (prefab == null)
                {
                    return;
                }
                // Payload strings other than the five star names fall through with no effect.
                switch (buttonClicked)
                {
                    case Icon1:
                        countRatings(map, 1);
                        break;
                    case Icon2:
                        countRatings(map, 2);
                        break;
                    case Icon3:
                        countRatings(map, 3);
                        break;
                    case Icon4:
                        countRatings(map, 4);
                        break;
                    case Icon5:
                        countRatings(map, 5);
                        break;
                }         
            });      
        }

        /// <summary>
        /// Shows either the full or the empty icon of one star. The full icon's state is taken from
        /// the empty icon's resulting activeInHierarchy, so the two end up opposite while the
        /// dialog is active.
        /// </summary>
        private void switchStarIcons(UiInjectionLinkMap map, int index, bool enableFullIcon)
        {
            GameObject fullIcon1 = map.getTargetComp<Text>(starFullPrefixName + index.ToString()).gameObject;
            GameObject clearIcon = map.getTargetComp<Text>(starEmptyPrefixName + index.ToString()).gameObject;
            clearIcon.aEx_SetActive(!enableFullIcon);
            fullIcon1.aEx_SetActive(!clearIcon.aEx_isActiveInHierarchy());
        }

        /// <summary>
        /// Clicking a star that is already full lowers the rating to one below it, and clicking an
        /// empty star fills every star up to it. For example, with three stars filled, clicking
        /// star 2 clears stars 5 down to 2 and sets starsCounter to 1, while clicking star 4 fills
        /// 1 to 4, clears 5 and sets starsCounter to 4.
        /// </summary>
        private void countRatings(UiInjectionLinkMap map, int index)
        {
            GameObject fullIcon = map.getTargetComp<Text>(starFullPrefixName + index.ToString()).gameObject;
            GameObject clearIcon = map.getTargetComp<Text>(starEmptyPrefixName + index.ToString()).gameObject;

            if (fullIcon.aEx_isActiveInHierarchy())
            {
                for (int i = 5; i >= index; i--)
                {
                    switchStarIcons(map, i, false);
                }
                starsCounter = index - 1;
                return;
            }

            // Only the filling path reports the click to metrics; lowering a rating sends nothing.
            JallaRex.BotManager.shared().addInfoToMetricsAsync("Stars rating clicked=" + index.ToString());
            for (int i = 1; i <= index; i++)
            {
                switchStarIcons(map, i, true);          
            }
            for (int i = 5; i > index; i--)
            {
                switchStarIcons(map, i, false);
            }
            starsCounter = index;
         
        }
    }
}
