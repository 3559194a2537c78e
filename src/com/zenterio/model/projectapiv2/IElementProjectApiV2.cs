/*
 * Describes the shape of one element in the project API: its identity, tree links through rootId,
 * parentId and childrenIds, its type hints, audit fields, media file details, metadata and labels.
 * The snake_case members are read-only aliases that return the newer fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UcHoloplayer.DataModel;
using Newtonsoft.Json;

namespace com.zenterio.model.projectapiv2 {
    public class IElementProjectApiV2 {
        
        // Supported IElement TypeHints in the Project API -->
        public const string TYPEHINT_FLOOR = "Floor";
        /// <summary>
        /// typeHint is compared against these constants, while TIMESERIES_TYPE is a value for type.
        /// </summary>
        public const string TYPEHINT_VIDEORECORDINGS = "VideoRecordings";
    
        // VALUES FOR PROJECTAPI CONSTRUCT -->
        public const string TIMESERIES_TYPE = "TimeSeries";
    
        public System.Guid id;
        public float orderIndicator;
        public System.Guid rootId;

        /// <summary>
        /// Json.NET writes public readable properties, so serializing with it emits both root_Id
        /// and rootId with the same value. Because the property has no setter, an input value under
        /// root_Id is not stored.
        /// </summary>
        [System.Obsolete("Use rootId instead. Just here for JSON Serialization since attribute is still send")]
        public System.Guid root_Id { get => this.rootId; }

        public string typeHint;
        public string type;
        public string name;
        public string createdBy;
        public System.DateTimeOffset createdAt;
        public string modifiedBy;
        public System.DateTimeOffset modifiedAt;
        
        [System.Obsolete("Use childrenIds instead. Just here for JSON Serialization since attribute is still send")]
        public System.Collections.Generic.List<System.Guid> children_Ids { get => this.childrenIds; }
        
        public System.Collections.Generic.List<System.Guid> childrenIds;
        
        [System.Obsolete("Use parentId instead. Just here for JSON Serialization since attribute is still send")]
        public System.Guid parent_Id { get => this.parentId; }
        
        public System.Guid parentId;
        
        /// <summary>
        /// These are nullable so that values an element lacks stay null instead of becoming zero.
        /// </summary>
        public System.Nullable<int> durationInMilliseconds;
        public System.Nullable<int> pixelWidth;
        public System.Nullable<int> pixelHeight;
        public string md5Hash;
        public System.Nullable<long> fileSize;
        public string fileName;
        public string uri;
        
        /// <summary>
        /// Obsolete string form of the metadata; callers set metadata through metaDataMap, whose
        /// values are untyped objects.
        /// </summary>
        [System.Obsolete("Obsolete read-only representation of the metadata. To set metadata, use the MetaDataMap field.")]
        public string metaData;
        public System.Collections.Generic.Dictionary<string, object> metaDataMap;
        public string descr;
        public string thumbnailUri;
        public System.Collections.Generic.List<Label> labels;
        public System.Nullable<System.DateTime> lastModifiedInDb;
        public System.Nullable<bool> xOr;
    }

}
