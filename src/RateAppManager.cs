/*
 * Decides when to ask the user to rate the app and runs the follow-up prompts. Every step reloads
 * RateAppModel and saves it back, so the persisted model is the only shared state.
 * showRateAppIfNeeded stamps the first-use date, checks the given rule, and records the show date
 * before it opens the "enjoying?" sheet. Yes leads to onRateShow. No leads to a feedback sheet
 * only when isFeedbackAvailable is true, and that sheet can open FeedbackUI. submitFeedback stamps
 * the feedback and show dates, then mails the text to the support address.
 */
using UcGoogleAnalytics;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using static CoreUnityExtensions;
using UC.WorkInSpeedMode;
using UcHoloplayer.UI;
using UcHoloplayer;

public class RateAppManager
{
    private static int DEFAULT_TIMEOUT = 5000; // 5 sec
    
    internal static void onAppOpened()
    {
        var rateAppModel = RateAppModel.load();
        rateAppModel.onAppOpened();
    }

    static void showNativeRateAppUI() 
    {
        var rateAppModel = RateAppModel.load();
        rateAppModel.onRateShow();
    }

    static void showRateAppSequenceUI()
    {
        // Dialogs are moved to the main thread and then deferred through execOnNextFrame before
        // they are shown.
        MainThread.InvokeAsync(() => {
            MainThread.getInstance().execOnNextFrame(()=>{
                
                DialogBoxOverlayV2.showActionSheetWithTwoOptions(
                Tex.t("Are you enjoying JobWalk app?"),
                "",
                Tex.t("Yes"),
                    () => {
                        showNativeRateAppUI();
                        AnalyticsHelper.TrackEvent("RateAppUI", "Enjoing", "Yes");
                    },
                Tex.t("Not Really"),
                    () => {
                        if (RateAppModel.load().isFeedbackAvailable()){
                            showFeedbackPopUpUI();
                        }
                        AnalyticsHelper.TrackEvent("RateAppUI", "Enjoing", "No");
                    }
                );

            }, 1);
        });
    }

    static void showFeedbackPopUpUI()
    {
        MainThread.InvokeAsync(() => {

            MainThread.getInstance().execOnNextFrame(()=>{   
                DialogBoxOverlayV2.showActionSheetWithTwoOptions(
                Tex.t("Would you mind giving us some feedback?"),
                "",
                Tex.t("Sure"),
                    () => {
                        FeedbackUI.show(false);
                        AnalyticsHelper.TrackEvent("FeedbackUI", "Feedback", "Yes");
                    },
                Tex.t("Not now"),
                    () => {
                        AnalyticsHelper.TrackEvent("FeedbackUI", "Feedback", "Not now");
                    }
                );

            }, 1);

        });
    }

    internal static void showRateAppIfNeeded(IRateRule rule)
    {
        var rateAppModel = RateAppModel.load();

        // A zero first-use date means none was recorded yet, so the first check stamps and saves it.
        if (rateAppModel.firstUseDate == 0)
        {
            rateAppModel.firstUseDate = System.DateTime.UtcNow.toUnixTimestamp();
            rateAppModel.save();
        }

        if (rateAppModel.shouldShowRateAppUIForRule(rule))
        {
            // The show date is saved before the UI opens, so the cooldown begins even if the user
            // dismisses the sheet.
            rateAppModel.lastShowDate = System.DateTime.UtcNow.toUnixTimestamp();
            rateAppModel.save();
            
           showRateAppSequenceUI();
        }
    }

    internal static void submitFeedback(string text)
    {
        var feedbackModel = RateAppModel.load();
        feedbackModel.lastFeedbackDate = System.DateTime.UtcNow.toUnixTimestamp();
        // Sending feedback also counts as a showing, which restarts the rate cooldown.
        feedbackModel.lastShowDate = System.DateTime.UtcNow.toUnixTimestamp();
        feedbackModel.save();

        string subject, text2;
        // A logged-in user's name goes into the subject and their email into the body. Otherwise
        // the text is sent unchanged.
        if (UserManager.Instance.loggedInUser != null)
        {
            subject = "JobWalk App Feedback submitted by " + UserManager.Instance.loggedInUser.name + " " + UserManager.Instance.loggedInUser.lastName;
            var userEmail = UserManager.Instance.loggedInUser.mailAddress; 
            text2 = $"User Email Adress: {userEmail}\r\nFeedback: {text}";
        }
        else
        {
            subject = "JobWalk App Feedback";
            text2 = text;
        }
        
        ShareHelper.sendMail(UcHoloplayer.Constants.supportEmail, subject, text2);
    }
}
