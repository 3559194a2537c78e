/*
 * The four AR tracking states, from initializing to good, error or lost.
 */
namespace UcJobWalk.SpeedMode
{
    public enum ARTrackingStatus
    {
        initializing,
        good,
        error,
        lost
    }
}
