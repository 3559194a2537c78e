/*
 * Checks the three-way merge of slide containers. Each test builds base, local and online
 * containers from JSON that differ only in the fields under test. It then runs the preprocessing
 * and merge steps and reads the outcome from the MergeManager's conflicts and from
 * finalizeSCMerge. A conflict stays open until one side is chosen, and finalizeSCMerge is read
 * after that choice, so the chosen value is the one that ends up in the slide.
 */
using System.Threading.Tasks;
using CaldaDor.DataModel;
using Newtonsoft.Json;
using RenraVo.SimpleUi;
using Tests.HoloViewer;
using UnityEngine;
using UcHoloplayer.DataModel;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class MergeTests
    {
        /// <summary>
        /// All three sides get one floorplan slide with the same sId 1. slideFields is spliced in
        /// raw and must start with a comma: for example ",\"cinematicDuration\":1000" yields
        /// {..."sId":1,"cinematicDuration":1000}.
        /// </summary>
        static SlideContainer container(string slideName, string slideFields = "") =>
            JsonConvert.DeserializeObject<SlideContainer>(
                "{\"slides\":[{\"slideName\":\"" + slideName + "\",\"slideType\":\"floorplan\",\"sId\":1" + slideFields + "}]}");

        // The slide-container merge as UploadHoloV3.mergeSlideContainerV2 runs it.
        static async Task<(MergeManager, SlideContainerMergeable)> merge(string baseName, string localName, string onlineName,
            string baseFields = "", string localFields = "", string onlineFields = "")
        {
            SlideContainer baseSc = container(baseName, baseFields), localSc = container(localName, localFields), onlineSc = container(onlineName, onlineFields);
            var m = new MergeManager();
            // Preprocessing is awaited before any container is wrapped for the merge.
            await baseSc.PreProcessContainersForMergeAsync(localSc, onlineSc, m);
            var baseMergeable = new SlideContainerMergeable(baseSc);
            // The callback replaces baseMergeable with the merge result, so the tuple returns the
            // merged container rather than the original base.
            baseMergeable.merge(new SlideContainerMergeable(localSc), new SlideContainerMergeable(onlineSc), x => baseMergeable = x, m);
            return (m, baseMergeable);
        }

        [Fact]
        public async Task bothSidesRenamingASlideIsAConflictResolvedByTheUsersChoice()
        {
            // Base "X" was renamed to "A" locally and to "B" online, which gives exactly one
            // conflict.
            var (m, merged) = await merge("X", "A", "B");
            Assert.Single(m.getAllMergeConflicts());
            m.getAllMergeConflicts()[0].useLocalVersion();
            Assert.Equal("A", merged.finalizeSCMerge().slides[0].slideName);
        }

        [Fact]
        public async Task aChangeOnOneSideOnlyIsMergedWithoutConflict()
        {
            // Only the online side changed the name, so its "B" is taken without asking.
            var (m, merged) = await merge("X", "X", "B");
            Assert.False(m.hasMergeConflicts());
            Assert.Equal("B", merged.finalizeSCMerge().slides[0].slideName);
        }
    
        [Fact]
        public async Task aDurationChangedOnlineIsMerged()
        {
            // Durations are 1000 in base and local and 3000 online, so the online value wins.
            var (_, merged) = await merge("X", "X", "B", ",\"cinematicDuration\":1000", ",\"cinematicDuration\":1000", ",\"cinematicDuration\":3000");
            Assert.Equal(3000, merged.finalizeSCMerge().slides[0].cinematicDuration);
        }

        [Fact]
        public async Task aSheetsGpsCoordinatesChangedOnlineAreMerged()
        {
            // Only topLeftLon varies: 11 in base and local, 9 online.
            static string gps(int lon) => ",\"floorplanDetails\":{\"url\":\"plan.png\",\"gpsCoords\":{\"topLeftLon\":" + lon + ",\"topLeftLat\":48,\"bottomRightLon\":12,\"bottomRightLat\":47}}";
            var (_, merged) = await merge("X", "X", "X", gps(11), gps(11), gps(9));
            Assert.Equal(9, merged.finalizeSCMerge().slides[0].floorplanDetails.gpsCoords.topLeftLon);
        }

        [Fact]
        public async Task aSlidesAllowedLabelsAreKept()
        {
            // The same label set on all three sides must come through the merge unchanged, as one
            // entry.
            const string labels = ",\"labels\":{\"allowedToUse\":[{\"name\":\"Electrical\"}]}";
            var (_, merged) = await merge("X", "X", "X", labels, labels, labels);
            Assert.Equal("Electrical", Assert.Single(merged.finalizeSCMerge().slides[0].labels.allowedToUse).name);
        }

        [Fact]
        public async Task aWallDeletedLocallyAndChangedOnlineIsAConflictTheUserResolves()
        {
            // The prefix opens a wall w1, and each side closes it. Base has trim false, local has
            // no walls at all, and online has trim true.
            const string wall = ",\"measurementTools\":{\"walls\":[{\"uniqueId\":\"w1\",\"trim\":";
            var (m, merged) = await merge("X", "X", "B", wall + "false}]}", ",\"measurementTools\":{\"walls\":[]}", wall + "true}]}");
            Assert.Single(m.getAllMergeConflicts());
            // Choosing the local side keeps the deletion, so the merged slide has no walls.
            m.getAllMergeConflicts()[0].useLocalVersion();
            Assert.Empty(merged.finalizeSCMerge().slides[0].measurementTools.walls);
        }

        [Fact]
        public async Task theConflictScreenAppliesTheChosenSideAndClosesWhenAllAreResolved()
        {
            // The screen needs a freshly reset engine loop, because the test steps frames itself.
            EngineLoop.reset();
            var (m, merged) = await merge("X", "A", "B");
            var resolved = false;
            SimpleUiScreen.getOrAddScreen("MergeUi").show(new MergeConflictUIV2(new Project(), m, new LastEditor { name = "Bob" }, () => resolved = true));
            EngineLoop.runFrame();
            // The editor name passed in is shown in bold above the online version.
            Assert.Contains("Online version last edited by <b>Bob</b>:", ViewerUi.texts());

            // Choosing online resolves the only conflict. After one frame the callback has run and
            // the conflict container is gone.
            ViewerUi.click("useOnline");
            EngineLoop.runFrame();

            Assert.True(resolved);
            Assert.Null(ViewerUi.find("conflictContainer"));
            Assert.Equal("B", merged.finalizeSCMerge().slides[0].slideName);
        }
    }
}
