/*
 * Carries a single optional date for an equity-for-ROI calculation request. It is serialized by
 * protobuf-net as field 2, after the payload type in field 1. Nullable backing fields record
 * whether each value was set, so protobuf-net writes only the fields that were set and the logger
 * can tell an unset date from an explicit zero.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCalculateEquityForRoiReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds unknown fields read from the wire so they are written back out when the message is
        /// serialized again; GetExtensionObject creates it lazily.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        private long? __pbn__Date;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_EQUITY_FOR_ROI_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to this request's own type when never set, so a new instance already
            // identifies itself without an explicit assignment.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_EQUITY_FOR_ROI_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"date")]
        public long Date
        {
            get { return __pbn__Date ?? default(long); }
            set { __pbn__Date = value; }
        }
        public bool ShouldSerializeDate() => __pbn__Date != null;
        public void ResetDate() => __pbn__Date = null;

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Date, ShouldSerializeDate(), nameof(Date));
        }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
