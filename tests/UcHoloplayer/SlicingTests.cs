/*
 * Slices a blank 512x256 JPEG attached to a MarkerV3, using a TaskQueueV3 with one slot. It then
 * checks the result: one level per halving, all tile files of each level on disk, and no second
 * slicing once slices exist.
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
        [Fact]
        public void aPhotoIsSlicedIntoAHalvingPyramidFinestFirst()
        {
            EngineLoop.reset();
            // Makes sure a MainThread instance exists before any slicing task runs.
            MainThread.getInstance();
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "slice-" + Guid.NewGuid())).FullName;
            var jpg = Path.Combine(dir, "pano.jpg");
            using (var bmp = new Bitmap(512, 256)) bmp.Save(jpg, ImageFormat.Jpeg);
            var marker = new MarkerV3 { local360PhotosToUpload = new List<LocalMarkerV3Photo> { new LocalMarkerV3Photo(new FileX(jpg)) } };
            var queue = new TaskQueueV3<bool>(1);
            // The tile size is static and shared, so its old value is saved here and put back in
            // finally.
            var oldSize = SphereSlicingUtils.maxSliceSize;
            // 64 px tiles: the 512 px wide photo gives 8 tiles across, so levels 8, 4, 2 and 1.
            SphereSlicingUtils.maxSliceSize = 64;
            try
            {
                var sliced = marker.addSlicingTasksIfNeededV2(queue);
                Assert.True(EngineLoop.runUntil(() => sliced.IsCompleted, 30));
                Assert.True(sliced.Result);

                // Levels come finest first: 512x256 at 64 px gives 8x4, then each level halves to
                // 4x2, 2x1 and 1x1.
                Assert.Equal(new[] { "8x4", "4x2", "2x1", "1x1" }, marker.slices.Select(s => s.dimX + "x" + s.dimY));
                // Each level has one existing local file per tile, for example 32 files for the
                // 8x4 level.
                Assert.All(marker.slices, s => Assert.Equal(s.dimX * s.dimY, s.localSources.Count(f => f.exists)));
                Assert.Equal(8, marker.originalImage.maxDimX);
                // A second call on the marker, which already has slices, returns false.
                Assert.False(marker.addSlicingTasksIfNeededV2(queue).Result);
            }
            finally
            {
                SphereSlicingUtils.maxSliceSize = oldSize;
                Directory.Delete(dir, true);
            }
        }
    }
}
