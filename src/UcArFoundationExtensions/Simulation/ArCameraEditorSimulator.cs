using UnityEngine;
using UnityEngine.SpatialTracking;
using UnityEngine.XR.ARFoundation;
using static CoreUnityExtensions;
using static RenraVo.SimpleUi.Util.SystemHelper;

namespace UcArFoundationExtensions.Simulation
{
  // Switches off ARCameraBackground, TrackedPoseDriver-based camera movement when
  // unity runs in editor, so no webcam is used and SimulatedCameraMovement is active in game
  // view.
  // Returns to AR-ready state when the scene is loaded outside the editor.
  [RequireComponent(typeof(TrackedPoseDriver))]
  [RequireComponent(typeof(SimulatedCameraMovement))]
  public class ArCameraEditorSimulator : MonoBehaviour
  {
    void Awake()
    {
      if (!isRunningInUnityEditor())
        setARCameraEnabled(true);
    }

    /// <summary>
    /// OnValidate runs only in the editor, so the disabled state is saved into the scene; builds
    /// rely on Awake to switch tracking back on.
    /// </summary>
    void OnValidate() => setARCameraEnabled(false);

    void setARCameraEnabled(bool b)
    {
      GetComponent<TrackedPoseDriver>().aEx_setEnabled(b);
      GetComponent<ARCameraBackground>().aEx_setEnabled(b);
      // Simulation is always the inverse of real tracking, so only one source moves the camera.
      GetComponent<SimulatedCameraMovement>().aEx_setEnabled(!b);
    }
  }
}
