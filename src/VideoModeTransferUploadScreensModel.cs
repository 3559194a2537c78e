/*
 * Turns transfer progress reports into display text and an estimate of time left, and passes both
 * to modelDelegate. On its first use, each UpdateTransferPercentage call starts the stopwatch. It
 * formats the percentage with the size from UpdateFileSize and recalculates the estimate only when
 * progress has moved more than one point past the last estimate.
 * ResetTimeRemainingCalculationFields clears the stopwatch and that last point so a new transfer
 * starts over.
 */
using RenraVo.SimpleUi;
using System.Diagnostics;
using UnityEngine;
using RenraVo.SimpleUi.Util;

public class VideoModeTransferUploadScreensModel
{
    public IVideoModeTransferUploadScreensModelDelegate modelDelegate;
    private const int REMAIN_CALC_INTERVAL = 1;
    private const int MINIMUM_PERCENTAGE_THRESHOLD = 2;
    private const int MAXIMUM_PERCENTAGE_THRESHOLD = 85;
    private Stopwatch transferTimer;
    private float lastPercentageValue;
    private int fileSize = 0;
    public VideoModeTransferUploadScreensModel()
    {
        transferTimer = new Stopwatch();
    }

    public void UpdateFileSize(int megabytes)
    {
        fileSize = megabytes;
    }

    public int GetFileSizeOfTransferredVideos()
    {
        return fileSize;
    }

    public void UpdateTransferPercentage(float percentage)
    {
        string percentageValue = "";
        // fileSize is in megabytes, so 2048 shows as 2.00GB.
        string MBtoGB = (fileSize / 1024f).ToString("0.00");
        percentageValue = percentage.ToString() + "% - (" + MBtoGB + "GB)";

        if (!transferTimer.IsRunning)
        {
            transferTimer.Start();
        }

        float minimumPercentageValue = (percentage - REMAIN_CALC_INTERVAL);

        // Skipped updates pass -1, which still shows the calculating message while the last
        // estimate is below 2 percent and otherwise leaves the shown text unchanged.
        if (lastPercentageValue < minimumPercentageValue)
        {
            UpdateTimeRemaining(TimeRemainingInSeconds(percentage));
        }
        else
        {
            UpdateTimeRemaining(-1);
        }
        modelDelegate.UpdatePercentageSizeIndicator(percentageValue, (float)percentage / 100);
    }

    private int TimeRemainingInSeconds(float percentage)
    {
        // Seconds per percent so far; e.g. 20 s at 10% gives 2, then 2 * 91 + 1 = 183 seconds,
        // shown as 3 mins & 3 secs.
        float elapsedTimeInSecondes = (transferTimer.ElapsedMilliseconds / 1000f) / percentage;
        int remainingSeconds = (int)(elapsedTimeInSecondes * ((100 + 1 - percentage) / REMAIN_CALC_INTERVAL));
        lastPercentageValue = percentage;
        return remainingSeconds + REMAIN_CALC_INTERVAL;
    }

    public void ResetTimeRemainingCalculationFields()
    {
        transferTimer.Stop();
        transferTimer.Reset();
        lastPercentageValue = 0;
    }

    public void UpdateTimeRemaining(int seconds)
    {
        if (seconds <= REMAIN_CALC_INTERVAL && lastPercentageValue < MINIMUM_PERCENTAGE_THRESHOLD)
        {
            modelDelegate.UpdateTimeRemaining(Tex.t("Calculating time remaining..."));
            return;
        }

        if (seconds == -1)
        {
            return;
        }

        string finalTime = "";
        int minutes = seconds / 60;
        int remainingSeconds = seconds % 60;
        string timeText = FormTimeText(remainingSeconds, minutes);
        finalTime = Tex.t("Estimated time remaining: ") + timeText;
        modelDelegate.UpdateTimeRemaining(finalTime);
    }

    /// <summary>
    /// TransferComplete and UploadComplete both end in the same delegate call.
    /// </summary>
    public void TransferComplete()
    {
        modelDelegate.SetTransferUploadProcessComplete();
    }

    public void UploadComplete()
    {
        modelDelegate.SetTransferUploadProcessComplete();
    }

    private string FormTimeText(int seconds, int minutes)
    {
        string formedText = "";
        if (minutes == 0)
        {
            // At most one second left, once the last estimated percentage is above 85, is reported
            // as finished rather than as seconds.
            if (seconds <= REMAIN_CALC_INTERVAL && lastPercentageValue > MAXIMUM_PERCENTAGE_THRESHOLD)
            {
                formedText += Tex.t("Completed!");
            }
            else
            {
                formedText += seconds + Tex.t(" secs");
            }
        }
        else
        {
            formedText += minutes + Tex.t(" mins");
            if (seconds != 0)
            {
                formedText += " & " + seconds + Tex.t(" secs");
            }
        }

        return formedText;
    }
}
