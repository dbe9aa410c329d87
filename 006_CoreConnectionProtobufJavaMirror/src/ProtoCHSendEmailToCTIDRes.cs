/*
 * Defines the protobuf-net reply to the send-email request. It carries only the payload type in
 * field 1, plus any unknown fields kept in the extension data. A new reply reports
 * CH_SEND_EMAIL_TO_CTID_RES without writing field 1, and the explicit IHasPayloadType member
 * exposes the same value as a uint.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror;
using ProtoBuf;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHSendEmailToCTIDRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_SEND_EMAIL_TO_CTID_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get
            {
                ProtoCHPayloadType? valueOrDefault = __pbn__PayloadType;
                return valueOrDefault.GetValueOrDefault(ProtoCHPayloadType.CH_SEND_EMAIL_TO_CTID_RES);
            }
            set
            {
                __pbn__PayloadType = value;
            }
        }

        /// <summary>
        /// protobuf-net calls this by name before writing field 1. It returns false on a new
        /// instance and true after any set, even a set to the default value.
        /// </summary>
        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
