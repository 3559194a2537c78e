using System.Linq;
using UnityEngine;

namespace JallaRex
{
    /// <summary>
    /// Reads a connected gamepad for driving the robot: the left stick moves, the right stick turns.
    /// Without a gamepad hasHardwareJoystick is false and the on-screen joysticks are used.
    /// </summary>
    public class HardwareJoysticks : MonoBehaviour
    {
        public bool hasHardwareJoystick
        {
            get { return Input.GetJoystickNames().Any(name => !string.IsNullOrEmpty(name)); }
        }

        public Vector2 getLeftJoystick()
        {
            return new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        }

        public Vector2 getRightJoystick()
        {
            return new Vector2(Input.GetAxis("RightHorizontal"), Input.GetAxis("RightVertical"));
        }
    }
}
