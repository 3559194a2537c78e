using System.Linq;
using UnityEngine;

namespace JallaRex
{
    /// <summary>
    /// Reads a connected game controller: the left stick drives, the right stick turns and tilts.
    /// </summary>
    public class HardwareJoysticks : MonoBehaviour
    {
        public bool hasHardwareJoystick => Input.GetJoystickNames().Any(name => !string.IsNullOrEmpty(name));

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
