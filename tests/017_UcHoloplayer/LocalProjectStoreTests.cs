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
            // The list is loaded first, as the app does at start; a new project then adds itself.
            ProjectStatusManager.getTours();
            TourManager.createNewProjectWithoutFloorplan(out Project p);
            var name = p.projectFileName;
            Assert.Contains(ProjectStatusManager.getTours(), pair => pair.first.projectFileName == name);

            var folder = p.getProjectFolder(true);
            Assert.True(folder.exists);
            ProjectStatusManager.deleteHoloFromDevice(p);
            Assert.False(folder.exists);
            Assert.DoesNotContain(ProjectStatusManager.getTours(), pair => pair.first.projectFileName == name);
        }
    }
}
