/*
 * Captures the current AR camera background as a semi-transparent plane in the scene and records
 * it on a slide as a 3D model node, as an undoable command. _doOrRedo clones the AR background's
 * transform and mesh into a new object and parents it under the slide's object. new3dImagePlaneFor
 * then writes the frame as a JPEG, with a bundled OBJ and MTL, into a temp folder, zips it and
 * hands the finished node back through a callback. The created object and node are kept in fields,
 * so _undo can remove exactly what the last _doOrRedo added.
 */
using System;
using UcCamera.util;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcCamera.TakeImagesIn360.Commands
{
    [Obsolete]
    public class CmdPlaceCurrentCamFrameIn3dSpace : UndoRedoCommand
    {
        /// <summary>
        /// Root folder under which per-slide files are written, as s&lt;sId&gt;/2dTemp and
        /// s&lt;sId&gt;/2d_&lt;ticks&gt;.
        /// </summary>
        private FileX projectFolder;
        private Slide currentSlide;
        /// <summary>
        /// Object and node made by the last _doOrRedo; _undo reads them to take the change back.
        /// </summary>
        private GameObject createdGo;
        private Node createdNode;

        public CmdPlaceCurrentCamFrameIn3dSpace(Slide currentSlide, FileX projectFolder)
        {
            this.currentSlide = currentSlide;
            this.projectFolder = projectFolder;
        }

        public bool _doOrRedo()
        {
            // Must run before new3dImagePlaneFor, which reads the texture from the createdGo field
            // rather than from its parameter. Passing 0.8 sets the plane's color alpha to 0.8.
            createdGo = placeCurrentCamFrameIn3dSpace(0.8f);
            currentSlide.createdSlideObject.aEx_addChild(createdGo);
            // Each call makes new files and a new node, because the zip name takes the current
            // tick count, so a redo does not reuse earlier output.
            new3dImagePlaneFor(createdGo, (Node newNode) =>
            {
                createdNode = newNode;
                currentSlide.nodes.Add(newNode);
            });
            return true;
        }

        private void new3dImagePlaneFor(GameObject g, Action<Node> onNodeCreated)
        {
            Node node = new Node();
            node.type = "3dModel";
            // The node copies the placed object's world position, world rotation and local scale.
            node.SetUnityPosition(g.transform.position);
            node.setUnityRotation(g.transform.rotation);
            node.setUnityScale(g.transform.localScale);

            Texture2D texture = createdGo.GetComponent<Renderer>().material.mainTexture as Texture2D;
            FileX tempFolder = projectFolder.getChild("s" + currentSlide.sId, true).getChild("2dTemp", true);
            FileX imageFile = tempFolder.getChild("t_0.jpg", true);
            // The temp folder holds the frame JPEG plus the OBJ and MTL copied next, and all three
            // go into the zip.
            IO.saveTextureAsJpg(texture, imageFile);

            copyFromStreamingAssetsTexturedShapesToFile(tempFolder, "model.obj");
            copyFromStreamingAssetsTexturedShapesToFile(tempFolder, "modelmaterial.mtl");

            // A tick count of N gives the zip s<sId>/2d_N, with no extension, beside the 2dTemp
            // folder. If zipping fails, the exception leaves the node unbuilt and it is never
            // added to the slide.
            FileX zipFile = tempFolder.parentDir.getChild("2d_" + DateTime.UtcNow.Ticks, true);
            if (!ZipHelperV2.zipFolder(tempFolder, zipFile, 8, null))
            {
                throw new Exception("Could not create zip file of new added 2d image plane");
            }

            node.localSrc = zipFile;
            node.storedOnServer = true;
            node.objFileName = "model";
            node.mtlFileName = "modelmaterial.mtl";
            node.texSide = 2;
            // The hash is taken after the zip is written, so it covers the finished archive.
            node.md5hash = zipFile.getMd5HashString(-1);
            node.modelGUID = Node.generateNewNodeId();

            // The JPEG is moved only after zipping, so the archive still holds it as t_0.jpg. It
            // is then renamed after the zip, so 2d_N gives 2d_N.jpg, and the attachFile command
            // refers to that name.
            imageFile.moveTo(zipFile.parentDir, false);
            string imageFileName = zipFile.GetFileNameWithoutExtension() + ".jpg";
            imageFile.renameFile(imageFileName, false);

            node.command = new HoloCommand();
            node.command.name = "attachFile";
            node.command.value = new HoloCommandValue();
            node.command.value.fileType = "jpg";
            node.command.value.fileName = imageFileName;
            node.command.value.localSrc = imageFile;

            onNodeCreated(node);
        }

        private static FileX copyFromStreamingAssetsTexturedShapesToFile(FileX folder, string name)
        {
            // Reads a bundled file from StreamingAssets under 3dModels/TexturedShapes and writes
            // it into folder under the same name, returning the written file.
            byte[] content = IO.readFileFromStreamingAssets("3dModels/TexturedShapes/" + name);
            FileX targetFile = folder.getChild(name, true);
            IO.saveToFile(targetFile, content);
            return targetFile;
        }

        public bool _undo()
        {
            // Undo destroys the plane and removes the node added to currentSlide.nodes.
            if (createdNode != null)
            {
                // Only the node instance added by the last do is removed. The field is cleared, so
                // a second undo removes nothing more from the list; the method returns the result
                // of destroying the object.
                currentSlide.nodes.Remove(createdNode);
                createdNode = null;
            }
            return createdGo.aEx_destroy(false);
        }

        private static GameObject placeCurrentCamFrameIn3dSpace(float alpha = 0.8f)
        {
            // Throws when the scene has no AR background, before any object is created.
            ARBackground arBackground = ARBackground.instance(false);
            if (arBackground == null)
            {
                throw new Exception("ArBg not found in scene");
            }

            GameObject arBackgroundGo = arBackground.gameObject;
            Texture2D texture = TakePhotoHelper.toTexture2d(arBackground.getBackgroundTexture());

            // The copy takes the AR background's transform and mesh but gets its own unlit
            // renderer showing a Texture2D made from the current background texture.
            GameObject copy = new GameObject("Copy");
            copy.transform.position = arBackgroundGo.transform.position;
            copy.transform.rotation = arBackgroundGo.transform.rotation;
            copy.transform.localScale = arBackgroundGo.transform.localScale;

            CopyCloneHelper.cloneComponent<MeshFilter>(copy, arBackgroundGo.GetComponent<MeshFilter>());
            MeshRenderer meshRenderer = copy.aEx_GetOrAddComponent<MeshRenderer>();
            meshRenderer.aEx_setShader("Unlit/UnlitTextureWithColor");
            meshRenderer.material.mainTexture = texture;
            // Keeps the material's color and replaces only its alpha, which is 0.8 by default.
            meshRenderer.material.color = ColorUtil.withAlpha(meshRenderer.material.color, alpha);
            return copy;
        }
    }
}
