/*
 * Serializable object carrying only a projectLegacyId string.
 */
using System;

namespace ZentaFen
{

    [Serializable]
    public class RequestBodyChanges
    {
        public string projectLegacyId;

    }

}
