/*
 * Carries one amend-position request as a protobuf-net contract. ignoreValidation, traderId and
 * positionId are required plain properties, while the stop-loss, take-profit and channel settings
 * are optional fields tracked through nullable backing fields. Each optional field's
 * ShouldSerialize method controls whether it is written, and its getter supplies a fallback when
 * unset. Log reports every field to the log builder along with its presence flag.
 */
using System.ComponentModel;
using Core.Framework.Extension;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common 
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoDealerAmendPositionReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoAmendPositionRequest
    {
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [DefaultValue(ProtoCSPayloadType.PROTO_DEALER_AMEND_POSITION_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // With no payload type assigned, the getter yields PROTO_DEALER_AMEND_POSITION_REQ, so
            // this message's type is reported even though field 1 is not written.
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEALER_AMEND_POSITION_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Always written because IsRequired is set; false is sent as a real value, not omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"ignoreValidation", IsRequired = true)]
        public bool IgnoreValidation { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"traderId", IsRequired = true)]
        public ulong TraderId { get; set; }

        [global::ProtoBuf.ProtoMember(4, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        [global::ProtoBuf.ProtoMember(5, Name = @"stopLoss", IsRequired = false)]
        public double StopLoss
        {
            // An unset StopLoss reads as 0, just like one set to 0. ShouldSerializeStopLoss is
            // true only after a set and false again after ResetStopLoss, and it is the only way to
            // tell the two apart.
            get { return __pbn__StopLoss ?? default; }
            set { __pbn__StopLoss = value; }
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;
        private double? __pbn__StopLoss;

        [global::ProtoBuf.ProtoMember(6, Name = @"takeProfit", IsRequired = false)]
        public double TakeProfit
        {
            get { return __pbn__TakeProfit ?? default; }
            set { __pbn__TakeProfit = value; }
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;
        private double? __pbn__TakeProfit;

        [global::ProtoBuf.ProtoMember(7, Name = @"channel", IsRequired = false)]
        [DefaultValue("")]
        public string Channel
        {
            // A null assignment clears the field just like ResetChannel, and the getter then
            // returns an empty string.
            get { return __pbn__Channel ?? ""; }
            set { __pbn__Channel = value; }
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;
        private string __pbn__Channel;

        [global::ProtoBuf.ProtoMember(8, Name = @"guaranteedStopLoss", IsRequired = false)]
        public bool GuaranteedStopLoss
        {
            get { return __pbn__GuaranteedStopLoss ?? default; }
            set { __pbn__GuaranteedStopLoss = value; }
        }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
        private bool? __pbn__GuaranteedStopLoss;

        [global::ProtoBuf.ProtoMember(9, Name = @"trailingStopLoss", IsRequired = false)]
        public bool TrailingStopLoss
        {
            get { return __pbn__TrailingStopLoss ?? default; }
            set { __pbn__TrailingStopLoss = value; }
        }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;
        private bool? __pbn__TrailingStopLoss;

        [global::ProtoBuf.ProtoMember(10, Name = @"stopLossTriggerMethod", IsRequired = false)]
        [DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            // Unset means TRADE, matching the DefaultValue attribute, while nothing is sent on the
            // wire until a value is assigned.
            get { return __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.TRADE; }
            set { __pbn__StopLossTriggerMethod = value; }
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;

        /// <summary>
        /// Keeps wire fields this contract does not declare so they are written back out when the
        /// object is reserialized.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region Explicit interface methods

        /// <summary>
        /// Goes through the public getter and casts the enum to uint, so the fallback payload type
        /// applies here too.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// The required PositionId, TraderId and IgnoreValidation are passed without a presence
        /// flag, each optional field carries its ShouldSerialize result, and PayloadType is not
        /// logged.
        /// </summary>
        public void Log(IProtoLogBuilder builder) =>
            builder
                .Property(Channel, ShouldSerializeChannel(), nameof(Channel))
                .Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), nameof(GuaranteedStopLoss))
                .Property(IgnoreValidation, nameof(IgnoreValidation))
                .Property(PositionId, nameof(PositionId))
                .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
                .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod))
                .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
                .Property(TraderId, nameof(TraderId))
                .Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss));

        #endregion
    }
}
