/*
 * Describes the protobuf request for the equity of one trader account, identified by the required
 * CtidTraderAccountId, with the payload type defaulting to CH_GET_ACCOUNT_EQUITY_REQ.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHGetAccountEquityReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Optional, as in the other messages: an unset value reads as the default member and is
        /// left off the wire.
        /// </summary>
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_GET_ACCOUNT_EQUITY_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_ACCOUNT_EQUITY_REQ;
            set => __pbn__PayloadType = value;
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
        /// Required and stored without a presence flag, so 0 is written when the caller never
        /// assigns it.
        /// </summary>
        [ProtoMember(2, Name = "ctidTraderAccountId", IsRequired = true)]
        public long CtidTraderAccountId { get; set; }

        /// <summary>
        /// No presence flag is passed, since the required field has no unset state here.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(CtidTraderAccountId)
                ;
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
