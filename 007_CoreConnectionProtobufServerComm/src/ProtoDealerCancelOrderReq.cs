/*
 * Carries a cancel-order request as a protobuf-net contract whose only fields are the payload type
 * and three required values: ignoreValidation, traderId and orderId. Only the payload type is
 * optional, falling back to PROTO_DEALER_CANCEL_ORDER_REQ when unset.
 */
using System.ComponentModel;
using Core.Framework.Extension;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common 
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoDealerCancelOrderReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoCancelOrderRequest
    {
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [DefaultValue(ProtoCSPayloadType.PROTO_DEALER_CANCEL_ORDER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEALER_CANCEL_ORDER_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The three required members are always written, so a default false or 0 is still sent
        /// rather than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"ignoreValidation", IsRequired = true)]
        public bool IgnoreValidation { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"traderId", IsRequired = true)]
        public ulong TraderId { get; set; }

        [global::ProtoBuf.ProtoMember(4, Name = @"orderId", IsRequired = true)]
        public long OrderId { get; set; }

        /// <summary>
        /// Unknown wire fields are kept here and written back on reserialization.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region Explicit properties

        /// <summary>
        /// Returns the numeric payload type, falling back to the cancel-order value when unset.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        #endregion

        #region Explicit interface methods

        /// <summary>
        /// Logs only the three required fields, none with a presence flag, and leaves out
        /// PayloadType.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) =>
            protoLogger
                .Property(TraderId, nameof(TraderId))
                .Property(IgnoreValidation, nameof(IgnoreValidation))
                .Property(OrderId, nameof(OrderId));

        #endregion
    }
}
