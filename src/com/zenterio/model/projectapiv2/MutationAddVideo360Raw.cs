/*
 * Has the same layout as the single-video mutation, except that rawVideos carries a list of
 * elements where that one carries a single newElement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.zenterio.model.projectapiv2 {

    public class MutationAddVideo360Raw : IServerMutation {

        public List<IElementProjectApiV2> rawVideos;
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
