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
