/*
 * Serializable shapes for an issue notification: an envelope with a type string and a list of
 * per-issue entries. Each editable field of an entry is a NotifyChange holding a current value, a
 * previous value and a changed flag.
 */
using System;
using System.Collections.Generic;

namespace ZentaFen
{
    [Serializable]
    public class NotificationPayload {
        public string type;
        public List<NotifyPayload> data;
    }

    [Serializable]
    public class NotifyPayload {
        public string issueType;
        public NotifyChange<string> assignee;
        public NotifyChange<string> title;
        public NotifyChange<long> dueDate;
        public NotifyChange<string> status;
        public NotifyChange<string> information;
        public string thumbnail;
        public string issueId;
        public string issuer;
        public string author;
        public string slideId;
    }

    [Serializable]
    public class NotifyChange<T> {
        public T current;
        public T previous;
        /// <summary>
        /// NotificationUtils sets this when current moves away from previous and clears it when the
        /// value returns to previous; NeedsToBeUploaded reads it for updated issues.
        /// </summary>
        public bool changed;
    }
}
