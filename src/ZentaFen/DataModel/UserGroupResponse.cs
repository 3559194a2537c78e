/*
 * Serializable shapes for a response that lists groups, with status and code strings next to a
 * data array of UserGroup summaries. These are plain auto-property containers with no behaviour.
 */
using System;

namespace ZentaFen.DataModel
{
    [Serializable]
    public class UserGroupResponse {
        public string status {
            get;
            set;
        }

        public UserGroup[] data {
            get;
            set;
        }

        public string code {
            get;
            set;
        }
    }
    
    [Serializable]
    public class UserGroup {
        public string id {
            get;
            set;
        }

        public long createdAt {
            get;
            set;
        }

        public string name {
            get;
            set;
        }

        public int numManagers {
            get;
            set;
        }

        public int numProjects {
            get;
            set;
        }

        public long sqftAssigned {
            get;
            set;
        }

        public long sqftUsed {
            get;
            set;
        }

        public string imageUrl {
            get;
            set;
        }

        public string role {
            get;
            set;
        }

        public string thumbnailUrl {
            get;
            set;
        }
    }
}
