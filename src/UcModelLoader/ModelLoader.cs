/*
 * Reads the .obj text line by line, collecting `v` positions and `vt` texture coordinates and
 * turning every `f` face into a fan of triangles. It then builds one Unity Mesh from them and
 * hangs it on a new GameObject with a MeshFilter and a MeshRenderer. The mesh keeps a single
 * texture coordinate per position, so UVs are gathered from the faces that name them. The loader
 * remembers the last object it made for each file path, which lets a later load of the same file
 * replace it. Progress is reported after every text line, whatever the line holds.
 */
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
        /// Maps objFile.path to the most recent model made from it; a new load overwrites the
        /// entry, so only the latest object per path can be destroyed by a later load.
        /// </summary>
        private readonly Dictionary<string, GameObject> loadedModels = new Dictionary<string, GameObject>();

        /// <summary>
        /// Returns false for a missing file; otherwise hands the model to onModelCreated. With
        /// removeModelIfAlreadyExists the model this loader made from the same file before is destroyed.
        /// </summary>
        public bool load(FileX objFile, Action<GameObject> onModelCreated, Action<int> onProgress,
            bool removeModelIfAlreadyExists, bool skipUseLowQualityMainThread)
        {
            if (!objFile.isNotNullAndExists())
            {
                return false;
            }

            var vertices = new List<Vector3>();
            var textureCoordinates = new List<Vector2>();
            var uvs = new Dictionary<int, Vector2>();
            var triangles = new List<int>();
            // Splitting on '\n' alone leaves a '\r' on Windows line ends; the Trim below removes
            // it.
            var lines = objFile.readAllText().Split('\n');
            for (var i = 0; i < lines.Length; i++)
            {
                // Spaces and tabs, repeated or mixed, all separate fields. Comment lines and
                // unknown keywords match no branch but still count toward progress.
                var parts = lines[i].Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                if (parts[0] == "v" && parts.Length >= 4)
                {
                    // Only x, y and z are read; a fourth (w) value is ignored.
                    vertices.Add(new Vector3(parse(parts[1]), parse(parts[2]), parse(parts[3])));
                }
                else if (parts[0] == "vt" && parts.Length >= 3)
                {
                    textureCoordinates.Add(new Vector2(parse(parts[1]), parse(parts[2])));
                }
                else if (parts[0] == "f" && parts.Length >= 4)
                {
                    // This first pass records texture coordinates per position. For example,
                    // corner "5/3" stores vt number 3 at vertex index 4. A later face using vertex
                    // 5 with another vt overwrites it, so the last face wins. Corners without a vt
                    // part ("5" or "5//2") are skipped.
                    for (var k = 1; k < parts.Length; k++)
                    {
                        var indices = parts[k].Split('/');
                        if (indices.Length > 1 && indices[1].Length > 0)
                        {
                            uvs[vertexIndex(indices[0], vertices.Count)] = textureCoordinates[vertexIndex(indices[1], textureCoordinates.Count)];
                        }
                    }
                    // The fan is built on the first corner: "f 1 2 3 4" gives triangles (0,1,2)
                    // and (0,2,3), and a triangle face gives just one.
                    var first = vertexIndex(parts[1], vertices.Count);
                    // A face with n corners gives n - 2 triangles. The loop stops when k + 1
                    // reaches the last corner.
                    for (var k = 2; k + 1 < parts.Length; k++)
                    {
                        triangles.Add(first);
                        triangles.Add(vertexIndex(parts[k], vertices.Count));
                        triangles.Add(vertexIndex(parts[k + 1], vertices.Count));
                    }
                }
                // Integer percent per line. With 3 lines the calls give 33, 66 and 100, so the
                // last line always reports 100.
                onProgress?.Invoke((i + 1) * 100 / lines.Length);
            }

            var mesh = new Mesh();
            mesh.SetVertices(vertices);
            mesh.SetTriangles(triangles, 0);
            // UVs are set only if some face named a texture coordinate. The list is then padded to
            // one entry per vertex, with zero for vertices no face gave one, as SetUVs expects.
            if (uvs.Count > 0)
            {
                var uv = new List<Vector2>();
                for (var i = 0; i < vertices.Count; i++) uv.Add(uvs.TryGetValue(i, out var t) ? t : Vector2.zero);
                mesh.SetUVs(0, uv);
            }
            // `vn` lines are never read, so normals always come from the triangles.
            mesh.RecalculateNormals();
            mesh.RecalculateBounds();

            // The `!= null` uses Unity's equality, so a model that was already destroyed elsewhere
            // is skipped rather than destroyed twice.
            if (removeModelIfAlreadyExists && loadedModels.TryGetValue(objFile.path, out var existing) && existing != null)
            {
                UnityEngine.Object.Destroy(existing);
            }
            var model = new GameObject(objFile.GetFileNameWithoutExtension());
            // The path is recorded even when the old model was not removed. Without removal, the
            // older object stays in the scene but is no longer tracked.
            loadedModels[objFile.path] = model;
            model.AddComponent<MeshFilter>().mesh = mesh;
            model.AddComponent<MeshRenderer>();
            onModelCreated(model);
            return true;
        }

        static float parse(string s)
        {
            // The invariant culture makes '.' the decimal point whatever the device locale. A
            // field that is not a number throws, and the exception leaves load.
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "7/2/3" gives vertex 7; .obj indices start at 1, negative ones count from the end.
        /// </summary>
        static int vertexIndex(string face, int vertexCount)
        {
            var index = int.Parse(face.Split('/')[0], CultureInfo.InvariantCulture);
            // Relative indices count back from the vertices read so far. With 10 vertices, "-1"
            // gives 9 and "-2" gives 8, while "3" gives 2.
            return index < 0 ? vertexCount + index : index - 1;
        }
    }
}
