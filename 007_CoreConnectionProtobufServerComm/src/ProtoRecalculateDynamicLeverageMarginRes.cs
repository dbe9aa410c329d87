/*
 * A protobuf-net response whose only member is its payload type,
 * PROTO_RECALCULATE_DYNAMIC_LEVERAGE_RES, with no data fields and no logging.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoRecalculateDynamicLeverageMarginRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_RECALCULATE_DYNAMIC_LEVERAGE_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_RECALCULATE_DYNAMIC_LEVERAGE_RES when unset.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_RECALCULATE_DYNAMIC_LEVERAGE_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Reports false unless PayloadType was assigned. Reading the default through the getter
        /// does not set it.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
