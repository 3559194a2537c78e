using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.Util.Images;
using Xunit;

namespace Tests.RenraVo
{
    public class ImageUtilsTests
    {
        static FileX writeImage(int width, int height, ImageFormat format, string name)
        {
            var file = new FileX(Path.Combine(Path.GetTempPath(), "img-" + Guid.NewGuid(), name));
            file.parentDir.createDir();
            using (var bmp = new Bitmap(width, height)) {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
                bmp.Save(file.path, format);
            }
            return file;
        }

        // A photo wider than 8182 px is shrunk in place to 8182 px wide, keeping its aspect.
        [Fact]
        public void tooLargePhotoIsShrunkInPlace()
        {
            var photo = writeImage(16364, 20, ImageFormat.Jpeg, "wide.jpg");
            Assert.True(ImageUtils.resize2dPhotoIfNeeded(photo).Result);
            var size = ImageUtils.getImageSize(photo);
            Assert.Equal(8182, (int)size.width);
            Assert.Equal(10, (int)size.height);

            Assert.False(ImageUtils.resize2dPhotoIfNeeded(photo).Result);
        }

        // A PNG photo taller than 8182 px is shrunk in place to 8182 px high, keeping its aspect.
        [Fact]
        public void tooTallPngPhotoKeepsItsAspect()
        {
            var photo = writeImage(20, 16364, ImageFormat.Png, "tall.png");
            Assert.True(ImageUtils.resize2dPhotoIfNeeded(photo).Result);
            var size = ImageUtils.getImageSize(photo);
            Assert.Equal(10, (int)size.width);
            Assert.Equal(8182, (int)size.height);
        }

        // A PNG floor plan is resized into another PNG that fits the width.
        [Fact]
        public void pngIsResizedToAPng()
        {
            var png = writeImage(40, 20, ImageFormat.Png, "plan.png");
            var target = png.parentDir.getChild("small.png");
            ImageUtils.createResizedPng(png, target, 10);
            using (var bmp = new Bitmap(target.path)) {
                Assert.Equal(10, bmp.Width);
                Assert.Equal(5, bmp.Height);
                Assert.Equal(ImageFormat.Png.Guid, bmp.RawFormat.Guid);
            }
        }
    }
}
