using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Elraria.Api;
using Elraria.Api.GraphNav;
using Google.Protobuf;

namespace JallaRex.SpotAPI
{
    /// <summary>
    /// A recorded robot map: waypoints and edges held in memory, their snapshots saved as files in
    /// the map's folder (one file per snapshot id), the fiducials seen while recording and the home
    /// waypoint. Edges are keyed by their combined id, snapshots by their snapshot id.
    /// </summary>
    public class RobotMap
    {
        public string id;
        public string folder;
        public string homeWaypointID;
        public List<int> fiducials = new List<int>();

        private Dictionary<string, Waypoint> waypoints = new Dictionary<string, Waypoint>();
        private Dictionary<string, Edge> edges = new Dictionary<string, Edge>();

        public RobotMap(string id, string folder)
        {
            this.id = id;
            this.folder = folder;
        }

        public void clear()
        {
            waypoints.Clear();
            edges.Clear();
            fiducials.Clear();
            homeWaypointID = null;
            if (Directory.Exists(snapshotFolder()))
                Directory.Delete(snapshotFolder(), true);
        }

        public void setHomeWaypointID(string waypointID)
        {
            homeWaypointID = waypointID;
        }

        public void addFiducial(List<AprilTagProperties> tags)
        {
            foreach (var tag in tags)
            {
                if (!fiducials.Contains(tag.TagId))
                    fiducials.Add(tag.TagId);
            }
        }

        public bool hasWaypoint(string waypointID)
        {
            return waypoints.ContainsKey(waypointID);
        }

        public bool hasEdge(string combinedID)
        {
            return edges.ContainsKey(combinedID);
        }

        public List<string> getAllWaypointsIDs()
        {
            return waypoints.Keys.ToList();
        }

        public List<string> getAllEdgesIDs()
        {
            return edges.Keys.ToList();
        }

        public Task<BotError> addWaypoint(Waypoint waypoint, WaypointSnapshot snapshot)
        {
            waypoints[waypoint.Id] = waypoint;
            return saveSnapshot(waypoint.SnapshotId, snapshot);
        }

        public Task<BotError> addEdge(Edge edge, EdgeSnapshot snapshot)
        {
            edges[edge.combinedID()] = edge;
            return saveSnapshot(edge.SnapshotId, snapshot);
        }

        public Task<Waypoint> getWaypointByID(string waypointID)
        {
            waypoints.TryGetValue(waypointID, out var waypoint);
            return Task.FromResult(waypoint);
        }

        public Task<Edge> getEdgeByID(string combinedID)
        {
            edges.TryGetValue(combinedID, out var edge);
            return Task.FromResult(edge);
        }

        public async Task<WaypointSnapshot> getWaypointSnapshotByID(string snapshotID)
        {
            return WaypointSnapshot.Parser.ParseFrom(await readSnapshot(snapshotID));
        }

        public async Task<EdgeSnapshot> getEdgeSnapshotByID(string snapshotID)
        {
            return EdgeSnapshot.Parser.ParseFrom(await readSnapshot(snapshotID));
        }

        /// <summary>
        /// A map can be localized on when it holds waypoints and every waypoint's snapshot is saved.
        /// </summary>
        public bool isMapValid()
        {
            return waypoints.Count > 0 && waypoints.Values.All(w => File.Exists(snapshotPath(w.SnapshotId)));
        }

        private string snapshotFolder()
        {
            return Path.Combine(folder, "snapshots");
        }

        private string snapshotPath(string snapshotID)
        {
            return Path.Combine(snapshotFolder(), snapshotID);
        }

        private async Task<BotError> saveSnapshot(string snapshotID, IMessage snapshot)
        {
            if (string.IsNullOrEmpty(snapshotID))
                return new BotError("No snapshot id", BotErrorCode.none);
            Directory.CreateDirectory(snapshotFolder());
            byte[] bytes = snapshot?.ToByteArray() ?? new byte[0];
            using (var stream = File.Create(snapshotPath(snapshotID)))
                await stream.WriteAsync(bytes, 0, bytes.Length);
            if (new FileInfo(snapshotPath(snapshotID)).Length == 0)
                return new BotError("Snapshot " + snapshotID + " saved empty", BotErrorCode.zeroFileSaved);
            return null;
        }

        private async Task<byte[]> readSnapshot(string snapshotID)
        {
            if (!File.Exists(snapshotPath(snapshotID)))
                return new byte[0];
            using (var stream = File.OpenRead(snapshotPath(snapshotID)))
            {
                var bytes = new byte[stream.Length];
                await stream.ReadAsync(bytes, 0, bytes.Length);
                return bytes;
            }
        }
    }
}
