/*
 * Defines the response message that pairs with the store request. Its only declared field is the
 * payload type, plus any unknown fields kept in the extension store.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [ProtoContract]
    public partial class ProtoCHStorePreferenceRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_STORE_PREFERENCE_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // With no value set, the getter returns the store response type. A new instance is
            // therefore correctly typed, while ShouldSerializePayloadType is still false and the
            // field stays off the wire.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_STORE_PREFERENCE_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
