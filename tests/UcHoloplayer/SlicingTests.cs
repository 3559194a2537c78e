/*
 * Checks how one 360 photo is sliced into a pyramid of JPEG tile levels. A marker with a single
 * local photo queues its work on a TaskQueueV3, and the test steps EngineLoop until the returned
 * task completes. It then checks each level and its tile files. SphereSlicingUtils.maxSliceSize is
 * static and sets how many tiles span the photo's width, so each test changes it and restores the
 * old value in finally. The second test also registers a native slicer through IoC and unregisters
 * it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class SlicingTests
    {
        /// <summary>A fresh scene and a spot whose 512x256 photo pano.jpg waits in a new folder to be sliced.</summary>
        static MarkerV3 markerWithAPanoPhoto(out string dir)
        {
            EngineLoop.reset();
            MainThread.getInstance();
            dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "slice-" + Guid.NewGuid())).FullName;
            var jpg = Path.Combine(dir, "pano.jpg");
            // The photo is 2:1, 512 by 256, so every level has half as many tiles down as across.
            using (var bmp = new Bitmap(512, 256)) bmp.Save(jpg, ImageFormat.Jpeg);
            return new MarkerV3 { local360PhotosToUpload = new List<LocalMarkerV3Photo> { new LocalMarkerV3Photo(new FileX(jpg)) } };
        }

        [Fact]
        public void aPhotoIsSlicedIntoAHalvingPyramidFinestFirst()
        {
            var marker = markerWithAPanoPhoto(out var dir);
            var queue = new TaskQueueV3<bool>(1);
            var oldSize = SphereSlicingUtils.maxSliceSize;
            // 64 px tiles: the 512 px wide photo gives 8 tiles across, so levels 8, 4, 2 and 1.
            SphereSlicingUtils.maxSliceSize = 64;
            try
            {
                // The call returns a task. The loop below steps frames for up to 30 seconds until
                // that task completes.
                var sliced = marker.addSlicingTasksIfNeededV2(queue);
                Assert.True(EngineLoop.runUntil(() => sliced.IsCompleted, 30));
                Assert.True(sliced.Result);

                // Levels run finest first and halve each time. 512/64 gives 8 tiles across and 4
                // down, then 4x2, 2x1 and 1x1.
                Assert.Equal(new[] { "8x4", "4x2", "2x1", "1x1" }, marker.slices.Select(s => s.dimX + "x" + s.dimY));
                // Every level has one existing file per tile: dimX times dimY.
                Assert.All(marker.slices, s => Assert.Equal(s.dimX * s.dimY, s.localSources.Count(f => f.exists)));
                // The original image records the finest level's width in tiles, 8.
                Assert.Equal(8, marker.originalImage.maxDimX);
                // Once the slices exist, a second call reports that there was nothing to do.
                Assert.False(marker.addSlicingTasksIfNeededV2(queue).Result);
            }
            finally
            {
                SphereSlicingUtils.maxSliceSize = oldSize;
                Directory.Delete(dir, true);
            }
        }

        /// The platform's native image library as the app registers one: it slices into tiles
        /// named as the app's own slicer names them, and leaves out the tile named missing.
        sealed class NativeSlicerLosingATile : SliceInterfaceNative
        {
            /// <summary>
            /// The tile file name this slicer does not write.
            /// </summary>
            private readonly string missing;

            public NativeSlicerLosingATile(string missing)
            {
                this.missing = missing;
            }

            public void createResizedJpg(FileX imageFile, FileX targetFile, int width, int quality)
            {
                // The image is copied unchanged, whatever width and quality are asked for.
                File.Copy(imageFile.path, targetFile.path, true);
            }

            public int[] sliceJpg(FileX imageFile, FileX outputDir, string fileNamePrefix, int quality)
            {
                // Level 1 is named "_1_1-1". Levels 2 and 4 follow, each with across times
                // across/2 tiles named x-y. For prefix "pano" that makes 1 + 2 + 8 = 11 names,
                // from pano_1_1-1.jpg to pano_4_3-1.jpg.
                var names = new List<string> { fileNamePrefix + "_1_1-1.jpg" };
                for (var across = 2; across <= 4; across *= 2)
                    for (var y = 0; y < across / 2; y++)
                        for (var x = 0; x < across; x++)
                            names.Add(fileNamePrefix + "_" + across + "_" + x + "-" + y + ".jpg");
                // Noise, so that each tile is a JPEG as large as a real one.
                var random = new System.Random(1);
                // A single 512x512 noise image is saved under every name except the missing one.
                using (var bmp = new Bitmap(512, 512))
                {
                    for (var y = 0; y < 512; y++)
                        for (var x = 0; x < 512; x++)
                            bmp.SetPixel(x, y, System.Drawing.Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                    foreach (var name in names.Where(n => n != missing))
                        bmp.Save(Path.Combine(outputDir.path, name), ImageFormat.Jpeg);
                }
                return new[] { 512, 256, 4 };
            }
        }

        [Theory]
        [InlineData("pano_4_1-0.jpg")]
        [InlineData("pano_1_1-1.jpg")]
        public void aTileTheNativeSlicerLeftOutIsSlicedAndEveryTileKeepsItsPlace(string missing)
        {
            var marker = markerWithAPanoPhoto(out var dir);
            var native = new NativeSlicerLosingATile(missing);
            // The slicer is registered before slicing starts and removed again in finally, so
            // later tests do not receive it.
            IoC.registerDefaultSingletonProvider<SliceInterfaceNative>(native);
            var oldSize = SphereSlicingUtils.maxSliceSize;
            // 128 px tiles: the 512 px wide photo gives 4 tiles across, so levels 4, 2 and 1.
            SphereSlicingUtils.maxSliceSize = 128;
            try
            {
                var sliced = marker.addSlicingTasksIfNeededV2(new TaskQueueV3<bool>(1));
                Assert.True(EngineLoop.runUntil(() => sliced.IsCompleted, 30));
                Assert.True(sliced.Result);

                Assert.Equal(new[] { "4x2", "2x1", "1x1" }, marker.slices.Select(s => s.dimX + "x" + s.dimY));
                // The tile the native slicer left out must exist afterwards, written in the
                // photo's folder.
                Assert.True(File.Exists(Path.Combine(dir, missing)));
                foreach (var pack in marker.slices)
                {
                    // Level 1 has its single special name. The other levels list tiles row by row,
                    // with x = i % dimX and y = i / dimX: for example, i = 5 at 4x2 gives
                    // pano_4_1-1.jpg.
                    var names = pack.dimX == 1 ? new[] { "pano_1_1-1.jpg" }
                        : Enumerable.Range(0, pack.dimX * pack.dimY).Select(i => "pano_" + pack.dimX + "_" + i % pack.dimX + "-" + i / pack.dimX + ".jpg").ToArray();
                    // The order must match as well, so each tile keeps its place in the grid.
                    Assert.Equal(names, pack.localSources.Select(f => f.getFileName()));
                    Assert.All(pack.localSources, f => Assert.True(f.exists));
                }
            }
            finally
            {
                SphereSlicingUtils.maxSliceSize = oldSize;
                IoC.unregisterProvider<SliceInterfaceNative>(native);
                Directory.Delete(dir, true);
            }
        }
    }
}
