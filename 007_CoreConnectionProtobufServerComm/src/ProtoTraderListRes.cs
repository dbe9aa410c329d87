/*
 * A protobuf-net response tagged PROTO_TRADER_LIST_RES that carries a list of ProtoTrader entries
 * and a required HasMore flag, both of which reach the log builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoTraderListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_TRADER_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_TRADER_LIST_RES when unset.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_LIST_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list is created with the object and has no setter, so it is never null. Decoding
        /// appends to it, and an empty list writes nothing for field 2.
        /// </summary>
        [ProtoMember(2, Name = "trader", IsRequired = false)]
        public List<ProtoTrader> Trader { get; } = new List<ProtoTrader>();

        /// <summary>
        /// Required, so protobuf-net writes HasMore even when it is false.
        /// </summary>
        [ProtoMember(3, Name = "hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // HasMore is logged before the Trader list.
            protoLogger.Property(HasMore)
                .ListProperty(Trader, nameof(Trader));
        }
    }
}
