/*
 * Defines the request message that carries one transaction id in protobuf field 2, with the
 * payload type in field 1. When the payload type is unset, it reads as the transaction request
 * value, and Log writes only the transaction id.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Extensions;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoBuf.ProtoContract()]
    public class ProtoCHCtidTraderAccountTransactionReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private ProtoBuf.IExtension __pbn__extensionData;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_TRANSACTION_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_TRANSACTION_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Lets protobuf-net skip field 1 until PayloadType is assigned. Assigning the same default
        /// value still marks it for writing.
        /// </summary>
        public bool ShouldSerializePayloadType()
            => __pbn__PayloadType != null;

        public void ResetPayloadType()
            => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so protobuf-net writes it even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"transactionId")]
        public long TransactionId { get; set; }

        public void Log(IProtoLogBuilder builder)
            => builder
                .Property(TransactionId, nameof(TransactionId));
            
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
