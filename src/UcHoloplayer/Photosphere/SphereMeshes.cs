using System;
using System.Collections.Generic;
using UnityEngine;

namespace UcHoloplayer.Photosphere
{
    /// <summary>
    /// A sphere mesh made from an octahedron: each of its 8 faces is cut into a grid of
    /// 2^subdivisions steps a side and every point is pushed out to the radius. The uv maps
    /// longitude to u and latitude to v, as an equirectangular photo is laid out.
    /// </summary>
    public static class OctahedronSphereCreator
    {
        private static readonly Vector3[] corners = {
            Vector3.up, Vector3.forward, Vector3.left, Vector3.back, Vector3.right, Vector3.down
        };

        // Each face as three corner indices, the equator ring walked in order.
        private static readonly int[][] faces = {
            new[] {0, 1, 4}, new[] {0, 2, 1}, new[] {0, 3, 2}, new[] {0, 4, 3},
            new[] {5, 4, 1}, new[] {5, 1, 2}, new[] {5, 2, 3}, new[] {5, 3, 4}
        };

        public static Mesh Create(int subdivisions, float radius)
        {
            int steps = 1 << Math.Max(0, subdivisions);
            var vertices = new List<Vector3>();
            var triangles = new List<int>();
            foreach (var face in faces) {
                Vector3 a = corners[face[0]], b = corners[face[1]], c = corners[face[2]];
                int first = vertices.Count;
                for (int i = 0; i <= steps; i++) {
                    for (int j = 0; j <= steps - i; j++) {
                        var p = a + (b - a) * ((float) i / steps) + (c - a) * ((float) j / steps);
                        vertices.Add(p.normalized);
                    }
                }
                for (int i = 0; i < steps; i++) {
                    for (int j = 0; j < steps - i; j++) {
                        int v = indexOf(first, steps, i, j);
                        triangles.Add(v);
                        triangles.Add(indexOf(first, steps, i + 1, j));
                        triangles.Add(v + 1);
                        if (j < steps - i - 1) {
                            triangles.Add(v + 1);
                            triangles.Add(indexOf(first, steps, i + 1, j));
                            triangles.Add(indexOf(first, steps, i + 1, j + 1));
                        }
                    }
                }
            }
            return SphereGenerator.toMesh(vertices, triangles, radius);
        }

        // Row i of a face holds steps - i + 1 points.
        private static int indexOf(int first, int steps, int i, int j)
        {
            return first + i * (steps + 1) - i * (i - 1) / 2 + j;
        }
    }

    /// <summary>
    /// A patch of a sphere between two longitudes and two latitudes (radians; latitude 0 is the top),
    /// cut into the given number of columns and rows, with uv running 0..1 across the patch so one
    /// texture slice covers it.
    /// </summary>
    public static class SphereGenerator
    {
        public static Mesh CreateSphere(float radius, int columns, int rows, float startLongitude,
            float longitudeSpan, float startLatitude, float latitudeSpan)
        {
            var vertices = new List<Vector3>();
            var uv = new List<Vector2>();
            for (int r = 0; r <= rows; r++) {
                float lat = startLatitude + latitudeSpan * r / rows;
                for (int c = 0; c <= columns; c++) {
                    float lon = startLongitude + longitudeSpan * c / columns;
                    vertices.Add(new Vector3(Mathf.Sin(lat) * Mathf.Sin(lon), Mathf.Cos(lat), Mathf.Sin(lat) * Mathf.Cos(lon)));
                    uv.Add(new Vector2((float) c / columns, 1f - (float) r / rows));
                }
            }
            var triangles = new List<int>();
            for (int r = 0; r < rows; r++) {
                for (int c = 0; c < columns; c++) {
                    int v = r * (columns + 1) + c;
                    triangles.AddRange(new[] {v, v + 1, v + columns + 1, v + 1, v + columns + 2, v + columns + 1});
                }
            }
            var mesh = toMesh(vertices, triangles, radius);
            mesh.uv = uv.ToArray();
            return mesh;
        }

        internal static Mesh toMesh(List<Vector3> unitVertices, List<int> triangles, float radius)
        {
            var mesh = new Mesh();
            var vertices = new Vector3[unitVertices.Count];
            var uv = new Vector2[unitVertices.Count];
            for (int i = 0; i < vertices.Length; i++) {
                var n = unitVertices[i];
                vertices[i] = n * radius;
                uv[i] = new Vector2(0.5f + Mathf.Atan2(n.x, n.z) / (2f * Mathf.PI), 0.5f + Mathf.Asin(Mathf.Clamp(n.y, -1f, 1f)) / Mathf.PI);
            }
            mesh.vertices = vertices;
            mesh.normals = unitVertices.ToArray();
            mesh.uv = uv;
            mesh.triangles = triangles.ToArray();
            return mesh;
        }
    }

    /// <summary>
    /// Turns the mesh of its object inside out (normals inverted, triangles wound the other way), so
    /// a camera inside the sphere sees the photo.
    /// </summary>
    public class ReverseNormals : MonoBehaviour
    {
        private void Start()
        {
            var filter = GetComponent<MeshFilter>();
            if (filter == null || filter.mesh == null) return;
            var mesh = filter.mesh;
            var normals = mesh.normals;
            for (int i = 0; i < normals.Length; i++) normals[i] = -normals[i];
            mesh.normals = normals;
            var triangles = mesh.triangles;
            for (int i = 0; i + 2 < triangles.Length; i += 3) {
                var t = triangles[i];
                triangles[i] = triangles[i + 2];
                triangles[i + 2] = t;
            }
            mesh.triangles = triangles;
        }
    }
}
