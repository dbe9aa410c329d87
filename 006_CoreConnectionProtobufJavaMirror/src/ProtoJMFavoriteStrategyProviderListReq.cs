/*
 * Defines a request message whose only field is the payload-type tag, field 1. protobuf-net
 * serializes it, and it exposes the tag as a number through IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    [UsedImplicitly]
    public class ProtoJMFavoriteStrategyProviderListReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = @"payloadType"),
         DefaultValue(ProtoCHPayloadType.JM_FAVORITE_STRATEGY_PROVIDER_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // An unset tag still reads as this message's own type. ShouldSerializePayloadType then
            // returns false, so field 1 is left off the wire.
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_FAVORITE_STRATEGY_PROVIDER_LIST_REQ; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
