/*
 * Builds a one-slide floorplan container from JSON around a single node and checks
 * allAssetsUploaded(false). A 2dModel node with a fileUrl counts as uploaded; one without does
 * not.
 */
using Newtonsoft.Json;
using UcHoloplayer.DataModel;
using Xunit;

namespace Tests.UcHoloplayer
{
    public class ValidationTests
    {
        /// <summary>
        /// The floorplan has a url and md5hash of its own, so only the node decides the result.
        /// </summary>
        static SlideContainer sheetWithNode(string node) =>
            JsonConvert.DeserializeObject<SlideContainer>(
                "{\"slides\":[{\"slideName\":\"S\",\"slideType\":\"floorplan\",\"sId\":1," +
                "\"floorplanDetails\":{\"url\":\"https://x/f.png\",\"md5hash\":\"h\"},\"nodes\":[" + node + "]}]}");

        [Fact]
        public void aPhotoNodeWithoutFileUrlMeansNotAllAssetsAreUploaded()
        {
            Assert.True(sheetWithNode("{\"type\":\"2dModel\",\"fileUrl\":\"https://x/a.jpg\"}").allAssetsUploaded(false));
            Assert.False(sheetWithNode("{\"type\":\"2dModel\"}").allAssetsUploaded(false));
        }
    }
}
