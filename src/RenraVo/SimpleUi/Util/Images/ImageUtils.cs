/*
 * Reads image dimensions and writes downscaled JPEG or PNG copies of image files.
 * resize2dPhotoIfNeeded gets the size from getImageSize and computes a width that keeps both sides
 * within MAX_2DPHOTO_IMAGE_SIZE. It passes that width to resizeImageAsync, which runs resizeImage
 * on a worker task. resizeImage prefers an injected native library and otherwise picks a managed
 * path from the file's sniffed content.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ImageDimensions;
using ImageTools;
using ImageTools.Filtering;
using ImageTools.IO.Jpeg;
using ImageTools.IO.Png;
using Reign;
using UnityEngine;

namespace RenraVo.SimpleUi.Util.Images {
    public class ImageUtils {
	    /// <summary>
	    /// Upper bound in pixels for either side of a 2D photo; it is a public static field, not a
	    /// const, so other code can change it at runtime.
	    /// </summary>
	    public static int MAX_2DPHOTO_IMAGE_SIZE = 8182; //magic leap photos are 8192x??? --> ml is more precise, but wont render

        /// <summary>
        /// Overwrites imageFile in place. The height clamp runs first, and the width clamp then
        /// checks the already scaled values, so both sides end within the limit. Example:
        /// 16364x4000 gives factor 0.5, then 8182x2000, and 8182 is passed on. Returns false when
        /// the size can't be read or no side exceeds the limit.
        /// </summary>
        public static async Task<bool> resize2dPhotoIfNeeded(FileX imageFile){
	        ImageDimensions.Size size = getImageSize(imageFile);
	        if (size != null) {
		        int height = (int)size.height;
		        int width = (int)size.width;
		        bool needsResizing = false;
		        if (height > MAX_2DPHOTO_IMAGE_SIZE) {
			        float resizeFactor = MAX_2DPHOTO_IMAGE_SIZE / (float)height;
			        width = (int)Math.Floor(width*resizeFactor);
			        height = (int)Math.Floor(height*resizeFactor);
			        needsResizing = true;
		        }
		        if (width > MAX_2DPHOTO_IMAGE_SIZE) {
			        float resizeFactor = MAX_2DPHOTO_IMAGE_SIZE / (float)width;
			        width = (int)Math.Floor(width*resizeFactor);
			        height = (int)Math.Floor(height*resizeFactor);
			        needsResizing = true;
		        }
		        if (needsResizing) {
			        // Only the width is passed; each resize path derives the height from the
			        // source aspect ratio.
			        return await resizeImageAsync(imageFile, imageFile, width);
		        }
	        }
	        return false;
        }
        
        /// <summary>
        /// Any exception, including a missing or unreadable file, is logged and turned into null.
        /// </summary>
        public static ImageDimensions.Size getImageSize(FileX imgFile) {
	        try {
		        using (BinaryReader reader = new BinaryReader(imgFile.getFileStream(FileMode.Open, FileAccess.Read, FileShare.Read))) {
			        return ImageHelper.GetDimensions(reader);
		        }
	        }
	        catch (Exception e) {
		        Log.e("GetImageSize Exception: " + e.Message);
		        return null;
	        }
        }
        
        /// <summary>
        /// Runs the synchronous resizeImage on a task pool thread so decoding and encoding don't
        /// block the caller.
        /// </summary>
        public static Task<bool> resizeImageAsync(FileX imageFile, FileX targetFile, int width) {
	        return Task.Factory.StartNew(delegate {
		        return resizeImage(imageFile, targetFile, width);
	        });
        }
        
        /// <summary>
        /// Returns false only when the source is missing; otherwise true, whichever path ran, since
        /// the managed fallback's result is not used.
        /// </summary>
        public static bool resizeImage(FileX imageFile, FileX targetFile, int width) {
	        SliceInterfaceNative texureLib = IoC.inject<SliceInterfaceNative>();
	        if (!imageFile.isNotNullAndExists()) {
		        return false;
	        }
	        if (texureLib != null) {
		        texureLib.createResizedJpg(imageFile, targetFile, width, 90);
	        }
	        else {
		        createResizedJpgViaCsharpLib(imageFile, width, targetFile);
	        }
	        return true;
        }
        
        
        /// <summary>
        /// The type comes from the file's bytes, not its extension, and the probe stream is
        /// disposed before decoding. A failure in either branch is logged and falls through to the
        /// final log and false.
        /// </summary>
        private static bool createResizedJpgViaCsharpLib(FileX imageFile, int thumbnailWidth, FileX thumbnailFile) {
            Stream imageStream = imageFile.getFileStream(FileMode.Open, FileAccess.Read, FileShare.Read);
            string imageType;
            MimeFileTypeHelper.IsImage(imageStream, out imageType);
            imageStream.Dispose();
            if (imageType == "jpg") {
                try {
                    createResizedJpgViaJpgHelper(imageFile, thumbnailFile, thumbnailWidth);
                    return true;
                }
                catch (Exception e) {
                    Log.e(e);
                }
            }
            if (imageType == "png") {
                try {
                    createResizedJpgFromPng(imageFile, thumbnailFile, thumbnailWidth);                
                    return true;
                }
                catch (Exception e) {
                    Log.e(e);
                }
            }
            Log.e("could not create image of type="+imageType);
            return false;
        }
      
        
        
        /// <summary>
        /// img holds one byte array per row with three bytes per pixel, so the row count is the
        /// height and a row's length over 3 is the width. Example: 400 rows of 1800 bytes is 600 px
        /// wide; target 300 gives (400/600)*300 = 200.
        /// </summary>
        private static void createResizedJpgViaJpgHelper(FileX jpgFile, FileX targetFile, int thumbnailWidth) {
            JpgHelper.loadImageFile(jpgFile, delegate(byte[][] img) {
                float firstDim = img.Length;
                float secondDim = (img[0].Length / 3f);
                float newHeight = ((firstDim/secondDim) * thumbnailWidth);
                byte[][] newImage = JpgHelper.resizeImage(img, thumbnailWidth, (int)newHeight);
                JpgHelper.saveImageFile(targetFile, newImage);
            });
        }
        
        /// <summary>
        /// uses ImageTools Lib
        /// </summary>
        private static void createResizedJpgFromPng(FileX pngFile, FileX targetFile, int thumbnailWidth) {
            ExtendedImage image = new ExtendedImage();
            using (Stream stream=pngFile.getFileStream(FileMode.Open, FileAccess.Read, FileShare.Read)) {
                new PngDecoder().Decode(image, stream);
            }

            // Aspect-preserving height, rounded up: 1000x750 at width 300 gives 225. The size
            // returned by FitInViewIfLarger is what the resize uses.
            int thumbnailHeight = (int)Math.Ceiling(image.PixelHeight * (double)thumbnailWidth / image.PixelWidth);
            Vector2 thumbSize = MathUtilities.FitInViewIfLarger(image.PixelWidth, image.PixelHeight, thumbnailWidth, thumbnailHeight); 
            ExtendedImage newImg = ExtendedImage.Resize(image, (int)thumbSize.x, (int)thumbSize.y, new NearestNeighborResizer()); //very fast    
            using (var outputFileStream = targetFile.fileInfos.Create()) {
                new JpegEncoder().Encode(newImg, outputFileStream);
            }
        }
        
        /// <summary>
        /// Same decode as the PNG-to-JPEG path, but the image is fit into a square of
        /// thumbnailWidth and the output stays PNG.
        /// </summary>
        public static void createResizedPng(FileX pngFile, FileX targetFile, int thumbnailWidth) {
            ExtendedImage image = new ExtendedImage();
            using (Stream stream=pngFile.getFileStream(FileMode.Open, FileAccess.Read, FileShare.Read)) {
                new PngDecoder().Decode(image, stream);
            }
            
            Vector2 thumbSize = MathUtilities.FitInViewIfLarger(image.PixelWidth, image.PixelHeight, thumbnailWidth, thumbnailWidth); 
            ExtendedImage newImg = ExtendedImage.Resize(image, (int)thumbSize.x, (int)thumbSize.y, new NearestNeighborResizer()); //very fast    
            using (var outputFileStream = targetFile.fileInfos.Create()) {
                new PngEncoder().Encode(newImg, outputFileStream);
            }
        }
        
        
    }
}
