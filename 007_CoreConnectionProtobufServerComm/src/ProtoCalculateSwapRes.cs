/*
 * Defines a protobuf-net response message with no data beyond its payload type. The payload type
 * falls back to this message's own code when it has not been set.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCalculateSwapRes : IExtensible, IHasPayloadType
    {
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_SWAP_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_SWAP_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Casts the enum to its underlying number. It can be reached only through an
        /// IHasPayloadType reference, because the implementation is explicit.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
