/*
 * Drives the AR session for speed mode. It loads the session prefab, sets up the speed-mode
 * manager, and places a waypoint for each floorplan slide not already captured in the current
 * time-travel mode. It then waits for tracking before calling back. Estimation measures how far
 * the user walks in the ground plane from a start pose aligned with the sheet, and finishing it
 * re-aligns the pose with an end point. Tracking forwards position and rotation events from the
 * event bus and reports state changes as ARTrackingStatus. All waiting goes through one coroutine
 * helper that polls a condition once per frame.
 */
namespace UcJobWalk.SpeedMode {
    using AmplitudeSDK;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using UcArFoundationExtensions;
    using UcCamera;
    using ZentaFen;
    using UcHoloplayer.DataModel;
    using UcJobWalk.UI;
    using RenraVo.SimpleUi;
    using RenraVo.SimpleUi.UI;
    using RenraVo.SimpleUi.Util;
    using UnityEngine;
    using UnityEngine.XR.ARFoundation;
    using static CollectionExtensions;
    using Object = UnityEngine.Object;
    using static CoreUnityExtensions;
    using static CoreStringExtensions;

    public class ARTrackingManager : MonoBehaviour{
        /// <summary>
        /// Cached by shared(). It stays null if the singleton lookup throws, and the next call
        /// tries again.
        /// </summary>
        private static ARTrackingManager _instance;
        public static float minTutorialStep2DistanceInMeters = 6f;

        /// <summary>
        /// Set when the session first reaches tracking. getStatus uses it to tell a lost session
        /// from one that is still starting.
        /// </summary>
        private bool isARinitialized = false;
        public JwaSpeedModeManager trackerManager;
        public GameObject trackerManagerGO;
        /// <summary>
        /// Ground-plane position (world x, z) where the running estimation started.
        /// </summary>
        private Vector2 startPointEstimation;
        /// <summary>
        /// The estimation loop reads both flags. Either one ends the loop, and together they decide
        /// between success and the canceled error.
        /// </summary>
        private bool _cancelEstimation = false;
        private bool _doneEstimation = false;
        private bool _cancelTracking = false;
        /// <summary>
        /// Last state seen, so status callbacks fire only when the state changes.
        /// </summary>
        ARSessionState currentState;
        

        /// <summary>
        /// Resolves the singleton on first use. An exception is logged, and null is returned in
        /// that case.
        /// </summary>
        public static ARTrackingManager shared() {
            if (_instance == null) {
                try {
                    _instance =  Singleton.instance<ARTrackingManager>();
                } catch (Exception e) {
                    Log.e(e);
                    
                }
            }
            return _instance;
        }

        /// <summary>
        /// The manager comes from inject and is handed the floorplan object and slide it works on.
        /// </summary>
        JwaSpeedModeManager getSpeedModeMngr(GameObject targetFloorplanGameObject, Slide targetFloorplan) {
            var speedMode =  this.inject<JwaSpeedModeManager>();
            speedMode.targetFloorplanGameObject = targetFloorplanGameObject;
            speedMode.targetFloorplan = targetFloorplan;
            return speedMode;
        }

        /// <summary>
        /// Tears down any earlier session, starts location services and loads the session prefab.
        /// It then polls with timeout -1, so the wait ends only when tracking is reached and only
        /// onSuccess is called.
        /// </summary>
        public void initializeARSession(GameObject targetFloorplanGameObject, Slide targetFloorplan, Action onSuccess, Action onError) {
            deleteARSession();
            Input.location.Start();
            trackerManagerGO = RenraVo.SimpleUi.Util.IO.loadPrefab("ARSessionOriginForSpeedMode");
            trackerManager = getSpeedModeMngr(targetFloorplanGameObject, targetFloorplan);      
            // This runs after trackerManager is set, because every waypoint's billboard and height
            // use the manager's AR camera.
            fillWith3dWaypoints(targetFloorplan, targetFloorplanGameObject);
            runUntilCondition(
                condition: () => {
                    // The condition returns true to keep waiting. Reaching tracking marks the
                    // session as initialized and ends the loop.
                    if (trackerState() == ARSessionState.SessionTracking) {
                        isARinitialized = true;
                        return false;
                    }
                    return true;
                },
                timeout: -1,
                onSuccess,
                onError
                );
        }

        public void resetAR() {
            // Does nothing when no session has been created.
            trackerManager?.reset();
        }

        /// <summary>
        /// Clears the initialized flag, destroys the floorplan object, the manager's object and the
        /// session prefab, and stops location services.
        /// </summary>
        public void deleteARSession() {
            isARinitialized = false;
            if (trackerManager != null) {
                if (trackerManager.targetFloorplanGameObject != null) {
                     trackerManager.targetFloorplanGameObject.aEx_destroy();
                }
                trackerManager.gameObject.aEx_destroy(true);
            }
            if (trackerManagerGO != null) {
                trackerManagerGO.aEx_destroy();
            }
            Input.location.Stop();
        }

        public bool isARSessionRunning() {
            return trackerManager != null;
        }

        /// <summary>
        /// Adds a Wrapper child scaled by the floorplan size in x and z, with y kept at 1, so
        /// waypoints placed in it spread over the plan. The floorplan itself is rotated to north
        /// and scaled only when its scale is non-zero.
        /// </summary>
        void fillWith3dWaypoints(Slide targetFloorplan, GameObject goOfFloorplan) {

            var sizeWrapper = goOfFloorplan.aEx_addChild(new GameObject("Wrapper"));
            if (targetFloorplan.floorplanDetails != null) {
                var size = targetFloorplan.floorplanDetails.size;
                if (size != null) {
                    sizeWrapper.transform.localScale = new Vector3(
                        (float) size.x,
                        1f,
                        (float) size.y);
                }
                if (targetFloorplan.floorplanDetails.scale != 0) {
                    goOfFloorplan.transform.rotation = Quaternion.Euler(0,targetFloorplan.floorplanDetails.northRotation,0);
                    goOfFloorplan.transform.localScale = Vector3.one * targetFloorplan.floorplanDetails.scale;            
                }

                // Only slides not captured in the current time-travel mode get a waypoint. A null
                // node list gives null here, and no waypoints are added.
                var slides = targetFloorplan.slideNodesV2?
                        .Filter(x => FloorplanManagerV2.instance()
                            .wasSlideCapturedDuringCurrentTimeTravelMode(x) == false);
                if (slides.isNullOrEmpty() == false)
                    slides.ForEach((x) => {
                        var _ = IO.loadPrefab("JwaArWaypoint");
                        UnityEngine.Billboard bb = _.GetComponentInChildren<UnityEngine.Billboard>();
                        bb.TargetTransform = trackerManager.arCamera.transform;
                        var newWp = sizeWrapper.aEx_addChild(_, true);
                        var wp = newWp.GetComponent<JwaArWaypoint>();
                        wp.slide = x;
                        // Each waypoint is lifted to the camera's current height. It is then given
                        // a world scale of one, so the wrapper's size scaling does not stretch it.
                        newWp.transform.position = new Vector3(newWp.transform.position.x,
                            trackerManager.arCamera.transform.position.y, newWp.transform.position.z);
                        newWp.transform.setGlobalScale(Vector3.one);
                });
            }
        }

        /// <summary>
        /// A minimumDistance of -1 keeps the loop running until finishEstimation or
        /// cancelEstimation is called. Otherwise the loop ends once the walked distance reaches the
        /// minimum: a start at (0,0) and a current position of (3,4) give 5, which ends a run with
        /// a minimum of 5.
        /// </summary>
        public void startEstimation(
            Vector2 originOnSheet,
            long minimumDistance,
            Action onSuccess,
            Action<ARTrackingStatus> onStatusChanged,
            Action<ARTrackingError> onError,
            Action<float> onDistanceUpdate = null)
        {
            if (trackerState()  == ARSessionState.SessionTracking) {
                // Both flags are cleared so that a finish or cancel from an earlier run does not
                // end this one at once.
                _doneEstimation = _cancelEstimation = false;
                // The AR pose is aligned with the sheet origin before the start position is read,
                // so the distance is measured from the aligned pose.
                trackerManager.alignCurrentArPoseWithSheetPos(originOnSheet);
                var startPos = this.trackerManager.getCurrentUserWorldPos();
                startPointEstimation = new Vector2(startPos.x, startPos.z);

                runUntilCondition(
                    () => {
                        // Returning false stops the loop, and both finish and cancel stop it here.
                        if (_cancelEstimation || _doneEstimation) return false;

                        var newPos = trackerManager.getCurrentUserWorldPos();
                        var trackedDocumentedDistance = Vector2.Distance(
                            startPointEstimation,
                            new Vector2(newPos.x, newPos.z)
                        );
                        onDistanceUpdate?.InvokeIfNotNull(trackedDocumentedDistance);
                        return  minimumDistance == -1 || trackedDocumentedDistance < minimumDistance;
                    },
                    -1,
                    onSuccess:
                    () => {
                        // Cancel is reported only when finish was not also called. With both flags
                        // set, success wins.
                        if (_cancelEstimation == true && _doneEstimation == false) {
                            onError?.InvokeIfNotNull(new ARTrackingError("Estimation canceled"));
                        }
                        else {
                            onSuccess?.InvokeIfNotNull();
                        }

                    },
                    onError: () => {
                        onError?.InvokeIfNotNull(new ARTrackingError("Tracking timeout, try again"));
                    },
                    onUpdate: () => {
                        // Checked every frame, so a change of tracking state is reported while the
                        // user walks.
                        if (trackerState() != currentState) {
                            currentState = trackerState();
                            onStatusChanged?.InvokeIfNotNull(getStatus(currentState));
                        }
                    }
                    );
                return;
            }
            // Reached when the session is not tracking at the start, in which case no loop is
            // started.
            onError?.InvokeIfNotNull(
                new ARTrackingError("Lost tracking, please reinitialize")
            );
        }


        /// <summary>
        /// Marks the run as done and re-aligns the pose with the end point. The loop sees the flag
        /// on its next frame and reports success.
        /// </summary>
        public void finishEstimation(Vector2 endPointOnSheet) {
            _doneEstimation = true;
            var newPos = this.trackerManager.getCurrentUserWorldPos();
            startPointEstimation = new Vector2(newPos.x, newPos.z);
            trackerManager.alignCurrentArPoseWithSheetPos(endPointOnSheet);
        }

        public void cancelEstimation() {
            _cancelEstimation = true;
        }

        /// <summary>
        /// Sends the current status once, then on each position or rotation event checks for a
        /// state change before passing the value on. The listeners stay until cancelTracking
        /// removes them.
        /// </summary>
        public void startTracking(Vector2 originOnSheet, Action<ARTrackingStatus> onStatusChanged, Action<Vector2> onPositionChanged, Action<Quaternion> onRotationChanged, Action<ARTrackingError> onError) {
            currentState =  trackerState();
            if (currentState  == ARSessionState.SessionTracking) {

                onStatusChanged?.InvokeIfNotNull(getStatus(currentState));

                // Listeners are registered under this object and the event name, which is how
                // cancelTracking removes them.
                EventBus.AddEventListener(this, "userPosIn0to1SheetSpaceUpdate", (Vector2 pos) => {
                    if (trackerState() != currentState) {
                        currentState = trackerState();
                        onStatusChanged?.InvokeIfNotNull(getStatus(currentState));
                    }
                    onPositionChanged?.InvokeIfNotNull(pos);
                });

                EventBus.AddEventListener(this, "userRotIn0to1SheetSpaceUpdate", (Quaternion rot) => {
                    if (trackerState() != currentState) {
                        currentState = trackerState();
                        onStatusChanged?.InvokeIfNotNull(getStatus(currentState));
                    }
                    onRotationChanged?.InvokeIfNotNull(rot);

                });
                return;
            }
            onError?.InvokeIfNotNull(
                new ARTrackingError("Not tracking, please reinitialize")
            );
        }

        /// <summary>
        /// Removes earlier waypoint listeners before adding new ones.
        /// </summary>
        public void monitorEventWaypointEnterExit(Func<Slide, Task> onEnter, Action<Slide> onLeft)
        {
            stopMonitorEventWaypointEnterExit();
            // The task returned by onEnter is not awaited; its errors go to LogTaskErrors.
            EventBus.AddEventListener(this, "USER_ENTER_AR_WAYPOINT", (Slide slide) => { onEnter(slide).LogTaskErrors();});
            EventBus.AddEventListener(this, "USER_LEFT_AR_WAYPOINT",  (Slide slide) => { onLeft?.InvokeIfNotNull(slide);});
        }

        public void stopMonitorEventWaypointEnterExit() {
            EventBus.RemoveEventListener(this, "USER_ENTER_AR_WAYPOINT");
            EventBus.RemoveEventListener(this, "USER_LEFT_AR_WAYPOINT");
        }

        /// <summary>
        /// SessionInitializing after the first tracking counts as lost, and before it as
        /// initializing. Every state other than these two maps to error.
        /// </summary>
        public static ARTrackingStatus getStatus(ARSessionState state) {
            if (state  == ARSessionState.SessionTracking) {
                return ARTrackingStatus.good;
            }
            if (state == ARSessionState.SessionInitializing) {
                if (shared().isARinitialized) {
                    return ARTrackingStatus.lost;
                }
                return ARTrackingStatus.initializing;
            }
            return ARTrackingStatus.error;
        }

        /// <summary>
        /// Re-aligns only while tracking and ignores other states. Alignment errors are logged, not
        /// thrown.
        /// </summary>
        public void adjustUserPositionWhileTracking(Vector2 originOnSheet) {
            if (trackerState()  == ARSessionState.SessionTracking) {
                try {
                    trackerManager.alignCurrentArPoseWithSheetPos(originOnSheet);
                }
                catch (Exception e) {
                    Log.e(e);
                }
            }
        }

        /// <summary>
        /// Removes every listener added by startTracking and monitorEventWaypointEnterExit.
        /// </summary>
        public void cancelTracking() {
            _cancelTracking = true;
            EventBus.RemoveEventListener(this, "userPosIn0to1SheetSpaceUpdate");
            EventBus.RemoveEventListener(this, "userRotIn0to1SheetSpaceUpdate");
            stopMonitorEventWaypointEnterExit();
        }

        /// <summary>
        /// Reads the static ARSession state, so no manager or session from this class is needed.
        /// </summary>
        public static bool isARSupported() {
            return ARSession.state != ARSessionState.Unsupported;
        }

        /// <summary>
        /// Every state check in this class goes through this query on ARSubsystemManagerV2 for this
        /// component.
        /// </summary>
        public ARSessionState trackerState() {
            return ARSubsystemManagerV2.instance(this).systemState;
        }

        private void runUntilCondition(Func<bool> condition, int timeout, Action onSuccess, Action onError, Action onUpdate = null) {
            this.StartCoroutine(runUntilConditionEnum(condition, timeout, onSuccess, onError, onUpdate));
        }

        /// <summary>
        /// Calls onUpdate and then waits for the end of the frame, repeating while the condition
        /// returns true. Timeout -1 turns off expiry, and every caller here passes -1, so the loop
        /// ends only through the condition and then calls onSuccess.
        /// </summary>
        private IEnumerator runUntilConditionEnum(Func<bool> condition, int timeout, Action onSuccess, Action onError, Action onUpdate) {

            DateTime expireTime = DateTime.UtcNow.AddSeconds(timeout);
            Func<bool> condBool = () => (timeout == -1) ? condition() : condition() || !(DateTime.Compare(DateTime.UtcNow, expireTime) > 0);
            
            while (condBool()) {
                onUpdate?.InvokeIfNotNull();
                yield return new WaitForEndOfFrame();
            }

            if ((timeout != -1 && (DateTime.Compare(DateTime.UtcNow, expireTime) > 0))) {
                onError?.InvokeIfNotNull();
            }
            else {
                onSuccess?.InvokeIfNotNull();
            }
        }
    }
}
