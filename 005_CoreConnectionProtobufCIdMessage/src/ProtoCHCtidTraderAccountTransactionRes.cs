/*
 * Defines the response message that wraps a single ProtoCHTransaction as required field 2, next to
 * the payload type in field 1. Log passes the nested transaction to the builder as one property.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Extensions;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoBuf.ProtoContract()]
    public class ProtoCHCtidTraderAccountTransactionRes : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private ProtoBuf.IExtension __pbn__extensionData;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means the payload type was never assigned, and the getter then reports the
        /// transaction response value.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_TRANSACTION_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_TRANSACTION_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
            => __pbn__PayloadType != null;

        /// <summary>
        /// Puts the field back in the unset state, so it is left out of output again.
        /// </summary>
        public void ResetPayloadType()
            => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"transaction")]
        public ProtoCHTransaction Transaction { get; set; }

        public void Log(IProtoLogBuilder builder)
            => builder
                .Property(Transaction, nameof(Transaction));
            
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
