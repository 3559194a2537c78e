using System.Threading.Tasks;

namespace JallaRex.SpotAPI
{
    /// <summary>
    /// Checks and repairs of a loaded robot map before it is uploaded to the robot.
    /// </summary>
    public static class RobotMapTools
    {
        /// True when every waypoint of the map has its snapshot saved.
        public static bool validFiles(RobotMap map)
        {
            return map.isMapValid();
        }

        /// <summary>
        /// The map without its broken waypoints (and their edges), saved again; null when no
        /// waypoint is left.
        /// </summary>
        public static Task<RobotMap> fixEmptyWaypoints(RobotMap map)
        {
            map.removeWaypointsWithoutSnapshot();
            if (map.getAllWaypointsIDs().Count == 0) return Task.FromResult<RobotMap>(null);
            map.saveJsonGraph();
            return Task.FromResult(map);
        }
    }
}
