/*
 * A protobuf-net message tagged PROTO_CREATE_TEMPORARY_TRADER_PASSWORD_RES that carries a trader
 * id and a temporary password. The connection layer reads its type as a number through
 * IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCreateTemporaryTraderPasswordRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds wire fields that this class does not declare. It stays null until
        /// GetExtensionObject is called with createIfMissing set.
        /// </summary>
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_CREATE_TEMPORARY_TRADER_PASSWORD_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // An unset field reads as this response's own payload type, so a new or decoded
            // message still reports the right type.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CREATE_TEMPORARY_TRADER_PASSWORD_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public long TraderId { get; set; }

        [ProtoMember(3, Name = "temporaryPassword", IsRequired = true)]
        public string TemporaryPassword { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public void Log(IProtoLogBuilder builder)
        {
            // Only TraderId is handed to the log builder; TemporaryPassword is not passed to it.
            builder.Property(TraderId, nameof(TraderId));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
