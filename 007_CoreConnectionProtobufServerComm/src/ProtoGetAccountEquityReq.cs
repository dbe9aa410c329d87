/*
 * Defines a protobuf-net request message with a single optional trader id. The id lives in a
 * nullable field, so both Log and the serializer can tell an unset id from an explicit 0.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGetAccountEquityReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Stays null until assigned, and ResetTraderId returns it to null.
        /// </summary>
        private long? __pbn__TraderId;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_ACCOUNT_EQUITY_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_ACCOUNT_EQUITY_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        [ProtoMember(2, Name = "traderId")]
        public long TraderId
        {
            // Returns 0 when unset. Example: a new instance gives TraderId 0 and
            // ShouldSerializeTraderId false. After TraderId = 5, the getter returns 5, the method
            // returns true, and field 2 is written.
            get => __pbn__TraderId ?? default(long);
            set => __pbn__TraderId = value;
        }

        public bool ShouldSerializeTraderId() => __pbn__TraderId != null;

        public void ResetTraderId() => __pbn__TraderId = default(long?);

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TraderId, ShouldSerializeTraderId());
        }

        uint IHasPayloadType.PayloadType
        {
            get => checked((uint)PayloadType);
        }
    }
}
