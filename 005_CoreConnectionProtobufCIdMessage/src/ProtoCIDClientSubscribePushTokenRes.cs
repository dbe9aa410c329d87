/*
 * Defines the response message that pairs with the push-token subscription request. It declares no
 * data fields beyond its payload type.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [ProtoContract]
    public partial class ProtoCIDClientSubscribePushTokenRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_CLIENT_SUBSCRIBE_PUSH_TOKEN_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Returns the subscription response type until a value is assigned. ResetPayloadType
            // clears that value, after which the getter falls back again and the field is no
            // longer serialized.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_CLIENT_SUBSCRIBE_PUSH_TOKEN_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
