/*
 * Creates a project without a floor plan and imports a one-byte zip as a robot map. It checks that
 * the map is registered under its id and that the file is copied, keeping its name, into that
 * map's folder inside the project. The temp file and the project folder are removed afterwards.
 */
using System.IO;
using System.Linq;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UnityEngine;
using ZentaFen;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class DogWalkMapTests
    {
        [Fact]
        public void anImportedRobotMapIsCopiedIntoTheProjectAndRegistered()
        {
            EngineLoop.reset();
            TourManager.createNewProjectWithoutFloorplan(out Project p);
            var sc = p.getSlideContainer();
            var folder = p.getProjectFolder(true);
            // A unique name, so parallel or repeated runs never share the source file.
            var src = Path.Combine(Path.GetTempPath(), "map-" + System.Guid.NewGuid() + ".zip");
            File.WriteAllBytes(src, new byte[] { 9 });
            try
            {
                DogWalkDataModel.importMaps("m1", p, sc, new FileX(src), folder);

                Assert.Equal("m1", sc.dogWalkContainer.maps.Single().id);
                // The copy keeps the source file's name under the folder derived from the map.
                var copy = DogWalkDataModel.getDogWalkMapFolder(sc.dogWalkContainer.maps[0], folder).getChild(Path.GetFileName(src));
                Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(copy.path));
            }
            finally
            {
                File.Delete(src);
                folder.delete();
            }
        }
    }
}
