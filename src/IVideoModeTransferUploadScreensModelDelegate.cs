/*
 * Callbacks for a transfer or upload screen: size percentage, time remaining and completion.
 */
using RenraVo.SimpleUi.Util;
using UnityEngine;

#pragma warning disable 649, 108

public interface IVideoModeTransferUploadScreensModelDelegate
{
    void UpdatePercentageSizeIndicator(string value, float size);
    void UpdateTimeRemaining(string value);
    void SetTransferUploadProcessComplete();
}
