using UnityEngine;

namespace UcArFoundationExtensions.Simulation
{
  // Moves the AR camera without an AR device: the arrow keys (or WASD) walk, dragging with the
  // right mouse button looks around.
  public class SimulatedCameraMovement : MonoBehaviour
  {
    public float walkSpeed = 1.5f;
    public float lookSpeed = 3f;

    void Update()
    {
      transform.Translate(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * walkSpeed * Time.deltaTime);
      if (Input.GetMouseButton(1))
      {
        transform.Rotate(Vector3.up, Input.GetAxis("Mouse X") * lookSpeed, Space.World);
        transform.Rotate(Vector3.right, -Input.GetAxis("Mouse Y") * lookSpeed, Space.Self);
      }
    }
  }
}
