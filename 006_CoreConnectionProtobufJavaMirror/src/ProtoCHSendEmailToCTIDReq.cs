/*
 * Defines a protobuf-net request message with a long recipient id (field 2), a subject (field 3)
 * and a content string (field 4), tagged by a payload type in field 1. The payload type is kept in
 * a nullable field, so it is written only when set explicitly, while readers always see this
 * request's own type. The explicit IHasPayloadType member exposes that value as a uint to code
 * that handles any message through that interface. Log passes the three data fields to the shared
 * log builder.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror;
using ProtoBuf;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHSendEmailToCTIDReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds fields this contract does not know. GetExtensionObject creates it on demand, so
        /// those fields survive a read-and-write round trip.
        /// </summary>
        private IExtension __pbn__extensionData;

        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_SEND_EMAIL_TO_CTID_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get
            {
                ProtoCHPayloadType? valueOrDefault = __pbn__PayloadType;
                return valueOrDefault.GetValueOrDefault(ProtoCHPayloadType.CH_SEND_EMAIL_TO_CTID_REQ);
            }
            set
            {
                __pbn__PayloadType = value;
            }
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        /// <summary>
        /// IsRequired makes protobuf-net write the id even when it is 0. TwosComplement encodes it
        /// as a plain varint, so a negative id takes ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "toStrategyProviderId", DataFormat = DataFormat.TwosComplement)]
        public long ToStrategyProviderId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = "subject", DataFormat = DataFormat.Default)]
        public string Subject { get; set; }

        [ProtoMember(4, IsRequired = true, Name = "content", DataFormat = DataFormat.Default)]
        public string Content { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Content)
                .Property(Subject)
                .Property(ToStrategyProviderId);
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
