/*
 * Response with no fields besides its payload-type tag, exposed as a uint through the explicit
 * IHasPayloadType member. It implements no logging.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDResetCtidPasswordRes : IExtensible, IHasPayloadType
    {
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_RESET_CTID_PASSWORD_RES)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_RESET_CTID_PASSWORD_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// This is false until PayloadType is assigned, so a fresh response writes no field 1.
        /// Reading the property still yields CID_RESET_CTID_PASSWORD_RES.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
