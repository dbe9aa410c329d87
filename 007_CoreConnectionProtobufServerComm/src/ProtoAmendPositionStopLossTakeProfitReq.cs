/*
 * Defines the protobuf-net message that changes the stop-loss and take-profit settings of the
 * position named by PositionId, which is the only required field. Optional fields use a nullable
 * backing store: getters fall back to 0, false, "" or TRADE, ShouldSerialize reports an explicit
 * assignment, and Reset clears it. The payload type is exposed numerically through
 * IHasPayloadType, and Log reports all the other fields to a log builder.
 */
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoBuf.ProtoContract]
    public class ProtoAmendPositionStopLossTakeProfitReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoAmendPositionRequest
    {
        /// <summary>
        /// Protobuf-net stores unrecognised tags in __pbn__extensionData through this hook,
        /// creating the store only when createIfMissing is true, so they are written back out on
        /// re-serialization.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoBuf.IExtension __pbn__extensionData;

        [ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(Common.ProtoCSPayloadType.PROTO_AMEND_POSITION_STOPLOSS_TAKE_REQ)]
        public Common.ProtoCSPayloadType PayloadType
        {
            // When unassigned, the getter returns PROTO_AMEND_POSITION_STOPLOSS_TAKE_REQ, so
            // callers see the correct type even when tag 1 is absent from the input.
            get { return __pbn__PayloadType ?? Common.ProtoCSPayloadType.PROTO_AMEND_POSITION_STOPLOSS_TAKE_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private Common.ProtoCSPayloadType? __pbn__PayloadType; 

        /// <summary>
        /// Required, so the value is written even when it is 0, its initial value, and there is no
        /// way to mark it unassigned.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; } = default!;

        [ProtoBuf.ProtoMember(3, Name = @"stopLoss")]
        public double StopLoss
        {
            // An unassigned StopLoss reads as 0 but is omitted. After StopLoss = 0,
            // ShouldSerializeStopLoss is true and 0 is written under tag 3. TakeProfit under tag 4
            // behaves the same way.
            get { return __pbn__StopLoss ?? default; }
            set { __pbn__StopLoss = value; }
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;
        private double? __pbn__StopLoss;

        [ProtoBuf.ProtoMember(4, Name = @"takeProfit")]
        public double TakeProfit
        {
            get { return __pbn__TakeProfit ?? default; }
            set { __pbn__TakeProfit = value; }
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;
        private double? __pbn__TakeProfit;

        [ProtoBuf.ProtoMember(5, Name = @"channel")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Channel
        {
            // The getter returns "" when unassigned. Assigning null clears the field, just like
            // ResetChannel.
            get { return __pbn__Channel ?? ""; }
            set { __pbn__Channel = value; }
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;
        private string __pbn__Channel;

        [ProtoBuf.ProtoMember(6, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss
        {
            // A false result may be unassigned or explicitly false.
            // ShouldSerializeGuaranteedStopLoss is the only way to distinguish them.
            get { return __pbn__GuaranteedStopLoss ?? default; }
            set { __pbn__GuaranteedStopLoss = value; }
        }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
        private bool? __pbn__GuaranteedStopLoss;

        [ProtoBuf.ProtoMember(7, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss
        {
            get { return __pbn__TrailingStopLoss ?? default; }
            set { __pbn__TrailingStopLoss = value; }
        }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;
        private bool? __pbn__TrailingStopLoss;

        [ProtoBuf.ProtoMember(8, Name = @"stopLossTriggerMethod")]
        [global::System.ComponentModel.DefaultValue(Common.ProtoOrderTriggerMethod.TRADE)]
        public Common.ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            // Falls back to TRADE when unassigned, matching the DefaultValue attribute, and in
            // that case the field is not written.
            get { return __pbn__StopLossTriggerMethod ?? Common.ProtoOrderTriggerMethod.TRADE; }
            set { __pbn__StopLossTriggerMethod = value; }
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
        private Common.ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod; 
        /// <summary>
        /// The checked conversion throws OverflowException for a negative enum value rather than
        /// producing a wrapped uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);

        public void Log(IProtoLogBuilder builder)
        {
            // Fields are passed in alphabetical order. Optional ones carry their ShouldSerialize
            // flag, and PositionId uses the flagless overload because it is required. PayloadType
            // is not logged.
            builder.Property(Channel, ShouldSerializeChannel(), nameof(Channel)).Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), nameof(GuaranteedStopLoss)).Property(PositionId, nameof(PositionId)).Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss)).Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod)).Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit)).Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss));
        }
    }
}
