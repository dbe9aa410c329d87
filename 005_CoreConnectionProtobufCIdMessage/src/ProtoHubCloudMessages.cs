/*
 * Defines request and response contracts for hub cloud objects: a search by filters, fetching all
 * objects of one type, fetching one by key, and creating one with a key and a byte payload. Every
 * message carries a payload-type enum on tag 1 that identifies it, and IHasPayloadType exposes the
 * same value again as a uint. Requests choose an object type and, where needed, a key or a filter
 * list. Responses report a status, an optional message, and the returned objects or data.
 */
using System.ComponentModel;
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    // Req/Res messages
    [ProtoContract]
    public class ProtoHubCloudSearchReq : IHasPayloadType, ILoggableProtoObject
    {
        /// <summary>
        /// The initializer and DefaultValue agree, so protobuf-net omits tag 1 while the property
        /// holds this value, and the receiver's newly constructed instance still reads
        /// HUB_CLOUD_SEARCH_REQ; every other message repeats this pairing with its own value.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_SEARCH_REQ)]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public ProtoHubCloudPayloadType PayloadType { get; set; } = ProtoHubCloudPayloadType.HUB_CLOUD_SEARCH_REQ;

        /// <summary>
        /// Explicit interface member: casting the enum to uint gives the same number carried on tag
        /// 1, and it can be reached only through an IHasPayloadType reference.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// Required, so the object type is written even when it is the watchlist default; a search
        /// for another type must set it before sending.
        /// </summary>
        [ProtoMember(2, Name = @"type", IsRequired = true)]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        /// <summary>
        /// Get-only and created eagerly: callers add filters to this list instead of replacing it,
        /// and an empty list writes no tag 3 entries.
        /// </summary>
        [ProtoMember(3, Name = @"filter")]
        public List<ProtoHubCloudFilter> Filter { get; } = new List<ProtoHubCloudFilter>();

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Type).ListProperty(Filter, ListPropertyOptions.OnlyOneLevelNested);
        }
    }

    [ProtoContract]
    public class ProtoHubCloudSearchRes : IHasPayloadType, ICIdCloudProtoResponseObject
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_SEARCH_RES)]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public ProtoHubCloudPayloadType PayloadType { get; set; } = ProtoHubCloudPayloadType.HUB_CLOUD_SEARCH_RES;

        /// <summary>
        /// Required, and it starts as INTERNAL_ERROR, so a response whose status is never assigned
        /// is still sent with that error status.
        /// </summary>
        [ProtoMember(2, Name = @"status", IsRequired = true)]
        public ProtoHubCloudOperationStatus Status { get; set; } =
            ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_INTERNAL_ERROR;

        [ProtoMember(3, Name = @"message")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string Message { get; set; }

        /// <summary>
        /// Results are added to this get-only list; the initializer keeps it non-null even when a
        /// response carries no tag 4 entries.
        /// </summary>
        [ProtoMember(4, Name = @"resultItem")]
        public List<ProtoHubCloudObject> ResultItem { get; } = new List<ProtoHubCloudObject>();

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .ListProperty(ResultItem, ListPropertyOptions.OnlyOneLevelNested)
                .Property(Message);
        }
    }

    /// <summary>
    /// Apart from its payload type, this request carries only Type, so the object type alone
    /// selects what is requested.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudGetAllReq : ILoggableProtoObject, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_GET_ALL_REQ)]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public ProtoHubCloudPayloadType PayloadType { get; set; } = ProtoHubCloudPayloadType.HUB_CLOUD_GET_ALL_REQ;

        [ProtoMember(2, Name = @"type", IsRequired = true)]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Type);
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    [ProtoContract]
    public class ProtoHubCloudGetAllRes : ILoggableProtoObject, IHasPayloadType, ICIdCloudProtoResponseObject
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_GET_ALL_RES)]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public ProtoHubCloudPayloadType PayloadType { get; set; } = ProtoHubCloudPayloadType.HUB_CLOUD_GET_ALL_RES;

        [ProtoMember(2, Name = @"status", IsRequired = true)]
        public ProtoHubCloudOperationStatus Status { get; set; } =
            ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_INTERNAL_ERROR;

        [ProtoMember(3, Name = @"message")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string Message { get; set; }

        [ProtoMember(4, Name = @"item")]
        public List<ProtoHubCloudObject> Item { get; } = new List<ProtoHubCloudObject>();

        public void Log(IProtoLogBuilder builder)
        {
            // ListProperty is called here without options, so the builder's default handling
            // applies to Item, unlike the OnlyOneLevelNested option passed for search results.
            builder.ListProperty(Item)
                .Property(Message)
                .Property(Status);
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    [ProtoContract]
    public class ProtoHubCloudGetReq : ILoggableProtoObject, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_GET_REQ)]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public ProtoHubCloudPayloadType PayloadType { get; set; } = ProtoHubCloudPayloadType.HUB_CLOUD_GET_REQ;

        [ProtoMember(2, Name = @"type", IsRequired = true)]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        [ProtoMember(3, Name = @"key", IsRequired = true)]
        public string Key { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Key).Property(Type);
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    [ProtoContract]
    public class ProtoHubCloudGetRes : ILoggableProtoObject, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_GET_RES)]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public ProtoHubCloudPayloadType PayloadType { get; set; } = ProtoHubCloudPayloadType.HUB_CLOUD_GET_RES;

        [ProtoMember(2, Name = @"status", IsRequired = true)]
        public ProtoHubCloudOperationStatus Status { get; set; } =
            ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_INTERNAL_ERROR;

        [ProtoMember(3, Name = @"message")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string Message { get; set; }

        /// <summary>
        /// Unlike in the request, Type and Key are optional here: a watchlist type or an empty key
        /// matches DefaultValue and is omitted, so the receiver sees the initializer value for Type
        /// or null for Key.
        /// </summary>
        [ProtoMember(4, Name = @"type")]
        [DefaultValue(ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST)]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        [ProtoMember(5, Name = @"key")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string Key { get; set; }

        /// <summary>
        /// No DefaultValue is declared, so protobuf-net treats 0 as the implicit default and leaves
        /// a zero Version off the wire.
        /// </summary>
        [ProtoMember(6, Name = @"version")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public long Version { get; set; }

        /// <summary>
        /// Stays null unless set; a null array writes no tag 7 field, and the receiver then also
        /// sees null.
        /// </summary>
        [ProtoMember(7, Name = @"data")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public byte[] Data { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Data)
                .Property(Key)
                .Property(Message)
                .Property(Status)
                .Property(Type)
                .Property(Version);
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    [ProtoContract]
    public class ProtoHubCloudCreateReq : ILoggableProtoObject, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_CREATE_REQ)]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public ProtoHubCloudPayloadType PayloadType { get; set; } = ProtoHubCloudPayloadType.HUB_CLOUD_CREATE_REQ;

        [ProtoMember(2, Name = @"type", IsRequired = true)]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        [ProtoMember(3, Name = @"key", IsRequired = true)]
        public string Key { get; set; }

        /// <summary>
        /// Required, like Type and Key; the object content travels as raw bytes, and nothing here
        /// checks its structure.
        /// </summary>
        [ProtoMember(4, Name = @"data", IsRequired = true)]
        public byte[] Data { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Data).Property(Key).Property(Type);
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
