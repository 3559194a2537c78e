using Elraria.Api.GraphNav;
using System.Threading.Tasks;
using TaltaVia;
using UC.SceneUtility;
using RenraVo.SimpleUi.Popup;
using RenraVo.SimpleUi.Popup.DefaultPrompts;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using UcHoloMenuLib;
using RenraVo.SimpleUi.Theme;
using System;
using UC;
using Tex = SimpleUi.Util.Tex;
using GoogleARCore;
using HoloToolkit.Unity.InputModule;
using RenraVo.SimpleUi.Util;
using UcNetworkingHlapiLib;
using Elraria.Api;
using Empty = Elraria.Api.Empty;
using DateTime = System.DateTime;
using UcHoloLensAppLib;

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
		/// GetHashCode is not overridden, so a HashSet may still keep both.
		/// </summary>
		public bool Equals(GraphEdge other) {
			return this.edgeSnapshotId == other.edgeSnapshotId; ;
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
