using UcHoloplayer;
using RenraVo.SimpleUi.Util;
using UnityEngine;

public interface IRateRule
{
    bool shouldShowRateApp(RateAppModel model);
}

public class BaseRateRule : IRateRule
{
    public static int FIRST_SHOW_DAYS_RULE = 7;

    // coolDown in days from last presentation
    public static int RATE_COOLDOWN_DAYS_RULE = 90;         // once per quarter
    public static int FEEDBACK_COOLDOWN_DAYS_RULE = 90;     // one per quarter

    public static int APP_OPEN_COUNT_RULE = 1;

    public bool shouldShowRateApp(RateAppModel model)
    {
        bool result = false;

        // The prompt becomes eligible seven days after first use, and only once that moment has
        // passed.
        var firstShowDate = new System.DateTime().NewDateTimeFromUnixTimestamp(model.firstUseDate).AddDays(FIRST_SHOW_DAYS_RULE);                
        var now = System.DateTime.UtcNow;
        if (firstShowDate.CompareTo(now) < 0)
        {
            result = true;
        }

        // Any show within the last 90 days blocks the prompt, even when the seven-day rule passed.
        var coolDownDate = new System.DateTime().NewDateTimeFromUnixTimestamp(model.lastShowDate).AddDays(RATE_COOLDOWN_DAYS_RULE);        
        if (coolDownDate.CompareTo(now) > 0)
        {
            result = false;
        }

        // At least two app opens are needed, and a rating already shown blocks the prompt for
        // good.
        result &= model.appOpenCount > APP_OPEN_COUNT_RULE;

        result &= !model.showedRate;

        return result;
    }
}

internal class FirstSuccessUploadEventRule : BaseRateRule, IRateRule
{
    private const string EVENT_KEY = "FirstSuccessUploadRule";

    /// <summary>
    /// This hides the base method and the class re-implements IRateRule, so a call through
    /// IRateRule runs this check as well.
    /// </summary>
    new public bool shouldShowRateApp(RateAppModel model)
    {
        return base.shouldShowRateApp(model) && !didHappen(model);
    }

    bool didHappen(RateAppModel model)
    {
        return model.events.Contains(EVENT_KEY);
    }
}
