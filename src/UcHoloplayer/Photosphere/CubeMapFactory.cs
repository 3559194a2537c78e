/*
 * Builds a cube of six textured quads from the image slices of a marker, using the high-resolution
 * slice pack and a low-resolution one as a placeholder while the high-resolution pack downloads.
 * loadCubeMapAsync picks a path from which packs are already in the download folder.
 * downloadAndCreateSlicesV2 downloads a pack, turns it into faces through createCubeSlices, and
 * then removes the placeholder wrapper it was given. createCubeSliceX and applyFaceLocalPose build
 * each face and place it by its slice index. When nothing is to be shown, both packs are only
 * downloaded and no objects are created.
 */
using System.Threading.Tasks;
using LiteDB;
using UcHoloplayer.Photosphere;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using CaldaDor.DataModel;

namespace UcHoloplayer.Photosphere
{
    public static class CubeMapFactory
    {
        public static async Task<GameObject> loadCubeMapAsync(this MarkerV3 markerV3, HoloConfig config, FileX extractTo)
        {
            FileX downloadFolder = markerV3.getDownloadFolderForSlices(extractTo);

            // slices[0] is used as the high-resolution pack and slices[1] as the low-resolution
            // one, so the marker needs at least two packs.
            var highResBox = markerV3.slices[0];
            var lowResBox = markerV3.slices[1];


            if (config.show)
            {
                var wrapper = new GameObject(LoadProjectExtension.getPhotoSphereGOName(markerV3));

                // With every high-resolution slice already local, no placeholder is needed and the
                // wrapper holds only the HD faces.
                if (PhotosphereFactory.isAllSlicesOfflineAvailable(highResBox, downloadFolder))
                {
                    var slicesWrapper = wrapper.aEx_addChild(new GameObject(PhotosphereFactory.HDSliceWrapperGOName));
                    createCubeSlices(highResBox, downloadFolder, slicesWrapper);
                    return wrapper;
                }

                // Low-resolution slices on disk are shown at once while the high-resolution pack
                // is fetched during this await. Once the HD faces exist, the low-resolution
                // wrapper is scheduled for destruction.
                if (PhotosphereFactory.isAllSlicesOfflineAvailable(lowResBox, downloadFolder))
                {
                    var lowerResSlicesWrapper =
                        wrapper.aEx_addChild(new GameObject(PhotosphereFactory.LowSliceWrapperGOName));
                    createCubeSlices(lowResBox, downloadFolder, lowerResSlicesWrapper);

                    var highResSlicesWrapper =
                        wrapper.aEx_addChild(new GameObject(PhotosphereFactory.HDSliceWrapperGOName));

                    await (downloadAndCreateSlicesV2(highResBox, downloadFolder, highResSlicesWrapper,
                        lowerResSlicesWrapper)).ContinueWithV2(task =>
                    {
                        if (task.IsFaulted)
                        {
                            //destroy whole wrapper with all "loadings screens" on it
                            wrapper.aEx_destroy(false);
                        }
                    });
                }
                else
                {
                    // Nothing usable is local, so the low-resolution pack is downloaded first and
                    // something appears sooner. Its returned wrapper is then passed on as the
                    // object to remove once the HD faces are built.
                    var lowerResSlicesWrapper =
                        wrapper.aEx_addChild(new GameObject(PhotosphereFactory.LowSliceWrapperGOName));
                    var gameObject = await downloadAndCreateSlicesV2(lowResBox, downloadFolder, lowerResSlicesWrapper);

                    var highResSlicesWrapper =
                        wrapper.aEx_addChild(new GameObject(PhotosphereFactory.HDSliceWrapperGOName));
                    await (downloadAndCreateSlicesV2(highResBox, downloadFolder, highResSlicesWrapper,
                        gameObject));
                }

                return wrapper;
            }
            
            // Without display, both packs are only cached to the download folder, high resolution
            // first, and the caller gets null.
            await PhotosphereFactory.executeDownloadSliceTasksIfNeeded(highResBox, downloadFolder);
            await PhotosphereFactory.executeDownloadSliceTasksIfNeeded(lowResBox, downloadFolder);
                
            return null;
        }

        private static async Task<GameObject> downloadAndCreateSlicesV2(this SlicePack self, FileX downloadFolder,
            GameObject slicesWrapper, GameObject goWithLowerResVersion = null)
        {
            await PhotosphereFactory.executeDownloadSliceTasksIfNeeded(self, downloadFolder);
            createCubeSlices(self, downloadFolder, slicesWrapper);

            // The placeholder is removed only after the new faces are attached, so at no point is
            // neither set present. The removal itself is deferred through MonoCommandFactory.
            if (goWithLowerResVersion != null)
            {
                MonoCommandFactory.execOnNextUpdate(goWithLowerResVersion,
                    () => goWithLowerResVersion.aEx_destroy(false), 1, 1, 0f, null);
            }

            return slicesWrapper;
        }

        private static void createCubeSlices(SlicePack self, FileX downloadFolder, GameObject slicesWrapper)
        {
            // One face per source image. The loop index doubles as the cube side in
            // applyFaceLocalPose, so the source order must follow that side order.
            for (var sliceIndex = 0; sliceIndex < self.sources.Count; sliceIndex++)
            {
                var localSliceFile = self.getSliceHashedFileName(sliceIndex, downloadFolder);
                var cubeSlice = createCubeSliceX(localSliceFile, sliceIndex);
                slicesWrapper.aEx_addChild(cubeSlice);
            }
        }

        private static GameObject createCubeSliceX(FileX localSliceFile, int sliceNr)
        {
            var texture = IO.loadTextureFromFile(localSliceFile, true);

            var face = GameObject.CreatePrimitive(PrimitiveType.Quad);
            face.name = "CubeSlide " + sliceNr;
            // The negative x scale mirrors the quad horizontally.
            face.transform.localScale = new Vector3(-1, 1, 1);
            face.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", texture);
            // Ties the texture's lifetime to the face, so destroying a wrapper such as the
            // low-resolution placeholder also frees its textures.
            face.AddComponent<OnDestroyListener>().onDestroy = () => texture.destroy();
            face.GetComponent<Renderer>().aEx_setShader(Photosphere.USED_SPHERE_SHADER_NAME);
            applyFaceLocalPose(face, sliceNr);
            return face;
        }

        private static void applyFaceLocalPose(GameObject face, int sliceNr)
        {
            // A unit quad placed 0.5 from the centre forms one side of a unit cube centred on the
            // wrapper, and each rotation turns the quad's visible side inward. The order is 0 -x,
            // 1 +x, 2 +y, 3 -y, 4 +z, 5 -z; for example, slice 2 sits at (0, 0.5, 0) rotated 270
            // about x. Indices above 5 match no case and keep their creation pose.
            var randomOffset = 0.5f;
            switch (sliceNr)
            {
                case 0:
                    face.transform.localPosition = new Vector3(-randomOffset, 0, 0);
                    face.transform.localEulerAngles = new Vector3(0, 270, 0);
                    break;
                case 1:
                    face.transform.localPosition = new Vector3(randomOffset, 0, 0);
                    face.transform.localEulerAngles = new Vector3(0, 90, 0);
                    break;
                case 2:
                    face.transform.localPosition = new Vector3(0, randomOffset, 0);
                    face.transform.localEulerAngles = new Vector3(270, 0, 0);
                    break;

                case 3:
                    face.transform.localPosition = new Vector3(0, -randomOffset, 0);
                    face.transform.localEulerAngles = new Vector3(90, 0, 0);
                    break;

                case 4:
                    face.transform.localPosition = new Vector3(0, 0, randomOffset);
                    face.transform.localEulerAngles = new Vector3(0, 0, 0);
                    break;

                case 5:
                    face.transform.localPosition = new Vector3(0, 0, -randomOffset);
                    face.transform.localEulerAngles = new Vector3(180, 0, 180);
                    break;
            }
        }
    }
}
