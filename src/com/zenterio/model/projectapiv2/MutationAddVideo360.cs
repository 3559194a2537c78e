/*
 * Mutation payload for adding one 360 video element. It carries the new element, its index among
 * the parent's children, and the time-series and section elements sent with it, next to the shared
 * mutation id, project, type and timestamp fields.
 */
using System;
using UnityEngine;

namespace com.zenterio.model.projectapiv2 {
    public class MutationAddVideo360 : IServerMutation {

        public IElementProjectApiV2 newElement;
        public int indexOfNewChild;
        public IElementProjectApiV2 timeSeries;
        public IElementProjectApiV2 section;

        public Guid elementId;

        // The following fields are inherited by IServerMutation
        public string id;
        public string parentProjectId;
        public string type;
        public DateTimeOffset createdAt;
    }
}
