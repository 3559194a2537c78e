/*
 * Keeps a robot map's graph in memory and its snapshot payloads on disk. addWaypoint and addEdge
 * record a graph entry and write its protobuf snapshot to a file named by the snapshot id, and the
 * get…SnapshotByID methods read those files back and parse them. saveJsonGraph and loadJsonGraph
 * persist only the graph part, as graph.json in the same folder, so a usable map needs both the
 * JSON and the snapshot files. isMapValid and removeWaypointsWithoutSnapshot compare the in-memory
 * waypoints against the files. create and load tie a map to the project's DogWalkMap record and
 * its folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Elraria.Api;
using Elraria.Api.GraphNav;
using Google.Protobuf;
using Newtonsoft.Json.Linq;
using RenraVo.SimpleUi.Util;
using CaldaDor.DataModel;
using UcHoloplayer.DataModel;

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
        /// <summary>
        /// Holds each tag id once, because addFiducial skips ids already present; loadJsonGraph
        /// replaces the whole list.
        /// </summary>
        public List<int> fiducials = new List<int>();

        private Dictionary<string, Waypoint> waypoints = new Dictionary<string, Waypoint>();
        /// <summary>
        /// Keyed by combinedID(), so hasEdge, getEdgeByID and the graph loaders must all use that
        /// same key.
        /// </summary>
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
            // snapshotFolder is the map folder itself, so this recursive delete also removes
            // graph.json.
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
            // The graph entry is stored before the snapshot is written, so a failed save still
            // leaves the waypoint in the map until removeWaypointsWithoutSnapshot drops it.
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
            // An unknown id yields null in a completed task rather than an exception.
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
            // A missing file reaches the parser as zero bytes, which gives a default, empty
            // message; loadMap then sees a zero-length ByteString.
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
            // An empty map is invalid. A zero-length snapshot file still counts as present here,
            // unlike in removeWaypointsWithoutSnapshot.
            return waypoints.Count > 0 && waypoints.Values.All(w => File.Exists(snapshotPath(w.SnapshotId)));
        }

        private string snapshotFolder()
        {
            return folder;
        }

        private string snapshotPath(string snapshotID)
        {
            return Path.Combine(snapshotFolder(), snapshotID);
        }

        private async Task<BotError> saveSnapshot(string snapshotID, IMessage snapshot)
        {
            // Returns BotErrorCode.none, not zeroFileSaved, so getLastWaypointEdge does not retry
            // a waypoint rejected here.
            if (string.IsNullOrEmpty(snapshotID))
                return new BotError("No snapshot id", BotErrorCode.none);
            Directory.CreateDirectory(snapshotFolder());
            // A null snapshot is written as an empty file, and so is a message with only default
            // fields; both then fail the length check below.
            byte[] bytes = snapshot?.ToByteArray() ?? new byte[0];
            using (var stream = File.Create(snapshotPath(snapshotID)))
                await stream.WriteAsync(bytes, 0, bytes.Length);
            // The length is read back from disk after the stream is disposed, so it reflects what
            // was actually written.
            if (new FileInfo(snapshotPath(snapshotID)).Length == 0)
                return new BotError("Snapshot " + snapshotID + " saved empty", BotErrorCode.zeroFileSaved);
            return null;
        }

        private DogWalkMap dogWalkMap;

        public DogWalkMap getDogWalkMap()
        {
            return dogWalkMap;
        }

        public string getHomeWaypointID()
        {
            return homeWaypointID;
        }

        /// <summary>
        /// A new map named mapName: the project's map record (its map container made if the project has none yet) and
        /// its folder "SpotMaps/&lt;map id&gt;", where the project's sync keeps a map's files.
        /// </summary>
        public static RobotMap create(string mapName, Project project, SlideContainer slideContainer)
        {
            // The map id is a new GUID, and the same id names the record and the folder.
            var dogWalk = DogWalkDataModel.createDogWalkMapFolder(System.Guid.NewGuid().ToString(), project, slideContainer, project.getProjectFolder(true));
            dogWalk.name = mapName;
            dogWalk.sheetSlideIds = new List<long>();
            // dogWalkMap is set only here and in loadJsonGraph, so a map built with the
            // constructor skips the qrCode update in saveJsonGraph.
            return new RobotMap(dogWalk.id, mapFolder(project, dogWalk).getFullPath()) { dogWalkMap = dogWalk };
        }

        public static RobotMap createTestMap(FileX folder)
        {
            // Has no DogWalkMap, so saving it writes graph.json only.
            return new RobotMap("test", folder.getFullPath());
        }

        private static FileX mapFolder(Project project, DogWalkMap dogWalk)
        {
            return DogWalkDataModel.getDogWalkMapFolder(dogWalk, project.getProjectFolder(true));
        }

        public static Task<RobotMap> load(DogWalkMap dogWalk, Project project)
        {
            return loadJsonGraph(dogWalk, mapFolder(project, dogWalk));
        }

        /// <summary>
        /// The graph (waypoints, edges, home waypoint, fiducials) as "graph.json" in the map folder;
        /// the snapshots stay in their own files.
        /// </summary>
        public void saveJsonGraph()
        {
            // The project's map record lists the QR codes the map was recorded at, as the walk's map choice filters on them.
            if (dogWalkMap != null) dogWalkMap.qrCode = new List<int>(fiducials);
            Directory.CreateDirectory(folder);
            // Each waypoint and edge is stored as a JSON string inside the array rather than as a
            // nested object, so loadJsonGraph casts each element to string before parsing it.
            var graph = new JObject {
                ["homeWaypointID"] = homeWaypointID,
                ["fiducials"] = new JArray(fiducials),
                ["waypoints"] = new JArray(waypoints.Values.Select(w => JsonFormatter.Default.Format(w))),
                ["edges"] = new JArray(edges.Values.Select(e => JsonFormatter.Default.Format(e)))
            };
            File.WriteAllText(Path.Combine(folder, "graph.json"), graph.ToString());
        }

        public static Task<RobotMap> loadJsonGraph(DogWalkMap dogWalk, FileX mapFolder)
        {
            // A null dogWalk gives the id "test", matching createTestMap.
            var map = new RobotMap(dogWalk?.id ?? "test", mapFolder.getFullPath()) { dogWalkMap = dogWalk };
            var file = Path.Combine(map.folder, "graph.json");
            // Without graph.json the result is an empty map, not an error.
            if (File.Exists(file))
            {
                var graph = JObject.Parse(File.ReadAllText(file));
                map.homeWaypointID = (string)graph["homeWaypointID"];
                // The file is expected to hold all four keys that saveJsonGraph writes.
                map.fiducials = graph["fiducials"].Select(x => (int)x).ToList();
                // Each waypoint string is parsed twice: once to get its Id for the key and once
                // for the stored value.
                foreach (var w in graph["waypoints"]) map.waypoints[JsonParser.Default.Parse<Waypoint>((string)w).Id] = JsonParser.Default.Parse<Waypoint>((string)w);
                foreach (var e in graph["edges"]) { var edge = JsonParser.Default.Parse<Edge>((string)e); map.edges[edge.combinedID()] = edge; }
            }
            return Task.FromResult(map);
        }

        /// <summary>
        /// Drops the waypoints whose snapshot file is missing or empty, and the edges to or from them.
        /// </summary>
        internal int removeWaypointsWithoutSnapshot()
        {
            // A waypoint is broken when its snapshot file is missing or has zero length.
            var broken = waypoints.Values.Where(w => !File.Exists(snapshotPath(w.SnapshotId)) || new FileInfo(snapshotPath(w.SnapshotId)).Length == 0)
                .Select(w => w.Id).ToList();
            broken.ForEach(id => waypoints.Remove(id));
            // An edge is removed when either end is a broken waypoint, so no kept edge points at a
            // missing waypoint.
            edges.Where(e => broken.Contains(e.Value.Id.FromWaypoint) || broken.Contains(e.Value.Id.ToWaypoint)).Select(e => e.Key).ToList()
                .ForEach(key => edges.Remove(key));
            // Counts waypoints only: with 5 waypoints, 2 of them without files and 3 edges
            // touching those 2, this returns 2 and leaves 3 waypoints.
            return broken.Count;
        }

        private async Task<byte[]> readSnapshot(string snapshotID)
        {
            // A missing file gives an empty array instead of throwing, and callers treat that as
            // an empty snapshot.
            if (!File.Exists(snapshotPath(snapshotID)))
                return new byte[0];
            using (var stream = File.OpenRead(snapshotPath(snapshotID)))
            {
                var bytes = new byte[stream.Length];
                // The whole file is requested in a single ReadAsync call sized to the stream's
                // length.
                await stream.ReadAsync(bytes, 0, bytes.Length);
                return bytes;
            }
        }
    }
}
