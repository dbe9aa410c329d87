/*
 * Returns one batch of introducing-broker deals in repeated field 2, with a required HasMore flag
 * in field 3, after the payload type. IChunkyListResponse exposes the deals to generic code
 * through GetItems. Deal is get-only and created with the instance, so it is never null and
 * protobuf-net fills it in place.
 */
using System.Collections.Generic;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoIntroducingBrokerDealListRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IChunkyListResponse<ProtoIntroducingBrokerDeal>
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_DEAL_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_DEAL_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Declared before Deal but numbered 3; wire layout follows the tag numbers, not member
        /// order. Required, so false is written too.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"hasMore")]
        public bool HasMore { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        [global::ProtoBuf.ProtoMember(2, Name = @"deal")]
        public List<ProtoIntroducingBrokerDeal> Deal { get; } = new System.Collections.Generic.List<ProtoIntroducingBrokerDeal>();
        /// <summary>
        /// Returns the same list instance, not a copy, so items added or removed through it change
        /// Deal.
        /// </summary>
        public IList<ProtoIntroducingBrokerDeal> GetItems() => Deal;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Deal is logged as a list, and HasMore without a presence flag because it is
            // required.
            protoLogger.ListProperty(Deal, nameof(Deal))
                .Property(HasMore, nameof(HasMore));
        }
    }
}
