/*
 * Describes the cancel-order message for protobuf-net: a required OrderId names the order, and a
 * comment and two client order identifiers are optional. Each optional value sits in a nullable
 * backing field, and its getter falls back to an empty string or an enum default when nothing was
 * assigned. A ShouldSerialize/Reset pair for each optional value lets a caller tell "never
 * assigned" apart from "assigned the default", and lets it clear the value again. Log passes every
 * value to the builder together with that assigned flag.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCancelOrderReq : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoCancelOrderRequest
    {
        #region Fields
        private IExtension __pbn__extensionData;
        private string __pbn__Comment;
        private string __pbn__OriginalClientOrderId;
        private string __pbn__ClientOrderId;
        private ProtoCSPayloadType? __pbn__PayloadType;
        #endregion

        #region Properties
        [ProtoMember(1, Name = @"payloadType"), System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CANCEL_ORDER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // When field 1 was never set, this still reads PROTO_CANCEL_ORDER_REQ, while
            // ShouldSerializePayloadType stays false.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CANCEL_ORDER_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// A plain auto-property with no nullable backing field, so it has no assigned/unassigned
        /// tracking and reads 0 until set.
        /// </summary>
        [ProtoMember(2, Name = @"orderId", IsRequired = true)]
        public long OrderId { get; set; }

        [ProtoMember(3, Name = @"comment"), System.ComponentModel.DefaultValue("")]
        public string Comment
        {
            // An unset comment reads as "". Assigning "" explicitly still makes
            // ShouldSerializeComment return true, because the check is against null and not
            // against the default.
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }

        [ProtoMember(4, Name = @"originalClientOrderId"), System.ComponentModel.DefaultValue("")]
        public string OriginalClientOrderId
        {
            get => __pbn__OriginalClientOrderId ?? "";
            set => __pbn__OriginalClientOrderId = value;
        }

        [ProtoMember(5, Name = @"clientOrderId"), System.ComponentModel.DefaultValue("")]
        public string ClientOrderId
        {
            get => __pbn__ClientOrderId ?? "";
            set => __pbn__ClientOrderId = value;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Storage for unknown fields is created in __pbn__extensionData on demand through
        /// protobuf-net's Extensible helper, and only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        public bool ShouldSerializeOriginalClientOrderId() => __pbn__OriginalClientOrderId != null;
        public void ResetOriginalClientOrderId() => __pbn__OriginalClientOrderId = null;

        public bool ShouldSerializeClientOrderId() => __pbn__ClientOrderId != null;
        public void ResetClientOrderId() => __pbn__ClientOrderId = null;

        /// <summary>
        /// OrderId uses the overload that takes no assigned flag, because it has no nullable
        /// backing field to test.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .Property(ClientOrderId, ShouldSerializeClientOrderId(), nameof(ClientOrderId))
            .Property(Comment, ShouldSerializeComment(), nameof(Comment))
            .Property(OrderId, nameof(OrderId))
            .Property(OriginalClientOrderId, ShouldSerializeOriginalClientOrderId(), nameof(OriginalClientOrderId));
        #endregion

        /// <summary>
        /// Gives the same payload type to code that only knows IHasPayloadType, as a number cast
        /// from the enum.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
