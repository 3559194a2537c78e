/*
 * Declares three posture commands and three speed constants, from 0.33 up to 1.
 */
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcJobWalk.SpeedMode;


namespace JallaRex
{
    public enum SpotCommands
    {
        SelfRight,
        Sit,
        Stand,
    }

    /// <summary>
    /// Slow, Medium and Fast are one third, two thirds and all of full speed.
    /// </summary>
    public static class SpotSpeed
    {
        public const float Slow = 0.33f;
        public const float Medium = 0.66f;
        public const float Fast = 1f;
    }
}
