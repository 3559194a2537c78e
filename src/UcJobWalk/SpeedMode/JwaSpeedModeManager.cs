using System;
using System.Threading.Tasks;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcJobWalk.SpeedMode
{
    /// <summary>
    /// The AR side of speed mode: where the user (the AR camera) stands on the floor plan, the
    /// speed-mode settings (kept in PlayerPrefs), and continuous capture: every
    /// continuousCaptureDistance metres walked, a photo is taken at the waypoint the user is close
    /// to, else at the user's place on the sheet; the walked share is broadcast in percent. Every
    /// frame the user's place (0..1 on the sheet) and heading are broadcast.
    /// </summary>
    public class JwaSpeedModeManager : MonoBehaviour
    {
        public const string EVENT_CONTINUOUS_CAPTURE_IN_PROGRESS = "event continuous capture in progress";

        public static int speedModeAutoCaptureCountdown
        {
            get { return PlayerPrefs.GetInt("speedModeAutoCaptureCountdown", 3); }
            set { PlayerPrefs.SetInt("speedModeAutoCaptureCountdown", value); }
        }

        public static float continuousCaptureDistance
        {
            get { return PlayerPrefs.GetFloat("continuousCaptureDistance", 1); }
            set { PlayerPrefs.SetFloat("continuousCaptureDistance", value); }
        }

        public static bool speedModeTimerTooltipsShown
        {
            get { return PlayerPrefs.GetInt("speedModeTimerTooltipsShown", 0) == 1; }
            set { PlayerPrefs.SetInt("speedModeTimerTooltipsShown", value ? 1 : 0); }
        }

        public GameObject targetFloorplanGameObject;
        public Slide targetFloorplan;
        public Camera arCamera;
        public float speedModeAutoCaptureDistance = 1.5f;
        public bool speedModeAdjustUserPosWhenCaptured = true;
        public bool isContinuousCapture;
        public Slide currentSlideTheUserIsCloseTo;

        void OnEnable()
        {
            if (arCamera == null) arCamera = GetComponentInChildren<Camera>() ?? Camera.main;
            EventBus.AddEventListener<bool>(this, SpeedModeTrackingButtons.EVENT_CONTINUOUS_CAPTURE_CLICKED, on => isContinuousCapture = on);
            EventBus.AddEventListener<Slide>(this, JwaArWaypoint.USER_ENTER_AR_WAYPOINT, s => currentSlideTheUserIsCloseTo = s);
            EventBus.AddEventListener<Slide>(this, JwaArWaypoint.USER_LEFT_AR_WAYPOINT, s => {
                if (currentSlideTheUserIsCloseTo == s) currentSlideTheUserIsCloseTo = null;
            });
        }

        public Vector3 getCurrentUserWorldPos()
        {
            return arCamera != null ? arCamera.transform.position : Vector3.zero;
        }

        public Quaternion getCurrentUserWorldRot()
        {
            return arCamera != null ? arCamera.transform.rotation : Quaternion.identity;
        }

        /// <summary>
        /// The sheet on the ground, 0..1 across: ARTrackingManager's "Wrapper", stretched to the
        /// sheet's size, that holds the waypoints.
        /// </summary>
        private Transform sheet => targetFloorplanGameObject.transform.Find("Wrapper") ?? targetFloorplanGameObject.transform;

        /// <summary>
        /// Moves the floor plan on the ground so that its point sheetPos (0..1 on the sheet) lies
        /// under the user.
        /// </summary>
        public void alignCurrentArPoseWithSheetPos(Vector2 sheetPos)
        {
            if (targetFloorplanGameObject == null) return;
            var plan = targetFloorplanGameObject.transform;
            var user = getCurrentUserWorldPos();
            var offset = sheet.TransformPoint(new Vector3(sheetPos.x, 0, sheetPos.y)) - plan.position;
            plan.position = new Vector3(user.x - offset.x, plan.position.y, user.z - offset.z);
        }

        public void reset()
        {
            isContinuousCapture = false;
            currentSlideTheUserIsCloseTo = null;
        }

        private Func<Vector2, Task> captureNewAt;
        private Func<Slide, Task> captureAtWaypoint;
        private TaskCompletionSource<bool> continuousRun;
        private Vector3 lastCapturePos;
        private bool capturing;

        /// <summary>
        /// Runs until isContinuousCapture turns false; a failed capture ends it with that error.
        /// </summary>
        public Task StartContinuousCapture(Func<Vector2, Task> captureNewAt, Func<Slide, Task> captureWaypoint)
        {
            this.captureNewAt = captureNewAt;
            captureAtWaypoint = captureWaypoint;
            resetContiniousCaptureValues();
            continuousRun = new TaskCompletionSource<bool>();
            return continuousRun.Task;
        }

        public void resetContiniousCaptureValues()
        {
            lastCapturePos = getCurrentUserWorldPos();
            EventBus.Broadcast(EVENT_CONTINUOUS_CAPTURE_IN_PROGRESS, 0f);
        }

        void Update()
        {
            // The user's place and heading on the sheet, for ARTrackingManager's listeners (the user's marker).
            if (targetFloorplanGameObject != null)
            {
                EventBus.Broadcast("userPosIn0to1SheetSpaceUpdate", getUserPosOnSheet());
                EventBus.Broadcast("userRotIn0to1SheetSpaceUpdate", Quaternion.Inverse(targetFloorplanGameObject.transform.rotation) * getCurrentUserWorldRot());
            }
            if (continuousRun == null || capturing) return;
            if (!isContinuousCapture)
            {
                continuousRun.TrySetResult(true);
                continuousRun = null;
                return;
            }
            var pos = getCurrentUserWorldPos();
            float walked = Vector2.Distance(new Vector2(lastCapturePos.x, lastCapturePos.z), new Vector2(pos.x, pos.z));
            float progress = Mathf.Min(100f, walked / Mathf.Max(0.01f, continuousCaptureDistance) * 100f);
            EventBus.Broadcast(EVENT_CONTINUOUS_CAPTURE_IN_PROGRESS, progress);
            if (progress >= 100f) capture();
        }

        private async void capture()
        {
            capturing = true;
            try
            {
                if (currentSlideTheUserIsCloseTo != null) await captureAtWaypoint(currentSlideTheUserIsCloseTo);
                else await captureNewAt(getUserPosOnSheet());
                resetContiniousCaptureValues();
            }
            catch (Exception e)
            {
                continuousRun?.TrySetException(e);
                continuousRun = null;
            }
            finally
            {
                capturing = false;
            }
        }

        private Vector2 getUserPosOnSheet()
        {
            if (targetFloorplanGameObject == null) return Vector2.zero;
            var local = sheet.InverseTransformPoint(getCurrentUserWorldPos());
            return new Vector2(local.x, local.z);
        }
    }
}
