using Elraria.Api.GraphNav;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaltaVia;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using System;
using RenraVo.SimpleUi.Util;
using Elraria.Api;
using DateTime = System.DateTime;

namespace JallaRex {
	/// <summary>
	///  Could also contain visited edges if exists
	/// </summary>
	public class GraphNode : IEquatable<GraphNode> {
		/// <summary>
		/// Node keyed by waypoint ID; waypoint stays unset until loaded, and edges starts with the
		/// edge that created the node.
		/// </summary>
		public bool visited;
		public string wpID;
		public Waypoint waypoint;
		public HashSet<GraphEdge> edges = new HashSet<GraphEdge>();//behov af dem for at se om en org waypoint er set/besøgt.
		public HashSet<GraphNode> neighbors = new HashSet<GraphNode>();

		public GraphNode(string wpID, GraphEdge graphEdge) {
			this.wpID = wpID;
			edges.Add(graphEdge);
		}

		/// <summary>
		/// Equality uses wpID only; GetHashCode matches it so HashSet lookups treat equal nodes
		/// as the same.
		/// </summary>
		public bool Equals(GraphNode other) {
			return wpID == other.wpID;
		}

		public override int GetHashCode() {
			return wpID == null ? 0 : wpID.GetHashCode();
		}

		/// <summary>
		/// Reads the file named wpID in folder and parses it as a Waypoint; read or parse failures
		/// reach the caller.
		/// </summary>
		public async Task<Waypoint> getWaypoint(FileX folder) {
			var b = await IO.loadFromFileAsync(new FileX(folder + "/" + wpID));

			return Waypoint.Parser.ParseFrom(b);
		}
	}
}
