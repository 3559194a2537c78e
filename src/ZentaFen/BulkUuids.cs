/*
 * Holds a list of UUID strings as one serializable object.
 */
using System;
using System.Collections.Generic;

namespace ZentaFen
{
    [Serializable]
    internal class BulkUuids
    {
        public List<string> uuids;
    }
}
