/*
 * Serializable shapes for a response that carries a status, a code and one group's details,
 * including its array of members. Each class only stores values through auto-properties and has no
 * logic.
 */
using System;
using UnityEngine;
using RenraVo.SimpleUi.Util;

namespace ZentaFen.DataModel {
    /// <summary>
    /// Wraps a single UserGroupDetail in data, next to the response's status and code strings.
    /// </summary>
    [Serializable]
    public class UserGroupDetailsResponse {
        public string status {
            get;
            set;
        }

        public UserGroupDetail data {
            get;
            set;
        }

        public string code {
            get;
            set;
        }
    }

    [Serializable]
    public class UserGroupDetail {
        public string id {
            get;
            set;
        }

        public string name {
            get;
            set;
        }

        public long createdAt {
            get;
            set;
        }

        public int numManagers {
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

        public UserGroupMembers[] members {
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

    [Serializable]
    public class UserGroupMembers {
        public string role {
            get;
            set;
        }

        public long dateJoined {
            get;
            set;
        }

        public string identity {
            get;
            set;
        }

        public string id {
            get;
            set;
        }

        public string name {
            get;
            set;
        }

        public string email {
            get;
            set;
        }

        public string thumbnailUrl {
            get;
            set;
        }
    }
}
