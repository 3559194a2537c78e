// Part of the Unity engine stand-in: input (no keyboard, touch or sensors here: neutral values; a mouse button is held
// from the pointer-down to the pointer-up the player hands the UI, see ExecuteEvents).
namespace UnityEngine
{
    public static class Input
    {
        static readonly Gyroscope m_gyro = new Gyroscope();
        static readonly Compass m_compass = new Compass();
        static readonly LocationService m_location = new LocationService();

        /// <summary>
        /// Keys, buttons and axes always read false or zero here; Unity reports the real device
        /// state.
        /// </summary>
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKey(string name) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetKeyUp(string name) { return false; }
        internal static readonly bool[] m_held = new bool[3];

        public static bool GetMouseButton(int button) { return button >= 0 && button < m_held.Length && m_held[button]; }
        /// <summary>
        /// Always false here, even on the frame GetMouseButton turns true; Unity reports the frame
        /// of the press.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
        public static Touch GetTouch(int index) { return new Touch(); }

        /// <summary>
        /// Always zero here; Unity gives the pointer's position in pixels.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static bool mousePresent { get { return false; } }
        public static bool anyKey { get { return false; } }
        public static bool anyKeyDown { get { return false; } }
        public static string inputString { get { return ""; } }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static bool touchSupported { get { return false; } }
        public static bool multiTouchEnabled { get; set; }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }
        public static Gyroscope gyro { get { return m_gyro; } }
        public static Compass compass { get { return m_compass; } }
        public static LocationService location { get { return m_location; } }
        public static bool compensateSensors { get; set; }
        public static string[] GetJoystickNames() { return new string[0]; }
    }
}
