/*
 * Defines two request/response pairs: one updates a report and one generates a report by its id.
 * Each request carries one required field and logs it through IProtoLogBuilder, while both
 * responses hold only their payload type. Every message falls back to its own payload-type
 * constant when tag 1 is unset, keeps unknown fields through the IExtensible store, and reports
 * the type as uint through IHasPayloadType with a checked conversion.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class ProtoUpdateReportReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means tag 1 was never set or never received; the getter then returns
        /// PROTO_UPDATE_REPORT_REQ, and because ShouldSerializePayloadType returns false the tag
        /// stays off the wire.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_UPDATE_REPORT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UPDATE_REPORT_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required tag 2 holding a nested ProtoReport, the same type that ProtoReportListRes
        /// returns in its Reports list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"report")]
        public ProtoReport Report { get; set; }

        /// <summary>
        /// Passes the nested report to the builder as a single property, without a presence flag,
        /// since the field is required.
        /// </summary>
        public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder.Property(Report, nameof(Report));
        }

        /// <summary>
        /// A payload-type value that does not fit in uint throws OverflowException here instead of
        /// wrapping.
        /// </summary>
        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [global::ProtoBuf.ProtoContract()]
    public class ProtoUpdateReportRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Has no content fields, so decoding an empty message still yields PROTO_UPDATE_REPORT_RES
        /// through the getter fallback.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_UPDATE_REPORT_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UPDATE_REPORT_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [global::ProtoBuf.ProtoContract()]
    public class ProtoGenerateReportReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GENERATE_REPORT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GENERATE_REPORT_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required long at tag 2 and written even when it is 0, so a request that never set
        /// ReportId still sends id 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"reportId")]
        public long ReportId { get; set; }

        /// <summary>
        /// Logs only ReportId; the payload type is not logged.
        /// </summary>
        public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder.Property(ReportId, nameof(ReportId));
        }

        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [global::ProtoBuf.ProtoContract()]
    public class ProtoGenerateReportRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Like ProtoUpdateReportRes, carries nothing but its payload type, which reads
        /// PROTO_GENERATE_REPORT_RES when tag 1 is absent.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GENERATE_REPORT_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GENERATE_REPORT_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
