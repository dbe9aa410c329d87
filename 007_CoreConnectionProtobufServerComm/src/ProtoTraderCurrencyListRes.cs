/*
 * Response message holding a list of ProtoCurrency entries as field 2, with a payload type that
 * reads as PROTO_TRADER_CURRENCY_LIST_RES until set; Log passes the list to the builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoTraderCurrencyListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = false, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_CURRENCY_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_CURRENCY_LIST_RES;
            set { __pbn__PayloadType = value; }
        }

        /// <summary>
        /// True only once PayloadType was set, even to its default value.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Currency, nameof(Currency));
        }

        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);

        /// <summary>
        /// Get-only and built with the object, so Currency is never null; merging into an existing
        /// instance appends to the entries it already holds.
        /// </summary>
        [ProtoMember(2, Name = "currency", DataFormat = DataFormat.Default)]
        public List<ProtoCurrency> Currency { get; } = new List<ProtoCurrency>();
    }
}
