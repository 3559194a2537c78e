/*
 * Request body pairing a long client version with one element of changes.
 */
using System;

namespace ZentaFen
{
    [Serializable]
    internal class Image2dUpdateRequestBody
    {
        public long   clientVersion;
        public com.zenterio.model.IElement changes;
    }

}
