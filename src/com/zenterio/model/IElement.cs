using System;

namespace com.zenterio.model
{
    /// <summary>
    /// Base record for every project item stored in LiteDB; the subclasses add the fields specific
    /// to each kind of item, while the shared identity and timestamps stay here.
    /// </summary>
    public class IElement
    {
        /// <summary>
        /// Values stored in the type field; each constant names one of the subclasses below.
        /// </summary>
        public const string IELEMENT_TYPE_IMAGE2D = "Image2d";
        public const string IELEMENT_TYPE_MARKUP = "Markup";
        

        // derived from shaveAttr.uuid
        public string rootUuid;

        // project Legacy id
        // derived from shaveAttr.projectLegacyId
        public string projectLegacyId;

        // derived from shaveAttr.attrId
        [LiteDB.BsonIdAttribute]
        public string uuid;

        // derived from shaveAttr.type [IElement.IMAGE2D, IElement.MARKUP ]
        public string type;

        //derived from shaveAttr.creatorId
        public string creatorId;

        //derived from shaveAttr.createdAt
        public long createdAt;

        //derived from shaveAttr.modifiedAt
        public long modifiedAt;

        // derived from shaveAttr.title
        public string name;

        // derived from shaveAttr.deleted
        public bool deleted;


        // derived from shaveAttr.descriptions
        public string description;

        //derived from shaveAttr.attrThumbnail
        public string thumbnailUrl;

        // value for MARKUP should be TRUE. Values for others are FALSE.
        [NonSerialized]
        public bool isActionObject;




    }
}
