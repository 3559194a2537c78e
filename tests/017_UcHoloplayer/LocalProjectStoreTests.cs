using CaldaDor.DataModel;
using UnityEngine;
using ZentaFen;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class LocalProjectStoreTests
    {
        [Fact]
        public void aNewProjectIsListedUntilItIsDeletedFromTheDevice()
        {
            EngineLoop.reset();
            // Project names go by the second: a fresh second keeps an earlier test's project from sharing the name.
            System.Threading.Thread.Sleep(1000);
            TourManager.createNewProjectWithoutFloorplan(out Project p);
            p.updateJson();
            ProjectStatusManager.getTours();
            ProjectStatusManager.addOrReplaceProject(p);
            Assert.Contains(ProjectStatusManager.getTours(), pair => pair.first.projectFileName == p.projectFileName);

            var folder = p.getProjectFolder(true);
            Assert.True(folder.exists);
            ProjectStatusManager.deleteHoloFromDevice(p);
            Assert.False(folder.exists);
            Assert.DoesNotContain(ProjectStatusManager.getTours(), pair => pair.first.projectFileName == p.projectFileName);
        }
    }
}
