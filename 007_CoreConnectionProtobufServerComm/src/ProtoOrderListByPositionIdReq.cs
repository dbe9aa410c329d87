/*
 * Defines a protobuf-net request message with a required position id and two required timestamps.
 * All three are plain properties that are always written. Log reports the timestamps through
 * TimestampProperty rather than Property.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoOrderListByPositionIdReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_ORDER_LIST_BY_POSITION_ID_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_LIST_BY_POSITION_ID_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        /// <summary>
        /// Required, so it is written even when 0. A plain auto-property cannot record whether it
        /// was assigned.
        /// </summary>
        [ProtoMember(2, Name = "positionId", IsRequired = true)]
        public long PositionId { get; set; }

        /// <summary>
        /// Nothing here keeps FromTimestamp at or below ToTimestamp; the class stores whatever is
        /// assigned.
        /// </summary>
        [ProtoMember(3, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(4, Name = "toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // The log order is FromTimestamp, PositionId, ToTimestamp, which differs from the
            // field-number order of 2, 3, 4.
            builder
                .TimestampProperty(FromTimestamp)
                .Property(PositionId)
                .TimestampProperty(ToTimestamp);
        }

        uint IHasPayloadType.PayloadType
        {
            get => checked((uint)PayloadType);
        }
    }
}
