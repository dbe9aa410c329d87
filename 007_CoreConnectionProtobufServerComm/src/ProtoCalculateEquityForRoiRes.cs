/*
 * Answers the equity-for-ROI request with the date it applies to, tagged by its own payload type.
 * Unlike the request, Date here is a plain required field with no presence tracking. It is always
 * written, zero included, and is logged without a presence flag.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCalculateEquityForRoiRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_EQUITY_FOR_ROI_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_EQUITY_FOR_ROI_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"date")]
        public long Date { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Date, nameof(Date));
        }

        /// <summary>
        /// A checked conversion, so an enum value outside the uint range throws OverflowException
        /// rather than wrapping into a wrong type number.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
