/*
 * Defines a response message whose only field is the payload-type tag, defaulting to
 * JM_MARK_FAVORITE_STRATEGY_PROVIDER_RES. It has no Log method and is not an ILoggableProtoObject.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    [UsedImplicitly]
    public class ProtoJMMarkFavoriteStrategyProviderRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = @"payloadType"),
         DefaultValue(ProtoCHPayloadType.JM_MARK_FAVORITE_STRATEGY_PROVIDER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Only an explicit set fills the nullable, so a fresh instance encodes to no bytes at
            // all unless unknown extension fields were kept from decoding.
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_MARK_FAVORITE_STRATEGY_PROVIDER_RES; }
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
