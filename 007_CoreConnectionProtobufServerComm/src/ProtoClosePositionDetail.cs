/*
 * Holds the money and price details of a closed position as a protobuf-net message, mapping each
 * property to a fixed wire tag. Five required fields are plain properties that are written on
 * every serialization. Every other field sits in a backing field that is null until set, so the
 * object can tell a value that was assigned from one that never was. protobuf-net consults the
 * ShouldSerialize methods to decide which optional tags to emit, and the Reset methods put a field
 * back into the unset state. Log passes each serialized property to a log builder along with the
 * same presence flags, and tags this class does not declare are kept in the extension slot.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The contract attribute means protobuf-net serializes only the members that carry
    /// ProtoMemberAttribute. Each one goes out under the tag number given in its attribute, not in
    /// declaration order.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoClosePositionDetail : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IProtoMoneyDigits
    {
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so such data can
        /// survive a read-then-write round trip. It stays null until GetExtensionObject is asked to
        /// create it.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// This is an explicit IExtensible implementation. It passes the backing field by reference
        /// to Extensible.GetExtensionObject, so the helper can allocate the object and store it in
        /// place when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
        
        /// <summary>
        /// IsRequired marks this tag and the other four required ones (Profit, Swap, Commission and
        /// Balance) as always written. They have no presence tracking, so a freshly constructed
        /// instance sends 0 for each of them instead of omitting them.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"entryPrice", IsRequired = true)]
        public double EntryPrice { get; set; }
        
        /// <summary>
        /// Declaration order differs from tag order here: tag 7 sits between tags 2 and 3. The wire
        /// format follows the tag numbers, so reordering declarations changes nothing, while
        /// changing a number breaks agreement with peers that decode the same tags.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, Name=@"profit", IsRequired = true)]
        public long Profit { get; set; }
        
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"swap", IsRequired = true)]
        public long Swap { get; set; }
        
        [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"commission", IsRequired = true)]
        public long Commission { get; set; }
        
        [global::ProtoBuf.ProtoMemberAttribute(8, Name=@"balance", IsRequired = true)]
        public long Balance { get; set; }
        
        /// <summary>
        /// A null backing field means the comment was never set. The getter still turns null into
        /// an empty string, so callers never get null from Comment.
        /// </summary>
        private string __pbn__Comment;
        [global::ProtoBuf.ProtoMemberAttribute(11, Name=@"comment")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Comment
        {
            get { return __pbn__Comment ?? ""; }
            set { __pbn__Comment = value; }
        }
        /// <summary>
        /// Presence depends on the backing field, not on the value. Assigning "" makes this return
        /// true, so the empty comment counts as present. Assigning null or calling ResetComment
        /// makes it return false, even though Comment reads "" in both cases.
        /// </summary>
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;
        
        /// <summary>
        /// Each optional scalar below has the same shape: a nullable backing field, a getter with a
        /// fixed fallback, a ShouldSerialize method that reports whether a value was assigned, and
        /// a Reset method that clears it. The fallback is the type's default, except TRADE for
        /// StopLossTriggerMethod. Example: setting StopLoss = 0.0 stores 0.0,
        /// ShouldSerializeStopLoss returns true and tag 12 is written with 0. After ResetStopLoss
        /// the getter still returns 0, but the tag is left out.
        /// </summary>
        private double? __pbn__StopLoss;
        [global::ProtoBuf.ProtoMemberAttribute(12, Name=@"stopLoss")]
        public double StopLoss
        {
            get => __pbn__StopLoss ?? default(double);
            set => __pbn__StopLoss = value;
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;
        
        private double? __pbn__TakeProfit;
        [global::ProtoBuf.ProtoMemberAttribute(13, Name=@"takeProfit")]
        public double TakeProfit
        {
            get => __pbn__TakeProfit ?? default(double);
            set => __pbn__TakeProfit = value;
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;
        
        /// <summary>
        /// An unset rate reads as 0, so any amount multiplied by it without first checking
        /// ShouldSerializeQuoteToDepositConversionRate comes out as 0 and raises no error.
        /// </summary>
        private double? __pbn__QuoteToDepositConversionRate;
        [global::ProtoBuf.ProtoMemberAttribute(15, Name=@"quoteToDepositConversionRate")]
        public double QuoteToDepositConversionRate
        {
            get => __pbn__QuoteToDepositConversionRate ?? default(double);
            set => __pbn__QuoteToDepositConversionRate = value;
        }
        public bool ShouldSerializeQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate != null;
        public void ResetQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate = null;
        
        /// <summary>
        /// An unset volume and an explicit 0 both read as 0 here. Only ShouldSerializeClosedVolume
        /// tells them apart, and only the explicit 0 is written to tag 16.
        /// </summary>
        private long? __pbn__ClosedVolume;
        [global::ProtoBuf.ProtoMemberAttribute(16, Name=@"closedVolume")]
        public long ClosedVolume
        {
            get => __pbn__ClosedVolume ?? default(long);
            set => __pbn__ClosedVolume = value;
        }
        public bool ShouldSerializeClosedVolume() => __pbn__ClosedVolume != null;
        public void ResetClosedVolume() => __pbn__ClosedVolume = null;
        
        private long? __pbn__BalanceVersion;
        [global::ProtoBuf.ProtoMemberAttribute(18, Name=@"balanceVersion")]
        public long BalanceVersion
        {
            get => __pbn__BalanceVersion ?? default(long);
            set => __pbn__BalanceVersion = value;
        }
        public bool ShouldSerializeBalanceVersion() => __pbn__BalanceVersion != null;
        public void ResetBalanceVersion() => __pbn__BalanceVersion = null;
        
        private long? __pbn__IntroducingBrokerCommission;
        [global::ProtoBuf.ProtoMemberAttribute(19, Name=@"introducingBrokerCommission")]
        public long IntroducingBrokerCommission
        {
            get => __pbn__IntroducingBrokerCommission ?? default(long);
            set => __pbn__IntroducingBrokerCommission = value;
        }
        public bool ShouldSerializeIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission != null;
        public void ResetIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission = null;
        
        private long? __pbn__PocketCommission;
        [global::ProtoBuf.ProtoMemberAttribute(20, Name=@"pocketCommission")]
        public long PocketCommission
        {
            get => __pbn__PocketCommission ?? default(long);
            set => __pbn__PocketCommission = value;
        }
        public bool ShouldSerializePocketCommission() => __pbn__PocketCommission != null;
        public void ResetPocketCommission() => __pbn__PocketCommission = null;
        
        private long? __pbn__PocketMarkup;
        [global::ProtoBuf.ProtoMemberAttribute(21, Name=@"pocketMarkup")]
        public long PocketMarkup
        {
            get => __pbn__PocketMarkup ?? default(long);
            set => __pbn__PocketMarkup = value;
        }
        public bool ShouldSerializePocketMarkup() => __pbn__PocketMarkup != null;
        public void ResetPocketMarkup() => __pbn__PocketMarkup = null;
        
        /// <summary>
        /// Obsolete only flags uses of the member in code. The tag is still read and written like
        /// any other optional field, and Log still reads it; the same holds for tags 24, 35, 41 and
        /// 42.
        /// </summary>
        private long? __pbn__FairPerformanceFees;
        [global::ProtoBuf.ProtoMemberAttribute(22, Name=@"fairPerformanceFees")]
        [global::System.Obsolete]
        public long FairPerformanceFees
        {
            get => __pbn__FairPerformanceFees ?? default(long);
            set => __pbn__FairPerformanceFees = value;
        }
        public bool ShouldSerializeFairPerformanceFees() => __pbn__FairPerformanceFees != null;
        public void ResetFairPerformanceFees() => __pbn__FairPerformanceFees = null;
        
        private long? __pbn__Equity;
        [global::ProtoBuf.ProtoMemberAttribute(23, Name=@"equity")]
        public long Equity
        {
            get => __pbn__Equity ?? default(long);
            set => __pbn__Equity = value;
        }
        public bool ShouldSerializeEquity() => __pbn__Equity != null;
        public void ResetEquity() => __pbn__Equity = null;
        
        private double? __pbn__Roi;
        [global::ProtoBuf.ProtoMemberAttribute(24, Name=@"roi")]
        [global::System.Obsolete]
        public double Roi
        {
            get => __pbn__Roi ?? default(double);
            set => __pbn__Roi = value;
        }
        public bool ShouldSerializeRoi() => __pbn__Roi != null;
        public void ResetRoi() => __pbn__Roi = null;
        
        private long? __pbn__NetProfit;
        [global::ProtoBuf.ProtoMemberAttribute(25, Name=@"netProfit")]
        public long NetProfit
        {
            get => __pbn__NetProfit ?? default(long);
            set => __pbn__NetProfit = value;
        }
        public bool ShouldSerializeNetProfit() => __pbn__NetProfit != null;
        public void ResetNetProfit() => __pbn__NetProfit = null;
        
        private long? __pbn__MirroringCommission;
        [global::ProtoBuf.ProtoMemberAttribute(26, Name=@"mirroringCommission")]
        public long MirroringCommission
        {
            get => __pbn__MirroringCommission ?? default(long);
            set => __pbn__MirroringCommission = value;
        }
        public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
        public void ResetMirroringCommission() => __pbn__MirroringCommission = null;
        
        private double? __pbn__DepositToIbDepositRate;
        [global::ProtoBuf.ProtoMemberAttribute(27, Name=@"depositToIbDepositRate")]
        public double DepositToIbDepositRate
        {
            get => __pbn__DepositToIbDepositRate ?? default(double);
            set => __pbn__DepositToIbDepositRate = value;
        }
        public bool ShouldSerializeDepositToIbDepositRate() => __pbn__DepositToIbDepositRate != null;
        public void ResetDepositToIbDepositRate() => __pbn__DepositToIbDepositRate = null;
        
        private long? __pbn__MinEquity;
        [global::ProtoBuf.ProtoMemberAttribute(28, Name=@"minEquity")]
        public long MinEquity
        {
            get => __pbn__MinEquity ?? default(long);
            set => __pbn__MinEquity = value;
        }
        public bool ShouldSerializeMinEquity() => __pbn__MinEquity != null;
        public void ResetMinEquity() => __pbn__MinEquity = null;
        
        private long? __pbn__MaxEquity;
        [global::ProtoBuf.ProtoMemberAttribute(29, Name=@"maxEquity")]
        public long MaxEquity
        {
            get => __pbn__MaxEquity ?? default(long);
            set => __pbn__MaxEquity = value;
        }
        public bool ShouldSerializeMaxEquity() => __pbn__MaxEquity != null;
        public void ResetMaxEquity() => __pbn__MaxEquity = null;
        
        private long? __pbn__Rebate;
        [global::ProtoBuf.ProtoMemberAttribute(30, Name=@"rebate")]
        public long Rebate
        {
            get => __pbn__Rebate ?? default(long);
            set => __pbn__Rebate = value;
        }
        public bool ShouldSerializeRebate() => __pbn__Rebate != null;
        public void ResetRebate() => __pbn__Rebate = null;
        
        private long? __pbn__BalanceHistoryId;
        [global::ProtoBuf.ProtoMemberAttribute(31, Name=@"balanceHistoryId")]
        public long BalanceHistoryId
        {
            get => __pbn__BalanceHistoryId ?? default(long);
            set => __pbn__BalanceHistoryId = value;
        }
        public bool ShouldSerializeBalanceHistoryId() => __pbn__BalanceHistoryId != null;
        public void ResetBalanceHistoryId() => __pbn__BalanceHistoryId = null;
        
        private long? __pbn__Markup;
        [global::ProtoBuf.ProtoMemberAttribute(32, Name=@"markup")]
        public long Markup
        {
            get => __pbn__Markup ?? default(long);
            set => __pbn__Markup = value;
        }
        public bool ShouldSerializeMarkup() => __pbn__Markup != null;
        public void ResetMarkup() => __pbn__Markup = null;
        
        private double? __pbn__EquityBasedRoi;
        [global::ProtoBuf.ProtoMemberAttribute(33, Name=@"equityBasedRoi")]
        public double EquityBasedRoi
        {
            get => __pbn__EquityBasedRoi ?? default(double);
            set => __pbn__EquityBasedRoi = value;
        }
        public bool ShouldSerializeEquityBasedRoi() => __pbn__EquityBasedRoi != null;
        public void ResetEquityBasedRoi() => __pbn__EquityBasedRoi = null;
        
        /// <summary>
        /// This is unsigned, unlike the signed long amounts around it, so it cannot hold a negative
        /// value. An unchecked cast from a negative long wraps to a very large number instead.
        /// </summary>
        private ulong? __pbn__ClosedStake;
        [global::ProtoBuf.ProtoMemberAttribute(34, Name=@"closedStake")]
        public ulong ClosedStake
        {
            get => __pbn__ClosedStake ?? default(ulong);
            set => __pbn__ClosedStake = value;
        }
        public bool ShouldSerializeClosedStake() => __pbn__ClosedStake != null;
        public void ResetClosedStake() => __pbn__ClosedStake = null;
        
        private long? __pbn__UsdToIbDepositRate;
        [global::ProtoBuf.ProtoMemberAttribute(35, Name=@"usdToIbDepositRate")]
        [global::System.Obsolete]
        public long UsdToIbDepositRate
        {
            get => __pbn__UsdToIbDepositRate ?? default(long);
            set => __pbn__UsdToIbDepositRate = value;
        }
        public bool ShouldSerializeUsdToIbDepositRate() => __pbn__UsdToIbDepositRate != null;
        public void ResetUsdToIbDepositRate() => __pbn__UsdToIbDepositRate = null;
        
        /// <summary>
        /// For a bool the fallback hides presence completely, since unset and false both read as
        /// false. ShouldSerializeIbCommissionsPaid is the only way to know whether the flag was
        /// actually assigned or received.
        /// </summary>
        private bool? __pbn__IbCommissionsPaid;
        [global::ProtoBuf.ProtoMemberAttribute(36, Name=@"ibCommissionsPaid")]
        public bool IbCommissionsPaid
        {
            get => __pbn__IbCommissionsPaid ?? default(bool);
            set => __pbn__IbCommissionsPaid = value;
        }
        public bool ShouldSerializeIbCommissionsPaid() => __pbn__IbCommissionsPaid != null;
        public void ResetIbCommissionsPaid() => __pbn__IbCommissionsPaid = null;
        
        private long? __pbn__NonWithdrawableBonus;
        [global::ProtoBuf.ProtoMemberAttribute(37, Name=@"nonWithdrawableBonus")]
        public long NonWithdrawableBonus
        {
            get => __pbn__NonWithdrawableBonus ?? default(long);
            set => __pbn__NonWithdrawableBonus = value;
        }
        public bool ShouldSerializeNonWithdrawableBonus() => __pbn__NonWithdrawableBonus != null;
        public void ResetNonWithdrawableBonus() => __pbn__NonWithdrawableBonus = null;
        
        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
        [global::ProtoBuf.ProtoMemberAttribute(38, Name=@"stopLossTriggerMethod")]
        [global::System.ComponentModel.DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            // The fallback is TRADE, matching the DefaultValue attribute above. An unset trigger
            // method therefore reads as TRADE, while ShouldSerializeStopLossTriggerMethod stays
            // false and tag 38 is not emitted.
            get => __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.TRADE;
            set => __pbn__StopLossTriggerMethod = value;
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
        
        private long? __pbn__OffsetDealTimestamp;
        [global::ProtoBuf.ProtoMemberAttribute(40, Name=@"offsetDealTimestamp")]
        public long OffsetDealTimestamp
        {
            get => __pbn__OffsetDealTimestamp ?? default(long);
            set => __pbn__OffsetDealTimestamp = value;
        }
        public bool ShouldSerializeOffsetDealTimestamp() => __pbn__OffsetDealTimestamp != null;
        public void ResetOffsetDealTimestamp() => __pbn__OffsetDealTimestamp = null;
        
        private long? __pbn__EarlyExitFee;
        [global::ProtoBuf.ProtoMemberAttribute(41, Name=@"earlyExitFee")]
        [global::System.Obsolete]
        public long EarlyExitFee
        {
            get => __pbn__EarlyExitFee ?? default(long);
            set => __pbn__EarlyExitFee = value;
        }
        public bool ShouldSerializeEarlyExitFee() => __pbn__EarlyExitFee != null;
        public void ResetEarlyExitFee() => __pbn__EarlyExitFee = null;
        
        private long? __pbn__PerformanceFee;
        [global::ProtoBuf.ProtoMemberAttribute(42, Name=@"performanceFee")]
        [global::System.Obsolete]
        public long PerformanceFee
        {
            get => __pbn__PerformanceFee ?? default(long);
            set => __pbn__PerformanceFee = value;
        }
        public bool ShouldSerializePerformanceFee() => __pbn__PerformanceFee != null;
        public void ResetPerformanceFee() => __pbn__PerformanceFee = null;
        
        /// <summary>
        /// An absent value and a received 0 both read as 0. Only ShouldSerializeMoneyDigits tells
        /// them apart, and Log passes that flag along with the value.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [global::ProtoBuf.ProtoMemberAttribute(43, Name=@"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default(uint);
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        
        /// <summary>
        /// Any new field needs a tag number that no ProtoMemberAttribute in this class already
        /// uses, obsolete ones included. If a number is reused, peers that know the old meaning
        /// decode the new value as the old field.
        /// </summary>
        private long? __pbn__PnlConversionFee;
        [global::ProtoBuf.ProtoMemberAttribute(44, Name=@"pnlConversionFee")]
        public long PnlConversionFee
        {
            get => __pbn__PnlConversionFee ?? default(long);
            set => __pbn__PnlConversionFee = value;
        }
        public bool ShouldSerializePnlConversionFee() => __pbn__PnlConversionFee != null;
        public void ResetPnlConversionFee() => __pbn__PnlConversionFee = null;
        
        /// <summary>
        /// Sends every serialized property to the builder under its property name, in a fixed
        /// sequence. The five required fields use the two-argument Property call. Optional fields
        /// also pass their ShouldSerialize result, so the builder gets presence along with the
        /// fallback value. The extension data is not logged.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) {
            // The calls are chained, each on the result of the previous Property call. A field
            // added to the class appears in the log only once a call is added here, passing its
            // ShouldSerialize result as the other optional fields do.
            protoLogger
                .Property(Balance, "Balance")
                .Property(BalanceHistoryId, ShouldSerializeBalanceHistoryId(), "BalanceHistoryId")
                .Property(BalanceVersion, ShouldSerializeBalanceVersion(), "BalanceVersion")
                .Property(ClosedStake, ShouldSerializeClosedStake(), "ClosedStake")
                .Property(ClosedVolume, ShouldSerializeClosedVolume(), "ClosedVolume")
                .Property(Comment, ShouldSerializeComment(), "Comment")
                .Property(Commission, "Commission")
                .Property(DepositToIbDepositRate, ShouldSerializeDepositToIbDepositRate(), "DepositToIbDepositRate")
                .Property(FairPerformanceFees, ShouldSerializeFairPerformanceFees(), "FairPerformanceFees")
                .Property(EarlyExitFee, ShouldSerializeEarlyExitFee(), "EarlyExitFee")
                .Property(EntryPrice, "EntryPrice")
                .Property(Equity, ShouldSerializeEquity(), "Equity")
                .Property(EquityBasedRoi, ShouldSerializeEquityBasedRoi(), "EquityBasedRoi")
                .Property(IbCommissionsPaid, ShouldSerializeIbCommissionsPaid(), "IbCommissionsPaid")
                .Property(IntroducingBrokerCommission, ShouldSerializeIntroducingBrokerCommission(), "IntroducingBrokerCommission")
                .Property(Markup, ShouldSerializeMarkup(), "Markup")
                .Property(MaxEquity, ShouldSerializeMaxEquity(), "MaxEquity")
                .Property(MinEquity, ShouldSerializeMinEquity(), "MinEquity")
                .Property(MirroringCommission, ShouldSerializeMirroringCommission(), "MirroringCommission")
                .Property(NetProfit, ShouldSerializeNetProfit(), "NetProfit")
                .Property(NonWithdrawableBonus, ShouldSerializeNonWithdrawableBonus(), "NonWithdrawableBonus")
                .Property(OffsetDealTimestamp, ShouldSerializeOffsetDealTimestamp(), "OffsetDealTimestamp")
                .Property(PerformanceFee, ShouldSerializePerformanceFee(), "PerformanceFee")
                .Property(PocketCommission, ShouldSerializePocketCommission(), "PocketCommission")
                .Property(PocketMarkup, ShouldSerializePocketMarkup(), "PocketMarkup")
                .Property(Profit, "Profit")
                .Property(QuoteToDepositConversionRate, ShouldSerializeQuoteToDepositConversionRate(), "QuoteToDepositConversionRate")
                .Property(Rebate, ShouldSerializeRebate(), "Rebate")
                .Property(Roi, ShouldSerializeRoi(), "Roi")
                .Property(StopLoss, ShouldSerializeStopLoss(), "StopLoss")
                .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), "StopLossTriggerMethod")
                .Property(Swap, "Swap")
                .Property(TakeProfit, ShouldSerializeTakeProfit(), "TakeProfit")
                .Property(UsdToIbDepositRate, ShouldSerializeUsdToIbDepositRate(), "UsdToIbDepositRate")
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits")
                .Property(PnlConversionFee, ShouldSerializePnlConversionFee(), "PnlConversionFee");
        }
    }
}
