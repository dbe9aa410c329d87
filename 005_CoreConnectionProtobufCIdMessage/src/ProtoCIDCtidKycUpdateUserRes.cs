/*
 * Defines a protobuf-net response message whose one field, the payload type, falls back to a fixed
 * default until set and is serialized only when explicitly assigned.
 */
namespace Core.Connection.Protobuf.CId.Messages {
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCIDCtidKycUpdateUserRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Lets the library create the extension store only when asked, keeping fields it does
            // not recognize.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Null means unset, so reads return the default while serialization skips the field.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = "payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_KYC_UPDATE_USER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_KYC_UPDATE_USER_RES; }
            set { __pbn__PayloadType = value; }
        }
        /// <summary>
        /// Read by protobuf-net, so a value equal to the default is still written if it was
        /// assigned.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        /// <summary>
        /// Exposes the same value as a raw number through the shared payload-type interface.
        /// </summary>
        uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType { get { return (uint)PayloadType; } }
    }
}
