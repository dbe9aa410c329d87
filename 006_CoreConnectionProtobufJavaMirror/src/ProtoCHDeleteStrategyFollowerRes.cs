/*
 * Protobuf-net response that carries only its payload code, CH_DELETE_STRATEGY_FOLLOWER_RES. It
 * has no other fields and no Log method.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHDeleteStrategyFollowerRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [DefaultValue(ProtoCHPayloadType.CH_DELETE_STRATEGY_FOLLOWER_RES)]
        [ProtoMember(1, Name = "payloadType")]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to the response code when the backing field is null.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_DELETE_STRATEGY_FOLLOWER_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Stays false until PayloadType is set, which lets protobuf-net skip field 1;
        /// ResetPayloadType returns to that state.
        /// </summary>
        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
    }
}
