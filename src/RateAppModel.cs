/*
 * Keeps the app-rating counters and timestamps as one JSON string in PlayerPrefs under
 * RATE_APP_KEY. Every mutating call saves straight away, and load falls back to a fresh model when
 * nothing is stored, so callers load once and then report events. Whether to prompt is left to an
 * IRateRule, which receives the whole model.
 */
using System;
using System.Collections.Generic;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;

[Serializable]
public class RateAppModel {
    [NonSerialized]
    const string RATE_APP_KEY = "RATE_APP_KEY";

    public long firstUseDate;
    /// <summary>
    /// Defaults of 1 place the last show and feedback times one second after the Unix epoch, so a
    /// new model's cooldowns are measured from there.
    /// </summary>
    public long lastShowDate = 1;
    public long lastFeedbackDate = 1;
    public int appOpenCount;
    public bool showedRate;
    public string version = "";
    public List<string> events = new List<string>();

    internal void save() {
        var jsonString = JsonUtility.ToJson(this);
        PlayerPrefs.SetString(RATE_APP_KEY, jsonString);
        PlayerPrefs.Save();
    }

    internal static RateAppModel load() {
        // A missing key returns the null default, which the empty check turns into a fresh model.
        var jsonString = PlayerPrefs.GetString(RATE_APP_KEY, null);
        if(!jsonString.isNullOrEmpty()) {
            return JsonUtility.FromJson<RateAppModel>(jsonString);
        }
        return new RateAppModel();
    }

    internal bool shouldShowRateAppUIForRule(IRateRule rule) {
        return rule.shouldShowRateApp(this);
    }

    void checkVersion() {
        if(version != Application.version) {
            version = Application.version;
        }
    }

    internal void onAppOpened() {
        appOpenCount++;
        checkVersion();
        save();
    }

    internal void onRateShow() {
        lastShowDate = DateTime.UtcNow.toUnixTimestamp();
        showedRate = true;
        save();
    }

    internal bool isFeedbackAvailable() {
        var result = false;
        // Example: the default lastFeedbackDate of 1 plus FEEDBACK_COOLDOWN_DAYS_RULE days falls
        // decades before now, so for a new model only the login check can make the result false.
        var lastFeedbackDateTime = new DateTime().NewDateTimeFromUnixTimestamp(lastFeedbackDate);
        var date = lastFeedbackDateTime.AddDays(BaseRateRule.FEEDBACK_COOLDOWN_DAYS_RULE);
        var utcNow = DateTime.UtcNow;
        // Strictly earlier: feedback opens only once the cooldown end lies before the current UTC
        // time.
        if(date.CompareTo(utcNow) < 0) {
            result = true;
        }

        // &= keeps a true result only while a user is logged in.
        result &= UserManager.InstanceV2(this).loggedInUser != null;
        return result;
    }
}
