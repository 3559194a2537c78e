// Part of the Unity engine stand-in: builds a UI mesh (vertices and triangles kept in lists).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> indices = new List<int>();

        public VertexHelper() { }
        /// <summary>
        /// Ignores the mesh and starts empty, where Unity loads the mesh's vertices and indices
        /// into the helper.
        /// </summary>
        public VertexHelper(Mesh m) { }
        public int currentVertCount { get { return verts.Count; } }
        public int currentIndexCount { get { return indices.Count; } }
        public void Clear() { verts.Clear(); indices.Clear(); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { verts[i] = vertex; }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { verts.Add(new UIVertex { position = position, color = color, uv0 = uv0 }); }
        public void AddVert(UIVertex v) { verts.Add(v); }
        public void AddTriangle(int idx0, int idx1, int idx2) { indices.Add(idx0); indices.Add(idx1); indices.Add(idx2); }
        public void AddUIVertexQuad(UIVertex[] verts) { var s = currentVertCount; foreach (var v in verts) AddVert(v); AddTriangle(s, s + 1, s + 2); AddTriangle(s + 2, s + 3, s); }
        public void AddUIVertexStream(List<UIVertex> verts, List<int> indices) { this.verts.AddRange(verts); this.indices.AddRange(indices); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { var s = currentVertCount; this.verts.AddRange(verts); for (int i = 0; i < verts.Count; i++) indices.Add(s + i); }
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); foreach (var i in indices) stream.Add(verts[i]); }
        /// <summary>
        /// Leaves the mesh untouched, where Unity writes the gathered vertices and triangles into
        /// it.
        /// </summary>
        public void FillMesh(Mesh mesh) { }
        public void Dispose() { }
    }
}
