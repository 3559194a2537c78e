/*
 * Loading repairs a storage URL that is missing the slash after the host and drops the null slide.
 * It returns true when something changed, so the second call returns false.
 */
using Newtonsoft.Json;
using UcHoloplayer.DataModel;
using Xunit;

namespace Tests.UcHoloplayer
{
    public class FixLogicTests
    {
        [Fact]
        public void loadingRemovesNullSlidesAndRepairsBrokenUrlsOnce()
        {
            var sc = JsonConvert.DeserializeObject<SlideContainer>(
                "{\"slides\":[null,{\"slideName\":\"S\",\"slideType\":\"floorplan\",\"sId\":1," +
                "\"thumbnailUrl\":\"https://storage.googleapis.comholo-files/a.jpg\"}]}");

            Assert.True(sc.updateSCToLatestDatamodel());
            Assert.Single(sc.slides);
            // Worked example: `...googleapis.comholo-files/a.jpg` becomes
            // `...googleapis.com/holo-files/a.jpg`.
            Assert.Equal("https://storage.googleapis.com/holo-files/a.jpg", sc.slides[0].thumbnailUrl);
            Assert.False(sc.updateSCToLatestDatamodel());
        }
    }
}
