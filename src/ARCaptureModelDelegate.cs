/*
 * Callback contract for capture state and progress updates, plus the three capture states.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

public interface ARCaptureModelDelegate
{
    void stateDidUpdate();
    void progressDidUpdate();
}

public enum ARCaptureState
{
    countdown,
    paused,
    captured,
}
