using System;
using System.IO;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Xunit;

namespace Tests.UcHoloplayer
{
    /// The helpers the project data model stands on: Unix timestamps in milliseconds (createdAt,
    /// modifiedAt, slide timeStamp), zipped .holo detection and photo thumbnails.
    public class ModelHelpersTests
    {
        [Fact]
        public void unixTimestampsAreMillisecondsSince1970Utc()
        {
            DateTime t = new DateTime().NewDateTimeFromUnixTimestamp(1568192837000);
            Assert.Equal(new DateTime(2019, 9, 11, 9, 7, 17, DateTimeKind.Utc), t);
            Assert.Equal(DateTimeKind.Utc, t.Kind);
            Assert.Equal(1568192837000, t.toUnixTimestamp());
            Assert.Equal(0, new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).toUnixTimestamp());
        }

        [Fact]
        public void localTimesAreConvertedToUtcAndIsBeforeIsStrict()
        {
            DateTime local = new DateTime(2020, 5, 1, 12, 0, 0, DateTimeKind.Local);
            Assert.Equal(local.ToUniversalTime(), new DateTime().NewDateTimeFromUnixTimestamp(local.toUnixTimestamp()));
            DateTime a = new DateTime(2020, 1, 1);
            Assert.True(a.isBefore(a.AddMilliseconds(1)));
            Assert.False(a.isBefore(a));
            Assert.False(a.AddDays(1).isBefore(a));
        }

        [Fact]
        public void onlyAFileWithTheZipSignatureBecomesAZipFileX()
        {
            string dir = Path.Combine(Path.GetTempPath(), "h017zip" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string zipPath = Path.Combine(dir, "p.holo");
                File.WriteAllBytes(zipPath, new byte[] { 0x50, 0x4B, 3, 4, 0, 0 });
                string textPath = Path.Combine(dir, "slides.json");
                File.WriteAllText(textPath, "{}");

                Assert.IsType<ZipFileX>(ZipFileX.getAsZipFileIfPossible(new FileX(zipPath)));
                FileX text = new FileX(textPath);
                Assert.Same(text, ZipFileX.getAsZipFileIfPossible(text));
                FileX folder = new FileX(dir);
                Assert.Same(folder, ZipFileX.getAsZipFileIfPossible(folder));
                Assert.Null(ZipFileX.getAsZipFileIfPossible(null));
                Assert.False(ZipFileX.isZipArchive(new FileX(Path.Combine(dir, "missing.holo"))));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void aThumbnailSitsNextToItsImageAsThmAndIsScaledToTheLongerSide()
        {
            Assert.EndsWith("img_1.thm", ImageLoader.getThumbnailPathForFile(new FileX("/tmp/x/img_1.jpg")).path);
            Assert.Null(ImageLoader.getThumbnailPathForFile(null));

            var tex = new Texture2D(640, 320);
            Texture2D small = ImageLoader.scaleDown(tex, 320);
            Assert.Equal(320, small.width);
            Assert.Equal(160, small.height);
            Assert.Same(tex, ImageLoader.scaleDown(tex, 1000));
        }
    }
}
