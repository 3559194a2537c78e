/*
 * Counts elapsed whole seconds for the walk screen and pushes each new value to two callbacks from
 * Unity's per-frame Update. Init must run first to create a stopwatch and store the callbacks.
 * StartTimer then counts from zero with a fresh stopwatch. StopTimer freezes the count and sends
 * the last value to the final callback.
 */
using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcJobWalk.UI.VideoMode
{
    public class VideoWalkTimeCounter : MonoBehaviour
    {
        #region Fields

        private Boolean timerActive;
        
        private int timeCounter;
        
        /// <summary>
        /// Holds the last value sent. Comparing it with timeCounter makes the callbacks fire once
        /// per change of second instead of every frame.
        /// </summary>
        private int propagatedTimer;
        
        private Action<int> updateTimer;
        
        private Action<int> updateFinalTimer;
        
        private StopwatchV2 stopwatch;
        
        private const string VIDEO_WALK_TIME_COUNTER = "videoWalkTimeCounter";

        #endregion

        #region public methods
        public void Init(Action<int> updateTimerCallback,Action<int> updateFinalTimerCallback)
        {
            stopwatch = new StopwatchV2(VIDEO_WALK_TIME_COUNTER);
            updateTimer = updateTimerCallback;
            updateFinalTimer = updateFinalTimerCallback;
        }
        
        #endregion
        
        #region Mono Methods

        void Update()
        {
            UpdateTimer();
        }

        #endregion
        #region privateMethods

        private void UpdateTimer()
        {
            if (this.timerActive == true)
            {
                // The millisecond count is cast to int and then divided by 1000, which truncates;
                // for example, 2999 ms gives 2.
                timeCounter = (int)this.stopwatch.ElapsedMilliseconds /1000;
            }

            // This check runs even when the timer is inactive, but timeCounter no longer changes
            // then, so nothing more is sent.
            if (this.propagatedTimer != timeCounter)
            {
                this.propagatedTimer = timeCounter;
                this.updateTimer?.Invoke(this.propagatedTimer);
                this.updateFinalTimer?.Invoke(this.propagatedTimer);
            }
        }

        #endregion
        
        #region  Time Manipulation
        public void StartTimer()
        {
            // Replaces the stopwatch instead of reusing the one from Init, and zeroes both
            // counters so no stale value is compared.
            this.stopwatch = new StopwatchV2(VIDEO_WALK_TIME_COUNTER);
            this.timerActive = true;
            this.timeCounter = 0;
            this.propagatedTimer = 0;
        }

        /// <summary>
        /// Works like StartTimer but leaves counting off. No callback fires here, so the labels
        /// keep their last text.
        /// </summary>
        public void ResetTimer()
        {
            this.stopwatch = new StopwatchV2(VIDEO_WALK_TIME_COUNTER);
            this.timeCounter = 0;
            this.propagatedTimer = 0;
            this.timerActive = false;
        }

        /// <summary>
        /// StopTimer clears timerActive and pushes the final value, so the count stops
        /// advancing afterwards.
        /// </summary>
        public void StopTimer()
        {
            this.timerActive = false;
            this.updateFinalTimer?.Invoke(this.propagatedTimer);
        }
        
        #endregion
    }
}
