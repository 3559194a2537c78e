/*
 * Keeps the floorplan's capture mode and a time-travel window length on a singleton. It answers
 * whether a given slide belongs to the current time-travel session by passing the slide, the mode,
 * the shared start time and the window to AlgoFloorplanManager.isInTimeTravelMode.
 */
using System;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcJobWalk.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcJobWalk
{
    public class FloorplanManagerV2 : MonoBehaviour
    {
        public enum Mode
        {
            timetravel,
            dogwalk,
            photo2dShare
        }

        /// <summary>
        /// Static, so every instance shares one start time, and it stays at DateTime.MinValue until
        /// something assigns it.
        /// </summary>
        [ReadOnly] public static DateTime timeTravelStartTime = DateTime.MinValue;

        private double maxTimetravelIntervalInH = 0;

        private Mode mode;

        public static FloorplanManagerV2 instance(bool createIfNull = true)
        {
            return Singleton.instance<FloorplanManagerV2>(createIfNull);
        }

        public Mode getMode()
        {
            return mode;
        }

        public double getMaxTimetravelIntervalInH()
        {
            return maxTimetravelIntervalInH;
        }

        public void setMode(Mode mode, double maxTimetravelIntervalInH = 0)
        {
            this.mode = mode;
            // Zero or negative keeps the previous window, so setMode(dogwalk) after
            // setMode(timetravel, 24) leaves 24 hours stored.
            if (maxTimetravelIntervalInH > 0)
            {
                this.maxTimetravelIntervalInH = maxTimetravelIntervalInH;
            }
        }

        public bool wasSlideCapturedDuringCurrentTimeTravelMode(Slide selectedWpSlide)
        {
            return Algorithms.AlgoFloorplanManager.isInTimeTravelMode(selectedWpSlide, getMode(), timeTravelStartTime,
                getMaxTimetravelIntervalInH());
        }
    }
}
