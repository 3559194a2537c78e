// Part of the Unity engine stand-in: location service (no GPS here: Start leaves it stopped).
namespace UnityEngine
{
    public class LocationService
    {
        public bool isEnabledByUser { get { return false; } }
        public LocationServiceStatus status { get; private set; } = LocationServiceStatus.Stopped;
        public LocationInfo lastData { get { return new LocationInfo(); } }
        public void Start() { }
        public void Start(float desiredAccuracyInMeters) { }
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters) { }
        public void Stop() { status = LocationServiceStatus.Stopped; }
    }
}
