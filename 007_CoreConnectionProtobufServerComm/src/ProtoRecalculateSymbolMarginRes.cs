/*
 * A protobuf-net response whose only member is its payload type,
 * PROTO_RECALCULATE_SYMBOL_MARGIN_RES, with no data fields and no logging.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoRecalculateSymbolMarginRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_RECALCULATE_SYMBOL_MARGIN_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_RECALCULATE_SYMBOL_MARGIN_RES when unset.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_RECALCULATE_SYMBOL_MARGIN_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// False until PayloadType is assigned, and then field 1 is omitted from the encoded
        /// message.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
