/*
 * Collects the 2D images shown on a slide and loads their thumbnails into UI images. Images come
 * from two sources: images that the project's element manager finds for the children of the slide
 * and its loaded sub-slides, and new Image2d objects built from show-image nodes. Both source
 * walks visit the sub-slides in slideNodesV2 before the slide itself. Loaded thumbnails are scaled
 * to cover their parent grid cell.
 */
using com.zenterio.model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZentaFen;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using CaldaDor.DataModel;

namespace UcHoloplayer.Util
{
    public class Thumbnail2DImageLoaderHelper
    {
        /// <summary>
        /// The Key holds every image, element-manager images first, while the Value holds only the
        /// images built from nodes; a null slide gives two empty lists.
        /// </summary>
        public async static Task<KeyValuePair<List<Image2d>, List<Image2d>>> getAllImage2DElementsForSlide(Project proj, Slide slide)
        {
            if (slide != null)
            {
                List<ChildrenElement> allChildrenIds = Thumbnail2DImageLoaderHelper.getAllChildrenGuids(slide);
                List<Image2d> image2DsOfShowImage2dElementsInSlide = await Thumbnail2DImageLoaderHelper.convertAllShowImageToImage2d(slide);
                // A null result from get2DImages is treated as an empty sequence, so the node
                // images are still returned.
                IEnumerable<Image2d> all2DImagesOnSlide = (IElementManager.instance(proj).get2DImages(allChildrenIds) ?? Enumerable.Empty<Image2d>()).Concat((IEnumerable<Image2d>)image2DsOfShowImage2dElementsInSlide);
                return new KeyValuePair<List<Image2d>, List<Image2d>>(all2DImagesOnSlide.ToList(), image2DsOfShowImage2dElementsInSlide);
            }
            return new KeyValuePair<List<Image2d>, List<Image2d>>(new List<Image2d>(), new List<Image2d>());
        }
        public static FileX getImagePathForImage2D(Project proj, Image2d image, bool thumbnail = false, bool useDefaultName = false)
        {
            // Returns null for a null image; otherwise the element manager resolves the file.
            if (image == null) return null;
            return IElementManager.instance(proj).getIElementFileX(image, thumbnail, useDefaultName);
        }
        public static void loadAndinsertThumbnailIntoUIImage(FileX pathToFullImage, Image UIImage)
        {
            // Resizing runs in the load callback because it reads the sprite's size, which is only
            // set after loading.
            IoC.injectComp<ImageLoader>(UIImage, true).loadImageThumbnail(UIImage, pathToFullImage, (Sprite a) =>
            {
                resizeImageToGrid(UIImage);
            });
        }
        private static void resizeImageToGrid(Image imageToResize)
        {
            // Forces a canvas layout pass first, so that the parent's size is current before it is
            // read.
            Canvas.ForceUpdateCanvases();
            Vector2 originalSize = imageToResize.sprite.rect.size;
            RectTransform rectTransform = imageToResize.gameObject.aEx_GetOrAddComponent<RectTransform>();
            rectTransform.SetSize(originalSize);

            Vector2 rectTransformSizeBeforeRescale = rectTransform.GetSize();
            RectTransform gridRectTransform = rectTransform.gameObject.aEx_GetParent().GetComponent<RectTransform>();
            float heightRatio = gridRectTransform.GetSize().y / rectTransformSizeBeforeRescale.y;
            float widthRatio = gridRectTransform.GetSize().x / rectTransformSizeBeforeRescale.x;
            // Taking the larger ratio makes the image cover the parent cell, so it can overflow on
            // one axis: a 200x100 sprite in a 100x100 cell gives ratios 1 and 0.5 and a scale of
            // 1.
            float upscaleRatio = Math.Max(heightRatio, widthRatio);

            rectTransform.localScale = new Vector3().setTo(upscaleRatio);
        }

        /// <summary>
        /// Holt alle Children Objekte eines Waypoints. Handelt es sich um ein Asset Bundle dann erhält kann auch ein childrenUUID von einem 
        /// Node kommen. Dieses muss auf den Waypoint gemapped werden, damit es in der gallerie erscheint. Nicht jedes Child ist ein Image2d Objekt.
        /// Ursache von Notfallmaßnahmen.
        /// </summary>
        /// <param name="selectedWaypointSlide"></param>
        /// <returns></returns>
        private static List<ChildrenElement> getAllChildrenGuids(Slide selectedWaypointSlide)
        {
            List<ChildrenElement> allChildrenIds = new List<ChildrenElement>();

           
            // IDs from the loaded sub-slides are added first and the slide's own IDs after them;
            // slides with null or empty children lists add nothing.
            if(selectedWaypointSlide.hasLoadedSlideNodes())
            {
                allChildrenIds = selectedWaypointSlide.slideNodesV2.
                    Aggregate(new List<ChildrenElement>(),
                    (List<ChildrenElement> result, Slide s) =>
                    {
                        /*
                         * NOTE: occasionally childrenUUIDs == null. This may happen in assetbundles, because of data inconsistency
                         */
                        if (s.childrenUUIDs != null && !s.childrenUUIDs.elements.isNullOrEmpty())
                        {
                            result.AddRange(s.childrenUUIDs.elements);
                        }
                        return result;
                    });
            }

            if (selectedWaypointSlide.childrenUUIDs != null && !selectedWaypointSlide.childrenUUIDs.elements.isNullOrEmpty())
            {
                allChildrenIds.AddRange(selectedWaypointSlide.childrenUUIDs.elements);
            }


            return allChildrenIds;
        }

        /// <summary>
        /// Nodes are converted one at a time, awaiting each conversion, so the result keeps the
        /// order of sub-slides first, then the slide's own nodes.
        /// </summary>
        public async static Task<List<Image2d>> convertAllShowImageToImage2d(Slide selectedWaypointSlide)
        {
            List<Image2d> allImage2d = new List<Image2d>();
            if (selectedWaypointSlide.hasLoadedSlideNodes())
            {
                foreach (Slide slides in selectedWaypointSlide.slideNodesV2)
                {
                    List<Image2d> allNodeImage2dForSlide = await convertAllShowImageToImage2dForSlide(slides);
                    allImage2d.AddRange(allNodeImage2dForSlide);
                }
            }

            List<Image2d> b = await convertAllShowImageToImage2dForSlide(selectedWaypointSlide);
            allImage2d.AddRange(b);
            return allImage2d;
        }
        private async static Task<List<Image2d>> convertAllShowImageToImage2dForSlide(Slide s)
        {
            List<Image2d> allNodeImage2dForSlide = new List<Image2d>();
            foreach (Node node in s.nodes)
            {
                if (node.isShowImageElement())
                {
                    Image2d actionObject = await createImage2dFromNode(node);

                    allNodeImage2dForSlide.Add(actionObject);
                }
            }
            return allNodeImage2dForSlide;
        }
        public static async Task<Image2d> createImage2dFromNode(Node node)
        {
            string localFileName = await node.command.getFileNameForCommandFileV2();
            Image2d image = new Image2d();
            image.uuid = node.modelGUID;
            image.url = node.command.getUrl();
            image.modifiedAt = node.modifiedAt;
            image.capturedAt = node.createdAt;
            image.creatorId = node.createdBy;
            image.name = localFileName;
            image.type = "Image2d";
            // A local path is set only when the command has no URL, in which case it comes from
            // the command's local source.
            image.localImagePath = node.command.getUrl().isNullOrEmpty() ? node.command.value.localSrc.path : null;
            image.isActionObject = true;
            return image;
        }
    }
}
