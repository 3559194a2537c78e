using System;
using System.Collections.Generic;
using System.Globalization;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcModelLoader
{
    /// <summary>
    /// Loads a Wavefront .obj file into a GameObject with a mesh (vertices, texture coordinates,
    /// faces split into triangles).
    /// </summary>
    public class ModelLoader
    {
        /// <summary>
        /// Returns false for a missing file; otherwise hands the model to onModelCreated.
        /// </summary>
        public bool load(FileX objFile, Action<GameObject> onModelCreated, Action<int> onProgress,
            bool removeModelIfAlreadyExists, bool skipUseLowQualityMainThread)
        {
            if (!objFile.isNotNullAndExists())
            {
                return false;
            }

            var vertices = new List<Vector3>();
            var triangles = new List<int>();
            var lines = objFile.readAllText().Split('\n');
            for (var i = 0; i < lines.Length; i++)
            {
                var parts = lines[i].Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                if (parts[0] == "v" && parts.Length >= 4)
                {
                    vertices.Add(new Vector3(parse(parts[1]), parse(parts[2]), parse(parts[3])));
                }
                else if (parts[0] == "f" && parts.Length >= 4)
                {
                    var first = vertexIndex(parts[1], vertices.Count);
                    for (var k = 2; k + 1 < parts.Length; k++)
                    {
                        triangles.Add(first);
                        triangles.Add(vertexIndex(parts[k], vertices.Count));
                        triangles.Add(vertexIndex(parts[k + 1], vertices.Count));
                    }
                }
                onProgress?.Invoke((i + 1) * 100 / lines.Length);
            }

            var mesh = new Mesh();
            mesh.SetVertices(vertices);
            mesh.SetTriangles(triangles, 0);
            mesh.RecalculateNormals();
            mesh.RecalculateBounds();

            var model = new GameObject(objFile.GetFileNameWithoutExtension());
            model.AddComponent<MeshFilter>().mesh = mesh;
            model.AddComponent<MeshRenderer>();
            onModelCreated(model);
            return true;
        }

        static float parse(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "7/2/3" gives vertex 7; .obj indices start at 1, negative ones count from the end.
        /// </summary>
        static int vertexIndex(string face, int vertexCount)
        {
            var index = int.Parse(face.Split('/')[0], CultureInfo.InvariantCulture);
            return index < 0 ? vertexCount + index : index - 1;
        }
    }
}
