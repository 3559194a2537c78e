/*
 * An image element that adds a local path, a URL and a capture time.
 */
using com.zenterio.model;
namespace com.zenterio.model
{
    public class Image2d : IElement
    {
        public string localImagePath;

        public string url;

        // derived from shaveAttr.capturedAt
        public long capturedAt;
    }
}
