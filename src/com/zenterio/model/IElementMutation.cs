/*
 * Tracks a change to an element: a LiteDB document id, a status string and string-keyed modified
 * values.
 */
using System;
using System.Collections.Generic;

namespace com.zenterio.model
{
    public class IElementMutation
    {
        [LiteDB.BsonIdAttribute]
        public string uuid;
        public string status;
        public Dictionary<string, System.Object> modifiedFieldLists;

        public const string IElementMutation_Status_NEW  = "New";
        public const string IElementMutation_Status_Modified = "Modified";

    }
}
