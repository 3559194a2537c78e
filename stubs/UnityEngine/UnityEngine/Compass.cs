// Part of the Unity engine stand-in: a compass pointing north.
namespace UnityEngine
{
    public class Compass
    {
        public bool enabled { get; set; }
        public float magneticHeading { get { return 0f; } }
        public float trueHeading { get { return 0f; } }
        public float headingAccuracy { get { return 0f; } }
        public Vector3 rawVector { get { return Vector3.zero; } }
        public double timestamp { get { return 0.0; } }
    }
}
