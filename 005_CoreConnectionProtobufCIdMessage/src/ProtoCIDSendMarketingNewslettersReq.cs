/*
 * Request message carrying a required flag and a required channel string, laid out for
 * protobuf-net. It implements the same three interfaces as the other requests, listed in a
 * different order, which has no effect on behaviour.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDSendMarketingNewslettersReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null until assigned; the getter then substitutes the request constant.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_SEND_MARKETING_NEWS_LETTER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_SEND_MARKETING_NEWS_LETTER_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so false is still written rather than omitted.
        /// </summary>
        [ProtoMember(2, Name = @"sendMarketingNewsletters", IsRequired = true)]
        public bool SendMarketingNewsletters { get; set; }

        [ProtoMember(3, Name = @"channel", IsRequired = true)]
        public string Channel { get; set; }

        #endregion ProtoMember definitions

        /// <summary>
        /// Chained calls write the channel, then the flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
            => builder
                .Property(Channel, nameof(Channel))
                .Property(SendMarketingNewsletters, nameof(SendMarketingNewsletters));

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
