/*
 * Defines the response to the set equity SL request, carrying nothing but its payload type in
 * protobuf-net field 1. Like the invite link response, it has no Log method, and undeclared fields
 * survive in the extension object.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMSetMirroringEquitySLRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_SET_MIRRORING_EQUITY_SL_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_SET_MIRRORING_EQUITY_SL_RES;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Returns false until PayloadType is assigned, so a freshly constructed response omits
        /// field 1.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
