/*
 * Holds the capture state and fill progress for one speed-mode capture, and reports each change to
 * an optional delegate. The pause and resume calls also pause or resume an optional countdown
 * timer and log an analytics event. The delegate reads the model's fields back when it is
 * notified, so each method sets its field before it notifies.
 */
using UnityEngine;
using UC.WorkInSpeedMode;
using UcGoogleAnalytics;

public class ARCaptureModel
{
    /// <summary>
    /// Set by ARCaptureViewModel.viewDidLoad. Until then, changes are stored but nobody is
    /// notified.
    /// </summary>
    public ARCaptureModelDelegate delegateModel;
    public ARCaptureState state;
    public float progress;

    Timer countdownTimer;
    public ARCaptureModel(Timer countdownTimer)
    {
        this.countdownTimer = countdownTimer;
    }

    public void startCountdown()
    {
        AnalyticsHelper.TrackEventV2("speedmode", "resume capture");
        countdownTimer?.resume();
        state = ARCaptureState.countdown;
        delegateModel?.stateDidUpdate();
    }

    public void pauseCountdown()
    {
        AnalyticsHelper.TrackEventV2("speedmode", "pause capture");
        countdownTimer?.pause();
        state = ARCaptureState.paused;
        delegateModel?.stateDidUpdate();
    }

    public void capturedPhoto()
    {
        state = ARCaptureState.captured;
        delegateModel?.stateDidUpdate();
    }

    /// <summary>
    /// progressValue is a fraction, for example 0.25 after 15 of 60 seconds.
    /// </summary>
    public void setProgress(float progressValue)
    {
        progress = progressValue;
        delegateModel?.progressDidUpdate();
    }
}
