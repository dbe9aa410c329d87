/*
 * Defines the request and response for listing reports. The request carries only its payload-type
 * constant, and the response adds a repeated reports field. Both fall back to their own constant
 * when tag 1 is unset, keep unknown fields in an extension store so they are written back out, and
 * expose the payload type as uint through IHasPayloadType.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class ProtoReportListReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// When tag 1 is absent, the getter falls back to PROTO_REPORT_LIST_REQ and
        /// ShouldSerializePayloadType returns false, so an unset request encodes with none of its
        /// declared fields.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_REPORT_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_REPORT_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [global::ProtoBuf.ProtoContract()]
    public class ProtoReportListRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType, global::Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_REPORT_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_REPORT_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
        /// <summary>
        /// Logs only Reports, passing ListPropertyOptions.ForceInline where the dealing settings
        /// messages pass None for their Symbol list; the payload type is not logged.
        /// </summary>
        public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
        {
            protoLogger
                .ListProperty(Reports, nameof(Reports), global::Core.Connection.Protobuf.Common.ListPropertyOptions.ForceInline);
        }

        /// <summary>
        /// Declared after Log, but protobuf-net matches members by tag number. The getter-only list
        /// is created with the instance, so it is never null, and an empty list writes no entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"reports")]
        public List<ProtoReport> Reports { get; } = new List<ProtoReport>();
    }
}
