/*
 * Stages of walk progress, from init through pause and resume to completed.
 */
using UcHoloplayer.DataModel;
using UnityEngine;

public enum SpotWalkProgressStatus
{
    init,
    start,
    pause,
    resume,
    completed
}
