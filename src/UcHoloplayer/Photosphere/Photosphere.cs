/*
 * Builds Unity GameObjects that show a 360° image on the inside of a sphere. It does this either
 * as one mesh with one texture or as a grid of sphere sections, each with its own image slice. The
 * Texture2D overload does the single-mesh work, and the other single-image entry points pass their
 * texture to it. The FileX-array overload builds every section under one wrapper, while
 * createPhotosphereSlice builds just one section so callers can add sections one at a time. Each
 * path reports progress under a task id and attaches an OnDestroyListener so the loaded texture is
 * destroyed together with its object.
 */
using System;
using System.Linq;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Commands;
using RenraVo.SimpleUi.Util;
using UnityEngine;
// ReSharper disable CommentTypo
// ReSharper disable UnusedMember.Global
// ReSharper disable ConvertToUsingDeclaration
// ReSharper disable ConvertIfStatementToReturnStatement

namespace UcHoloplayer.Photosphere
{
    public class Photosphere
    {
        /// <summary>
        /// Shader looked up by name for every sphere and section; it is a mutable static, so a
        /// change only affects objects created afterwards.
        /// </summary>
        public static string USED_SPHERE_SHADER_NAME = "Unlit/UnlitTextureWithColor";

        public string name { get; set; }

        public int subdivisions { get; set; }

        public float radius { get; set; }

        public Texture2D texture { get; set; }

        /// <summary>
        /// Stores the settings that the parameterless createPhotosphere passes on.
        /// </summary>
        public Photosphere(string name, int subdivisions, float radius, Texture2D texture)
        {
            this.name = name;
            this.subdivisions = subdivisions;
            this.radius = radius;
            this.texture = texture;
        }

        /// <summary>
        /// Defaults give subdivisions 0 and radius 1 but no texture, so createPhotosphere() returns
        /// null until texture is set.
        /// </summary>
        public Photosphere()
        {
            name = "Photosphere";
            subdivisions = 0;
            radius = 1;
            texture = null;
        }

        /// <summary>
        /// Forwards the current property values to the Texture2D overload.
        /// </summary>
        public GameObject createPhotosphere()
        {
            return createPhotosphere(name, subdivisions, radius, texture);
        }

        /**
         * <summary>Create a photosphere from a (non)spherical 360° image</summary>
         * <param name="name">The name of the photosphere</param>
         * <param name="subdivisions">0 for equirectangular projection to sphere, 1 and bigger for spherical approximation</param>
         * <param name="radius">The radius, is always one except for debugging purposes</param>
         * <param name="pathToImage">A path to the non-sliced image you want to project to a sphere</param>
         */
        public GameObject createPhotosphere(string name, int subdivisions, float radius, FileX pathToImage)
        {
            // If the file cannot be loaded into a texture, the Texture2D overload receives null
            // and returns null.
            return createPhotosphere(name, subdivisions, radius, IO.loadTextureFromFile(pathToImage, true));
        }

        /**
         * <summary>Create a photosphere from a spherical sliced 360° image</summary>
         * <param name="subdivisions">0 for equirectangular projection to sphere, 1 and bigger for spherical approximation</param>
         * <param name="name">The name of the photosphere</param>
         * <param name="radius">The radius, is always one except for debugging purposes</param>
         * <param name="pathsToImages">Paths to the sliced photosphere</param>
         * <param name="dimX">number of slices in the horizontal direction</param>
         * <param name="dimY">number of slices in the vertical direction</param>
         */
        public GameObject createPhotosphere(string name, int subdivisions, float radius, int dimX, int dimY, FileX[] pathsToImages)
        {
            // Delegates to the array overload, which works out the slice grid from the number of
            // paths.
            return createPhotosphere(name, subdivisions, radius, pathsToImages);
        }

        public GameObject createPhotosphere(string name, int subdivisions, float radius, Texture2D texture)
        {
            // Progress is reported under "createPhotoSphere" plus the name; the null-texture
            // branch still reports 100 so the task is closed.
            ProgressScreen.showProgress("createPhotoSphere" + name, 0);

            if (texture == null)
            {
                ProgressScreen.showProgress("createPhotoSphere" + name, 100);
                return null;
            }

            // A null or empty name falls back to "Photosphere".
            var photoSphere = new GameObject(string.IsNullOrEmpty(name) ? "Photosphere" : name);

            var meshFilter = photoSphere.AddComponent<MeshFilter>();

            ProgressScreen.showProgress("createPhotoSphere" + name, 35);

            meshFilter.mesh = OctahedronSphereCreator.Create(subdivisions, radius);

            photoSphere.AddComponent<MeshRenderer>();
            photoSphere.AddComponent<ReverseNormals>();

            ProgressScreen.showProgress("createPhotoSphere" + name, 70);

            // Going through the renderer's material gives this object its own material instance,
            // because Unity copies the shared material on first access, so the texture set below
            // belongs to this sphere alone.
            photoSphere.GetComponent<Renderer>().aEx_setShader(USED_SPHERE_SHADER_NAME);
            photoSphere.GetComponent<Renderer>().material.mainTexture = texture;

            // From here the sphere owns the texture: destroying the GameObject destroys the
            // texture too.
            photoSphere.AddComponent<OnDestroyListener>().onDestroy = () =>
            {
                destroyTexture(photoSphere);
            };

            var oldSize = photoSphere.transform.localScale;
            photoSphere.transform.localScale = new Vector3(oldSize.x, oldSize.y, oldSize.z);
            ProgressScreen.showProgress("createPhotoSphere" + name, 100);

            return photoSphere;
        }

        public GameObject createPhotosphere(string name, int subdivisions, float radius, FileX[] pathsToImages)
        {
            ProgressScreen.showProgress("createPhotoSphere" + name, 0);
            var wrapperGO = new GameObject(string.IsNullOrEmpty(name) ? "Photosphere" : name);

            var shader = Shader.Find(USED_SPHERE_SHADER_NAME);
            ProgressScreen.showProgress("createPhotoSphere" + name, 20);

            int size = pathsToImages.Length;
            // The grid has two columns per row: rows = ceil(sqrt(size/2)), columns =
            // ceil(2·sqrt(size/2)). For 8 paths, sqrt(4)=2 gives 2 rows and 4 columns, each cell
            // spanning π/2 of longitude and π/2 of latitude. For 18 paths it gives 3 rows by 6
            // columns of π/3 each.
            int sliceNumberInVerticalDirection = (int) (Math.Ceiling(Math.Sqrt(0.5 * size)));
            int sliceNumberInHorizontalDirection = (int) (Math.Ceiling(Math.Sqrt(0.5 * size) * 2));
            float horizontalDelta = (float) (2f * Math.PI / sliceNumberInHorizontalDirection);
            float verticalDelta = (float) (Math.PI / sliceNumberInVerticalDirection);
            var textureCounter = 0;
            // Integer share of the remaining 80 percent per slice, e.g. 10 for 8 paths, so
            // progress climbs from 20 to 100 in equal steps.
            int progressStep = 80 / size;
            int progress = 20;
            for (var i = 0; i < sliceNumberInVerticalDirection; i++)
            {
                for (var j = 0; j < sliceNumberInHorizontalDirection; j++)
                {
                    // Paths are used in row-major order, so textureCounter equals i·columns + j.
                    var slice = IO.loadTextureFromFile(pathsToImages[textureCounter], true);

                    // A slice whose image fails to load leaves an empty cell; the counter and the
                    // progress still advance.
                    if (slice != null)
                    {
                        var sliceGO = new GameObject($"Slice i:{i} j:{j}");

                        var meshFilter = sliceGO.AddComponent<MeshFilter>();

                        // The section starts at j·horizontalDelta in longitude and i·verticalDelta
                        // in latitude, spans one cell, and is meshed with 64 by 64 segments.
                        meshFilter.mesh = SphereGenerator.CreateSphere(radius, 64, 64,
                            j * horizontalDelta,
                            horizontalDelta,
                            i * verticalDelta,
                            verticalDelta);


                        sliceGO.AddComponent<MeshRenderer>();
                        sliceGO.AddComponent<ReverseNormals>();

                        // The shader found once above is reused for each slice.
                        sliceGO.GetComponent<Renderer>().material.shader = shader;
                        sliceGO.GetComponent<Renderer>().material.mainTexture = slice;

                        sliceGO.AddComponent<OnDestroyListener>().onDestroy = () =>
                        {
                            destroyTexture(sliceGO);
                        };

                        wrapperGO.aEx_addChild(sliceGO);
                    }

                    textureCounter++;
                    progress += progressStep;
                    ProgressScreen.showProgress("createPhotoSphere" + name, progress);
                }
            }

            ProgressScreen.showProgress("createPhotoSphere" + name, 100);

            return wrapperGO;
        }

        /// <summary>
        /// Reads the renderer's current main texture. The pattern match excludes C# null, and the
        /// != check uses Unity's overloaded equality, which also rejects a texture that is already
        /// destroyed.
        /// </summary>
        private static void destroyTexture(GameObject g)
        {
            if (g.GetComponent<Renderer>().material.mainTexture is Texture2D tex && tex != null)
            {
                // ReSharper disable once Unity.DestroyWithoutArgument
                tex.destroy();
            }
        }

        /// <summary>
        /// Builds only section number of a grid sized for total slices, using the same row and
        /// column formula as the array overload so that sections built separately line up. Returns
        /// null if the image cannot be loaded.
        /// </summary>
        public GameObject createPhotosphereSlice(int number, int total, int subdivisions, float radius, FileX tex)
        {
            var taskId = "loadHdSlice#" + number;
            ProgressScreen.showProgress(taskId, 0);
            var image = IO.loadTextureFromFile(tex, true);
            if (image == null)
            {
                ProgressScreen.showProgress(taskId, 100);
                return null;
            }

            ProgressScreen.showProgress(taskId, 20);
            var shader = Shader.Find(USED_SPHERE_SHADER_NAME);

            GameObject g = new GameObject("Slice #" + number);

            //create sphere section
            int size = total;
            int sliceNumberInVerticalDirection = (int) (Math.Ceiling(Math.Sqrt(0.5 * size)));
            int sliceNumberInHorizontalDirection = (int) (Math.Ceiling(Math.Sqrt(0.5 * size) * 2));
            float horizontalDelta = (float) (2f * Math.PI / sliceNumberInHorizontalDirection);
            float verticalDelta = (float) (Math.PI / sliceNumberInVerticalDirection);
            var textureCounter = 0;
            var meshFilter = g.AddComponent<MeshFilter>();
            // Walks the cells in row-major order, counting until the counter equals number. For
            // total 8 and number 5 the match is row 1, column 1, so longitude and latitude both
            // start at π/2. After the match the counter passes number and the outer loop stops; if
            // number lies outside the grid, no mesh is assigned.
            for (var i = 0; i < sliceNumberInVerticalDirection; i++)
            {
                if (textureCounter > number)
                    break;
                for (var j = 0; j < sliceNumberInHorizontalDirection; j++)
                {
                    if (number == textureCounter)
                    {
                        meshFilter.mesh = SphereGenerator.CreateSphere(radius,
                            64, 64, j * horizontalDelta, horizontalDelta, i * verticalDelta,
                            verticalDelta);
                        textureCounter++;
                        break;
                    }

                    textureCounter++;
                }
            }
            g.AddComponent<MeshRenderer>();
            g.AddComponent<ReverseNormals>();

            g.GetComponent<Renderer>().material.shader = shader;

            ProgressScreen.showProgress(taskId, 100);

            // Clamp stops the texture from wrapping, so sampling at one slice edge does not pull
            // in pixels from the opposite edge.
            image.wrapMode = TextureWrapMode.Clamp;
            g.GetComponent<Renderer>()
                .material.mainTexture = image;

            g.AddComponent<OnDestroyListener>().onDestroy = () =>
            {
                destroyTexture(g);
            };
            return g;
        }
    }
}
