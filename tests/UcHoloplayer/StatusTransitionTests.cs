/*
 * Checks that Project.setStatus throws on two refused transitions and leaves the status unchanged.
 * The first is PendingDownload straight to Synced. The second is Synced to HasOnlineChanges while
 * a floorplan slide holds a 2dModel node with no fileUrl.
 */
using CaldaDor.DataModel;
using Newtonsoft.Json;
using UcHoloplayer.DataModel;
using ZentaFen;
using Xunit;

namespace Tests.UcHoloplayer
{
    public class StatusTransitionTests
    {
        [Fact]
        public void aPendingDownloadMayNotJumpToSynced()
        {
            var p = new Project { status = HoloStatus.PendingDownload };
            Assert.Throws<InvalidStatusTransitionException>(() => p.setStatus(HoloStatus.Synced));
            Assert.Equal(HoloStatus.PendingDownload, p.status);
        }

        [Fact]
        public void onlineChangesMayNotOverwriteAPhotoNotYetUploaded()
        {
            var p = new Project { status = HoloStatus.Synced };
            // The node has no fileUrl, which allAssetsUploaded treats as a photo not yet uploaded.
            p._jwSlideContainer = JsonConvert.DeserializeObject<SlideContainer>(
                "{\"slides\":[{\"slideName\":\"S\",\"slideType\":\"floorplan\",\"sId\":1,\"nodes\":[{\"type\":\"2dModel\"}]}]}");
            Assert.Throws<DataLossPreventionException>(() => p.setStatus(HoloStatus.HasOnlineChanges));
            Assert.Equal(HoloStatus.Synced, p.status);
        }
    }
}
