/*
 * Request message carrying a required ProductId string as field 2 besides its payload type, which
 * reads as PROTO_TRADER_CURRENCY_LIST_REQ until set; Log records only ProductId.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoTraderCurrencyListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = false, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_CURRENCY_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_CURRENCY_LIST_REQ;
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// ProductId is null until assigned, as the property has no initializer; IsRequired makes
        /// protobuf-net write it even when it equals a default value.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "productId")]
        public string ProductId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ProductId, nameof(ProductId));
        }

        /// <summary>
        /// Checked cast, so an enum value outside uint throws OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
