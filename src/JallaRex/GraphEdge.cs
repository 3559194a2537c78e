using Elraria.Api.GraphNav;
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
	///  Edge description
	/// </summary>
	public class GraphEdge : IEquatable<GraphEdge> {
		public Edge edge;
		public string edgeSnapshotId;
		public string fromWPID;
		public string toWPID;

		public GraphEdge(Edge edge) {
			this.edge = edge;
			this.edgeSnapshotId = edge.SnapshotId;
			this.fromWPID = edge.Id.FromWaypoint;
			this.toWPID = edge.Id.ToWaypoint;
		}

		/// <summary>
		/// Two edges count as equal when their snapshot IDs match, even if their endpoints differ.
		/// GetHashCode matches it, so a HashSet keeps only one of them.
		/// </summary>
		public bool Equals(GraphEdge other) {
			return this.edgeSnapshotId == other.edgeSnapshotId; ;
		}

		public override int GetHashCode() {
			return edgeSnapshotId == null ? 0 : edgeSnapshotId.GetHashCode();
		}

		/// <summary>
		/// Reads the file named by the snapshot ID in folder and parses it as an Edge; read or
		/// parse failures reach the caller.
		/// </summary>
		public async Task<Edge> getEdge(FileX folder) {
			var b = await IO.loadFromFileAsync(new FileX(folder + "/" + edgeSnapshotId));

			return Edge.Parser.ParseFrom(b);
		}
	}
}
