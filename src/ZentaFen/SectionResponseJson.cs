/*
 * Serializable record of one section: its identifiers, name, type, creator, root and parent UUIDs,
 * two long time values and a deleted flag.
 */
using System;

namespace ZentaFen
{
    [Serializable]
    public class SectionResponseJson
    {
        public string uuid;
        public string name;
        public string type;
        public string rootUuid;
        public string creatorId;
        public string projectLegacyId;
        public string parentUuid;
        public long createdAt;
        public long modifiedAt;
        public bool deleted;
    }
}
