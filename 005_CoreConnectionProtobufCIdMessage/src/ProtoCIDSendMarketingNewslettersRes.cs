/*
 * Response message with no body fields: only the optional payload type in tag 1, laid out for
 * protobuf-net. It does not implement ILoggableProtoObject and has no Log method, unlike the other
 * messages here.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDSendMarketingNewslettersRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_SEND_MARKETING_NEWS_LETTER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_SEND_MARKETING_NEWS_LETTER_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// False until PayloadType is assigned, so a fresh instance serializes with none of its own
        /// fields written.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        #endregion ProtoMember definitions

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
