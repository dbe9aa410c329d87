/*
 * Defines a protobuf-net request that carries only a payload type and a required PositionId.
 * PayloadType falls back to PROTO_SET_PROTECTION_CLOSE_TO_MARKET_REQ when unassigned. Log reports
 * PositionId alone.
 */
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoBuf.ProtoContract]
    public class ProtoManagerSetProtectionCloseToMarketReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Unrecognised tags are kept in __pbn__extensionData so they survive a read/write round
        /// trip.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoBuf.IExtension __pbn__extensionData;

        [ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(Common.ProtoCSPayloadType.PROTO_SET_PROTECTION_CLOSE_TO_MARKET_REQ)]
        public Common.ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? Common.ProtoCSPayloadType.PROTO_SET_PROTECTION_CLOSE_TO_MARKET_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private Common.ProtoCSPayloadType? __pbn__PayloadType; 

        /// <summary>
        /// Required, so it is written even when 0 and cannot be marked unassigned.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; } = default!;
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(PositionId, nameof(PositionId));
        }

        /// <summary>
        /// The checked cast throws OverflowException if the enum value is negative.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
