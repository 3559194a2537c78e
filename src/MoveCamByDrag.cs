/*
 * Pans the attached camera over the X/Z plane while the chosen mouse button is held and fewer than
 * two touches are down, then clamps it to a rectangle around its start position. Until setBounds
 * runs, both bounds are zero, so X and Z are clamped to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class MoveCamByDrag : MonoBehaviour
{
    public float dragSensitivity = 0.04f;

    private const float SENSITIVITY_DESKTOP = 0.04f;
    private const float SENSITIVITY_ANDROID = 0.02f;

    private Camera cam;
    private Vector3 initalPos;
    private Vector3 lowerBounds;
    private Vector3 upperBounds;
    private Vector3 origin;

    [Range(1, 3)]
    public int dragMouseButton;

    void OnEnable()
    {
        cam = GetComponent<Camera>();
    }

    private void Start()
    {
        initalPos = transform.position;
    }

    public void setBounds(float x, float y)
    {
        // For example, a start of (10,5,20) with setBounds(4,6) allows x in [8,12] and z in
        // [17,23]. Y is never clamped.
        lowerBounds = initalPos - new Vector3(x / 2.0f, 0f, y / 2.0f);
        upperBounds = initalPos + new Vector3(x / 2.0f, 0f, y / 2.0f);
    }
    void LateUpdate()
    {

        var isMouseMove = Input.GetMouseButton(dragMouseButton);

        // With two or more touches the camera is not moved or clamped.
        if (Input.touchCount < 2 && isMouseMove)
        {
            move();
            checkBounds();
        }
    }

    private void move()
    {
        float fov = cam.fieldOfView;
        Vector3 vector3 = new Vector3(0, 0, 0);
        // Axis deltas are subtracted, so the camera moves against the pointer motion.
        vector3.x -= Input.GetAxis("Mouse X") * dragSensitivity;
        vector3.z -= Input.GetAxis("Mouse Y") * dragSensitivity;
        var startPos = transform.position;
        var endPos = startPos;
        endPos.x += vector3.x;
        endPos.z += vector3.z;
        if (startPos != endPos)
        {
            // MoveTowards caps each step at deltaTime * sensitivity * fov. For example, 0.016 *
            // 0.04 * 60 allows at most 0.0384 units per frame.
            transform.position = Vector3.MoveTowards(startPos, endPos, Time.deltaTime * dragSensitivity * fov);
        }
    }

    private void checkBounds()
    {
        Vector3 boundedPosition = transform.position;
        boundedPosition.x = Mathf.Clamp(boundedPosition.x, lowerBounds.x, upperBounds.x);
        boundedPosition.z = Mathf.Clamp(boundedPosition.z, lowerBounds.z, upperBounds.z);
        transform.position = boundedPosition;
    }
}
