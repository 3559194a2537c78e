/*
 * Stands in for the robot connection: each operation ignores its inputs and reports a fixed result
 * through its completion callback about one second later, using a Unity coroutine. Discovery,
 * connection, map, mission and stop calls all report success with canned strings. One counter is
 * shared by moveToLocation and missionStatus, so their failures depend on how those two calls
 * interleave. The first moveToLocation fails with a Deadline error, and missionStatus reports an
 * error string when the counter is 2 at its call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JallaRex;
using JallaRex.SpotAPI;
using UnityEngine;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using Elraria.Api;
using System.Collections.Concurrent;
using Google.Protobuf;

namespace JallaRex.SpotAPI
{     
    /// <summary>
    /// Using this mock instead of WifiConnection instance, a list of waypoints in a loop is visited, all navigations are successful.
    /// It can be used for demos and testing purposes.
    /// </summary>
    public class MockWifiConnection : IBotApi
    {
        /// <summary>
        /// Counts calls to moveToLocation and missionStatus together. It starts at zero and is
        /// never reset, so only the first move made on an instance fails.
        /// </summary>
        private int iterations;

        public MockWifiConnection()
        {
            
        }

        public void setup(string appToken, string certificates)
        {
            
        }

        public void discover(Action<string, BotError> completion)
        {
            asyncWaitFor(1, () => { completion.InvokeIfNotNull("1.1.1.1", null); });
        }
        public void connect(string ip, string user, string password, Action<BotError> completion)
        {
            asyncWaitFor(1, () => { completion.InvokeIfNotNull(null); });
        }
        public void disconnect(Action<BotError> completion)
        {
            asyncWaitFor(1, () => { completion.InvokeIfNotNull(null); });
        }
        public void getInternalMap(Action<string, BotError> completion)
        {
            asyncWaitFor(1, () => { completion.InvokeIfNotNull("12", null); });
        }
        public void setInternalMap(List<string> waypointsID, List<string> edgesID, Action<BotError> completion)
        {
            asyncWaitFor(1, () => { completion.InvokeIfNotNull(null); });
        }
        public void saveLocation(Action<string, BotError> completion)
        {
            asyncWaitFor(1, () => { completion.InvokeIfNotNull("waypoint1", null); });
        }
        public void moveToLocation(string locationID, Action<string, BotError> completion)
        {
            if (iterations == 0) { // first call times out
                asyncWaitFor(1, () => { completion.InvokeIfNotNull(null, new BotError("Deadline")); });
            } else { // all subsequent successful
                asyncWaitFor(1, () => { completion.InvokeIfNotNull("12", null); });                
            }
            // The counter is incremented after scheduling, so the branch is chosen from the count
            // at call time, not when the callback fires; e.g. the sequence move, move,
            // missionStatus sees 2 and reports the error.
            iterations++;
        }
        public void playMission(int missionID, Action<string, BotError> completion)
        {
            asyncWaitFor(1, () => { completion.InvokeIfNotNull("12", null); });
        }
        public void waitAtLocation(double seconds, Action<string, BotError> completion)
        {
            asyncWaitFor(1, () => { completion.InvokeIfNotNull("RESULT", null); });
        }
        public void missionStatus(int missionID, Action<string> completion)
        {
            if (iterations == 2) { // second result from pulling is a timeout 
                asyncWaitFor(1, () => { completion.InvokeIfNotNull("Error: Deadline"); });
            } else {
                asyncWaitFor(1, () => { completion.InvokeIfNotNull("RESULT_SUCCESS"); });
            }
            iterations++;
        }
        public void pullStatus(Action<string, BotError> completion)
        {
            asyncWaitFor(1, () => { completion.InvokeIfNotNull("RESULT_SUCCESS", null); });
        }
        public void stop(Action<BotError> completion)
        {
            asyncWaitFor(1, () => { completion.InvokeIfNotNull(null); });
        }

        ///	<summary>
        ///	Coroutine to asynchronously do a task in certain seconds.
        ///	</summary>
        private void asyncWaitFor(int seconds, Action completion)
        {
            // The coroutine yields before invoking, so the completion never runs inside the
            // calling method.
            MainThread.getInstance().StartCoroutine(asyncWaitForCoroutine(seconds, completion));
        }
    
        private IEnumerator asyncWaitForCoroutine(int sec, Action completion)
        {
            // WaitForSeconds follows scaled game time, so a zero time scale delays completions
            // indefinitely.
            yield return new WaitForSeconds(sec);
            completion.InvokeIfNotNull();
        }
    }
}
