using UnityEngine;
using UnityEngine.Events;
using UcInput;

/// <summary>
/// Left-mouse drags rotate the camera. Rotation goes through a RotationFuser on the same object
/// when one exists, otherwise it is applied straight to the transform.
/// </summary>
public class SimpleCameraController : MonoBehaviour {

    private bool useRotFuser;

    private bool rotating;
    private Vector2 origin;

    public bool allowRotation = true;
    public float horizontalSpeed = 2f;
    public float verticalSpeed = 2f;

    public bool allowZooming = true;

    public bool allowMoving = true;

    public event UnityAction<float, float> OnRotation;

    private void OnEnable() {
        if (allowZooming) {
            // Adds a ZoomableV2 only when none exists, so disabling and re-enabling does not stack
            // duplicates.
            if (GetComponent<ZoomableV2>() == null) {
                this.gameObject.AddComponent<ZoomableV2>();
            }
        }

    }

    private void Start() {

        RotationFuser rotFuser = GetComponent<RotationFuser>();
        resetOrigin();

        if (rotFuser != null) {
            useRotFuser = true;
            // The subscription is made once here, so useRotFuser stays false unless a
            // RotationFuser is present at Start.
            OnRotation += rotFuser.OnTouchRotationUpdate;
        } else {
            Debug.LogWarning("Found NO rotation fusion component, will pass rotation values directly to the cameras tranform");
        }

    }

    private void Update() {

        if (allowRotation) {
            if (Input.GetMouseButtonDown(0)) {
                origin = Input.mousePosition;
                rotating = true;
            }

            if (Input.GetMouseButtonUp(0)) {
                rotating = false;
            }

            // The offset is measured from the press point, not from the last frame, so holding the
            // pointer still away from it keeps rotating at a steady rate every frame.
            if (rotating) {
                rotate(Input.mousePosition, origin);
            }

        }
    }

    /// <summary>
    /// Rotates the camera according to the distance.
    /// </summary>
    /// <param name="curPos">The current position of the finger.</param>
    /// <param name="origin">The neutral position of the finger.</param>
    private void rotate(Vector2 curPos, Vector2 origin) {

        // see if this worked
        if (origin.x < 0) {
            // A negative x means no press has been recorded yet; resetOrigin parks the origin at
            // -10000.
            return;
        }
        // Transform pixel coordonate to [0|1] cordonation.
        Vector3 normalized = Camera.main.ScreenToViewportPoint(curPos - origin);

        // rotate the camera comme on the yaxis as on the xaxis.
        if (useRotFuser && OnRotation != null) {
            // The fuser receives both values with the opposite sign to the direct path below.
            OnRotation(normalized.y * verticalSpeed, -normalized.x * horizontalSpeed);
        } else {
            // Pitch uses the local right axis and yaw uses world up, so no roll builds up.
            transform.RotateAround(transform.position, transform.right, -normalized.y * verticalSpeed);
            transform.RotateAround(transform.position, Vector3.up, normalized.x * horizontalSpeed);
        }

    }

    /// <summary>
    /// Resets the origin to an arbitrary number.
    /// </summary>
    private void resetOrigin() {
        origin = new Vector2(-10000, -10000);
    }



}
