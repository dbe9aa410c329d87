/*
 * Defines protobuf-net message contracts for a position-close summary, a deal with its optional
 * close detail, a key/value user parameter and a referral record with nested trader accounts.
 * Members marked IsRequired are plain auto-properties, and protobuf-net writes them even when they
 * hold their default. Each optional scalar sits on a private nullable field, and that field's null
 * state is what marks the value as absent. A matching ShouldSerializeX method reports presence to
 * the serializer, and ResetX clears it. Each class also has a Log method that sends every field to
 * an IProtoLogBuilder, together with a presence flag for the optional ones.
 */
#region Designer generated code

using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages {
    /// <summary>
    /// Wire message for the figures produced when a position closes. Tags 1–6 are required and tags
    /// 7 onward are optional. The tag numbers jump from 15 to 17 and from 21 to 23, so a new field
    /// must not reuse a number just because it looks free. Its tag has to agree with the other side
    /// of the connection.
    /// </summary>
    [ProtoContract()]
    public class ProtoCHPositionCloseDetails : IExtensible, ILoggableProtoObject, IProtoMoneyDigits {
        /// <summary>
        /// Holds fields read from the wire whose tags match no member here, so they are kept when
        /// the message is written back out.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Explicit IExtensible implementation. Extensible.GetExtensionObject creates the store
        /// only when createIfMissing is true, so read-only callers can get null back.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }

        /// <summary>
        /// Required fields have no presence tracking, so a value of 0 and a value that was never
        /// assigned look the same and both go on the wire.
        /// </summary>
        [ProtoMember(1, Name = @"entryPrice", IsRequired = true)]
        public double EntryPrice { get; set; }

        /// <summary>
        /// Money amounts are carried as long integers. MoneyDigits, at tag 23, travels alongside
        /// them as a separate field.
        /// </summary>
        [ProtoMember(2, Name = @"profit", IsRequired = true)]
        public long Profit { get; set; }

        [ProtoMember(3, Name = @"swap", IsRequired = true)]
        public long Swap { get; set; }

        [ProtoMember(4, Name = @"commission", IsRequired = true)]
        public long Commission { get; set; }

        [ProtoMember(5, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        [ProtoMember(6, Name = @"closedVolume", IsRequired = true)]
        public long ClosedVolume { get; set; }

        /// <summary>
        /// The nullable backing field records presence. The public getter turns absent into false,
        /// so reading ClosedByStopOut cannot tell "not sent" from "sent as false". Use
        /// ShouldSerializeClosedByStopOut for that.
        /// </summary>
        private bool? __pbn__ClosedByStopOut;
        /// <summary>
        /// Marked Obsolete, so any code that reads or writes this property gets a compiler warning.
        /// The serializer still reads and writes tag 7.
        /// </summary>
        [ProtoMember(7, Name = @"closedByStopOut")]
        [global::System.Obsolete]
        public bool ClosedByStopOut {
            get { return __pbn__ClosedByStopOut ?? default(bool); }
            set { __pbn__ClosedByStopOut = value; }
        }
        /// <summary>
        /// protobuf-net looks for a ShouldSerialize method named after the property and emits tag 7
        /// only when this returns true. That means only after the setter has been called, even with
        /// false.
        /// </summary>
        public bool ShouldSerializeClosedByStopOut() => __pbn__ClosedByStopOut != null;
        /// <summary>
        /// Resets the field to absent, so it is left off the next serialization and the getter goes
        /// back to false.
        /// </summary>
        public void ResetClosedByStopOut() => __pbn__ClosedByStopOut = null;

        /// <summary>
        /// Null means absent. Setting "" makes the field present, so an empty string is written.
        /// Setting null makes it absent, so nothing is written. The getter returns "" in both
        /// cases.
        /// </summary>
        private string __pbn__Comment;
        [ProtoMember(8, Name = @"comment")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Comment {
            // The null-coalescing getter means callers never see null from Comment, even when the
            // message carried no comment.
            get { return __pbn__Comment ?? ""; }
            set { __pbn__Comment = value; }
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        /// <summary>
        /// The same pattern as ClosedByStopOut. Assigning 0.0 marks the field present, and tag 9 is
        /// then written with value 0.
        /// </summary>
        private double? __pbn__StopLossPrice;
        [ProtoMember(9, Name = @"stopLossPrice")]
        public double StopLossPrice {
            get { return __pbn__StopLossPrice ?? default(double); }
            set { __pbn__StopLossPrice = value; }
        }
        public bool ShouldSerializeStopLossPrice() => __pbn__StopLossPrice != null;
        public void ResetStopLossPrice() => __pbn__StopLossPrice = null;

        /// <summary>
        /// Only the presence check can tell an unset take-profit from one set to 0.0, because the
        /// getter returns 0.0 for both.
        /// </summary>
        private double? __pbn__TakeProfitPrice;
        [ProtoMember(10, Name = @"takeProfitPrice")]
        public double TakeProfitPrice {
            get { return __pbn__TakeProfitPrice ?? default(double); }
            set { __pbn__TakeProfitPrice = value; }
        }
        public bool ShouldSerializeTakeProfitPrice() => __pbn__TakeProfitPrice != null;
        public void ResetTakeProfitPrice() => __pbn__TakeProfitPrice = null;

        /// <summary>
        /// Optional double. Absent reads as 0.0, so a caller that multiplies by this without
        /// checking ShouldSerializeQuoteToDepositConversionRate gets zero.
        /// </summary>
        private double? __pbn__QuoteToDepositConversionRate;
        [ProtoMember(11, Name = @"quoteToDepositConversionRate")]
        public double QuoteToDepositConversionRate {
            get { return __pbn__QuoteToDepositConversionRate ?? default(double); }
            set { __pbn__QuoteToDepositConversionRate = value; }
        }
        public bool ShouldSerializeQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate != null;
        public void ResetQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate = null;

        private double? __pbn__ProfitInPips;
        [ProtoMember(12, Name = @"profitInPips")]
        public double ProfitInPips {
            get { return __pbn__ProfitInPips ?? default(double); }
            set { __pbn__ProfitInPips = value; }
        }
        public bool ShouldSerializeProfitInPips() => __pbn__ProfitInPips != null;
        public void ResetProfitInPips() => __pbn__ProfitInPips = null;

        /// <summary>
        /// Optional here, although ProtoJMClosePositionDetail declares BalanceVersion as required.
        /// Code that copies between the two must check presence before copying.
        /// </summary>
        private long? __pbn__BalanceVersion;
        [ProtoMember(13, Name = @"balanceVersion")]
        public long BalanceVersion {
            get { return __pbn__BalanceVersion ?? default(long); }
            set { __pbn__BalanceVersion = value; }
        }
        public bool ShouldSerializeBalanceVersion() => __pbn__BalanceVersion != null;
        public void ResetBalanceVersion() => __pbn__BalanceVersion = null;

        private long? __pbn__Equity;
        [ProtoMember(14, Name = @"equity")]
        public long Equity {
            get { return __pbn__Equity ?? default(long); }
            set { __pbn__Equity = value; }
        }
        public bool ShouldSerializeEquity() => __pbn__Equity != null;
        public void ResetEquity() => __pbn__Equity = null;

        private double? __pbn__Roi;
        [ProtoMember(15, Name = @"roi")]
        public double Roi {
            get { return __pbn__Roi ?? default(double); }
            set { __pbn__Roi = value; }
        }
        public bool ShouldSerializeRoi() => __pbn__Roi != null;
        public void ResetRoi() => __pbn__Roi = null;

        /// <summary>
        /// Tag 17 comes after tag 15, with no member declared for tag 16.
        /// </summary>
        private long? __pbn__MirroringCommission;
        [ProtoMember(17, Name = @"mirroringCommission")]
        public long MirroringCommission {
            get { return __pbn__MirroringCommission ?? default(long); }
            set { __pbn__MirroringCommission = value; }
        }
        public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
        public void ResetMirroringCommission() => __pbn__MirroringCommission = null;

        /// <summary>
        /// Optional in this message, but required in ProtoJMClosePositionDetail.
        /// </summary>
        private long? __pbn__NetProfit;
        [ProtoMember(18, Name = @"netProfit")]
        public long NetProfit {
            get { return __pbn__NetProfit ?? default(long); }
            set { __pbn__NetProfit = value; }
        }
        public bool ShouldSerializeNetProfit() => __pbn__NetProfit != null;
        public void ResetNetProfit() => __pbn__NetProfit = null;

        private long? __pbn__MinEquity;
        [ProtoMember(19, Name = @"minEquity")]
        public long MinEquity {
            get { return __pbn__MinEquity ?? default(long); }
            set { __pbn__MinEquity = value; }
        }
        public bool ShouldSerializeMinEquity() => __pbn__MinEquity != null;
        public void ResetMinEquity() => __pbn__MinEquity = null;

        private long? __pbn__MaxEquity;
        [ProtoMember(20, Name = @"maxEquity")]
        public long MaxEquity {
            get { return __pbn__MaxEquity ?? default(long); }
            set { __pbn__MaxEquity = value; }
        }
        public bool ShouldSerializeMaxEquity() => __pbn__MaxEquity != null;
        public void ResetMaxEquity() => __pbn__MaxEquity = null;

        private long? __pbn__PositionOpenTimestamp;
        [ProtoMember(21, Name = @"positionOpenTimestamp")]
        public long PositionOpenTimestamp {
            get { return __pbn__PositionOpenTimestamp ?? default(long); }
            set { __pbn__PositionOpenTimestamp = value; }
        }
        public bool ShouldSerializePositionOpenTimestamp() => __pbn__PositionOpenTimestamp != null;
        public void ResetPositionOpenTimestamp() => __pbn__PositionOpenTimestamp = null;

        /// <summary>
        /// Uint field at tag 23. It is declared on this class alongside the IProtoMoneyDigits
        /// interface. When absent it reads as 0.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(23, Name = @"moneyDigits")]
        public uint MoneyDigits {
            get { return __pbn__MoneyDigits ?? default(uint); }
            set { __pbn__MoneyDigits = value; }
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// Optional long at tag 24. Its presence method feeds the Log call just like the others.
        /// </summary>
        private long? __pbn__PnlConversionFee;
        [ProtoMember(24, Name = @"pnlConversionFee")]
        public long PnlConversionFee {
            get { return __pbn__PnlConversionFee ?? default(long); }
            set { __pbn__PnlConversionFee = value; }
        }
        public bool ShouldSerializePnlConversionFee() => __pbn__PnlConversionFee != null;
        public void ResetPnlConversionFee() => __pbn__PnlConversionFee = null;

        /// <summary>
        /// Only reads state. Each required field is passed without a flag. Each optional field is
        /// passed with its ShouldSerialize result, so the builder can tell, for example, Equity
        /// absent from Equity = 0. A new optional field needs both a ShouldSerialize and a Reset
        /// method and a line here. Otherwise it will not show up in logs.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) {
            protoLogger
                .Property(Balance, nameof(Balance))
                .Property(BalanceVersion, ShouldSerializeBalanceVersion(), nameof(BalanceVersion))
                .Property(ClosedByStopOut, ShouldSerializeClosedByStopOut(), nameof(ClosedByStopOut))
                .Property(ClosedVolume, nameof(ClosedVolume))
                .Property(Comment, ShouldSerializeComment(), nameof(Comment))
                .Property(Commission, nameof(Commission))
                .Property(EntryPrice, nameof(EntryPrice))
                .Property(Equity, ShouldSerializeEquity(), nameof(Equity))
                .Property(MaxEquity, ShouldSerializeMaxEquity(), nameof(MaxEquity))
                .Property(MinEquity, ShouldSerializeMinEquity(), nameof(MinEquity))
                .Property(MirroringCommission, ShouldSerializeMirroringCommission(), nameof(MirroringCommission))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(NetProfit, ShouldSerializeNetProfit(), nameof(NetProfit))
                .Property(PositionOpenTimestamp, ShouldSerializePositionOpenTimestamp(), nameof(PositionOpenTimestamp))
                .Property(Profit, nameof(Profit))
                .Property(ProfitInPips, ShouldSerializeProfitInPips(), nameof(ProfitInPips))
                .Property(QuoteToDepositConversionRate, ShouldSerializeQuoteToDepositConversionRate(), nameof(QuoteToDepositConversionRate))
                .Property(Roi, ShouldSerializeRoi(), nameof(Roi))
                .Property(StopLossPrice, ShouldSerializeStopLossPrice(), nameof(StopLossPrice))
                .Property(Swap, nameof(Swap))
                .Property(PnlConversionFee, ShouldSerializePnlConversionFee(), nameof(PnlConversionFee))
                .Property(TakeProfitPrice, ShouldSerializeTakeProfitPrice(), nameof(TakeProfitPrice));
        }
    }

    /// <summary>
    /// Wire message for a single executed deal. Tags 1–9 are required, and tags 10–14 are optional.
    /// </summary>
    [ProtoContract()]
    public class ProtoJMDeal : IExtensible, ILoggableProtoObject {
        /// <summary>
        /// Storage for unknown fields, the same as in the other messages.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }

        [ProtoMember(1, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        /// <summary>
        /// Initialized to BUY, so a new instance whose TradeSide was never assigned is written with
        /// BUY, not the enum's zero value.
        /// </summary>
        [ProtoMember(2, Name = @"tradeSide", IsRequired = true)]
        public ProtoCMTradeSide TradeSide { get; set; } = ProtoCMTradeSide.BUY;

        /// <summary>
        /// Required but starts as null, because nothing initializes it. Callers are expected to
        /// assign a ProtoCHSymbol before serializing.
        /// </summary>
        [ProtoMember(3, Name = @"symbol", IsRequired = true)]
        public ProtoCHSymbol Symbol { get; set; }

        [ProtoMember(4, Name = @"executionPrice", IsRequired = true)]
        public double ExecutionPrice { get; set; }

        [ProtoMember(5, Name = @"filledVolume", IsRequired = true)]
        public long FilledVolume { get; set; }

        [ProtoMember(6, Name = @"marginRate", IsRequired = true)]
        public double MarginRate { get; set; }

        /// <summary>
        /// Both timestamps are long values. Log passes them to TimestampProperty rather than
        /// Property.
        /// </summary>
        [ProtoMember(7, Name = @"createTimestamp", IsRequired = true)]
        public long CreateTimestamp { get; set; }

        [ProtoMember(8, Name = @"executionTimestamp", IsRequired = true)]
        public long ExecutionTimestamp { get; set; }

        [ProtoMember(9, Name = @"baseToUsdConversionRate", IsRequired = true)]
        public double BaseToUsdConversionRate { get; set; }

        /// <summary>
        /// An optional nested message with no nullable backing field and no ShouldSerialize method.
        /// A null reference is what marks it absent, and protobuf-net skips a null sub-message when
        /// writing.
        /// </summary>
        [ProtoMember(10, Name = @"closePositionDetail")]
        public ProtoJMClosePositionDetail ClosePositionDetail { get; set; }

        /// <summary>
        /// The same presence pattern as Comment. Null is absent, "" is present but empty, and the
        /// getter returns "" for both.
        /// </summary>
        private string __pbn__Channel;
        [ProtoMember(11, Name = @"channel")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Channel {
            get { return __pbn__Channel ?? ""; }
            set { __pbn__Channel = value; }
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        /// <summary>
        /// When absent, the getter returns FILLED rather than the enum's zero value. The
        /// DefaultValue attribute names the same value. An absent status and an explicit FILLED
        /// read the same, and only ShouldSerializeStatus tells them apart.
        /// </summary>
        private ProtoJMDealStatus? __pbn__Status;
        [ProtoMember(12, Name = @"status")]
        [global::System.ComponentModel.DefaultValue(ProtoJMDealStatus.FILLED)]
        public ProtoJMDealStatus Status {
            // The fallback to FILLED comes from the getter itself, so it applies to any instance
            // that was never assigned a status, whether created in code or read from a message
            // without tag 12.
            get { return __pbn__Status ?? ProtoJMDealStatus.FILLED; }
            set { __pbn__Status = value; }
        }
        public bool ShouldSerializeStatus() => __pbn__Status != null;
        public void ResetStatus() => __pbn__Status = null;

        /// <summary>
        /// Optional long. Absent reads as 0.
        /// </summary>
        private long? __pbn__LotSize;
        [ProtoMember(13, Name = @"lotSize")]
        public long LotSize {
            get { return __pbn__LotSize ?? default(long); }
            set { __pbn__LotSize = value; }
        }
        public bool ShouldSerializeLotSize() => __pbn__LotSize != null;
        public void ResetLotSize() => __pbn__LotSize = null;

        /// <summary>
        /// Optional, so a deal can carry no position id at all. Absent reads as 0.
        /// </summary>
        private long? __pbn__PositionId;
        [ProtoMember(14, Name = @"positionId")]
        public long PositionId {
            get { return __pbn__PositionId ?? default(long); }
            set { __pbn__PositionId = value; }
        }
        public bool ShouldSerializePositionId() => __pbn__PositionId != null;
        public void ResetPositionId() => __pbn__PositionId = null;

        /// <summary>
        /// ClosePositionDetail is passed without a presence flag, so the builder receives null when
        /// the detail is absent. Timestamps go through TimestampProperty, and optional scalars pass
        /// their ShouldSerialize result.
        /// </summary>
        public void Log(IProtoLogBuilder builder) {
            builder
                .Property(BaseToUsdConversionRate, nameof(BaseToUsdConversionRate))
                .Property(Channel, ShouldSerializeChannel(), nameof(Channel))
                .Property(ClosePositionDetail, nameof(ClosePositionDetail))
                .TimestampProperty(CreateTimestamp, nameof(CreateTimestamp))
                .Property(DealId, nameof(DealId))
                .Property(ExecutionPrice, nameof(ExecutionPrice))
                .TimestampProperty(ExecutionTimestamp, nameof(ExecutionTimestamp))
                .Property(FilledVolume, nameof(FilledVolume))
                .Property(LotSize, ShouldSerializeLotSize(), nameof(LotSize))
                .Property(MarginRate, nameof(MarginRate))
                .Property(PositionId, ShouldSerializePositionId(), nameof(PositionId))
                .Property(Status, ShouldSerializeStatus(), nameof(Status))
                .Property(Symbol, nameof(Symbol))
                .Property(TradeSide, nameof(TradeSide));
        }
    }

    /// <summary>
    /// Close detail nested inside a deal. Its required block is tags 2–9 plus tag 21, and its
    /// optional fields run from tag 10 to 24.
    /// </summary>
    [ProtoContract()]
    public class ProtoJMClosePositionDetail : IExtensible, ILoggableProtoObject {
        /// <summary>
        /// Keeps unknown fields so they survive a round trip.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }

        /// <summary>
        /// Declared first, but it uses tag 21, and no member uses tag 1. Declaration order has no
        /// effect on the wire, where the tag number is what identifies the field.
        /// </summary>
        [ProtoMember(21, Name = @"positionOpenTimestamp", IsRequired = true)]
        public long PositionOpenTimestamp { get; set; }

        [ProtoMember(2, Name = @"profit", IsRequired = true)]
        public long Profit { get; set; }

        /// <summary>
        /// Required here, optional in ProtoCHPositionCloseDetails.
        /// </summary>
        [ProtoMember(3, Name = @"netProfit", IsRequired = true)]
        public long NetProfit { get; set; }

        [ProtoMember(4, Name = @"profitInPips", IsRequired = true)]
        public double ProfitInPips { get; set; }

        [ProtoMember(5, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        /// <summary>
        /// Required here, so it is written even when 0. In ProtoCHPositionCloseDetails the same
        /// name is optional.
        /// </summary>
        [ProtoMember(6, Name = @"balanceVersion", IsRequired = true)]
        public long BalanceVersion { get; set; }

        [ProtoMember(7, Name = @"entryPrice", IsRequired = true)]
        public double EntryPrice { get; set; }

        [ProtoMember(8, Name = @"commission", IsRequired = true)]
        public long Commission { get; set; }

        [ProtoMember(9, Name = @"swap", IsRequired = true)]
        public long Swap { get; set; }

        /// <summary>
        /// The property name uses this spelling as it stands. The wire name matches it, so renaming
        /// the property does not change the tag.
        /// </summary>
        private long? __pbn__IntroducingBrokerComission;
        [ProtoMember(10, Name = @"introducingBrokerComission")]
        public long IntroducingBrokerComission {
            get { return __pbn__IntroducingBrokerComission ?? default(long); }
            set { __pbn__IntroducingBrokerComission = value; }
        }
        public bool ShouldSerializeIntroducingBrokerComission() => __pbn__IntroducingBrokerComission != null;
        public void ResetIntroducingBrokerComission() => __pbn__IntroducingBrokerComission = null;

        private long? __pbn__MirroringCommission;
        [ProtoMember(11, Name = @"mirroringCommission")]
        public long MirroringCommission {
            get { return __pbn__MirroringCommission ?? default(long); }
            set { __pbn__MirroringCommission = value; }
        }
        public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
        public void ResetMirroringCommission() => __pbn__MirroringCommission = null;

        /// <summary>
        /// Tag 15 follows tag 11, with no members declared for tags 12–14.
        /// </summary>
        private double? __pbn__Roi;
        [ProtoMember(15, Name = @"roi")]
        public double Roi {
            get { return __pbn__Roi ?? default(double); }
            set { __pbn__Roi = value; }
        }
        public bool ShouldSerializeRoi() => __pbn__Roi != null;
        public void ResetRoi() => __pbn__Roi = null;

        private long? __pbn__MinEquity;
        [ProtoMember(16, Name = @"minEquity")]
        public long MinEquity {
            get { return __pbn__MinEquity ?? default(long); }
            set { __pbn__MinEquity = value; }
        }
        public bool ShouldSerializeMinEquity() => __pbn__MinEquity != null;
        public void ResetMinEquity() => __pbn__MinEquity = null;

        private long? __pbn__MaxEquity;
        [ProtoMember(17, Name = @"maxEquity")]
        public long MaxEquity {
            get { return __pbn__MaxEquity ?? default(long); }
            set { __pbn__MaxEquity = value; }
        }
        public bool ShouldSerializeMaxEquity() => __pbn__MaxEquity != null;
        public void ResetMaxEquity() => __pbn__MaxEquity = null;

        /// <summary>
        /// Optional in this message, while ProtoCHPositionCloseDetails makes ClosedVolume required.
        /// Absent reads as 0.
        /// </summary>
        private long? __pbn__ClosedVolume;
        [ProtoMember(18, Name = @"closedVolume")]
        public long ClosedVolume {
            get { return __pbn__ClosedVolume ?? default(long); }
            set { __pbn__ClosedVolume = value; }
        }
        public bool ShouldSerializeClosedVolume() => __pbn__ClosedVolume != null;
        public void ResetClosedVolume() => __pbn__ClosedVolume = null;

        private double? __pbn__QuoteToDepositConversionRate;
        [ProtoMember(19, Name = @"quoteToDepositConversionRate")]
        public double QuoteToDepositConversionRate {
            get { return __pbn__QuoteToDepositConversionRate ?? default(double); }
            set { __pbn__QuoteToDepositConversionRate = value; }
        }
        public bool ShouldSerializeQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate != null;
        public void ResetQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate = null;

        /// <summary>
        /// Tag 20 here, whereas the close-details message puts MoneyDigits at tag 23. The same name
        /// does not mean the same tag across these classes.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(20, Name = @"moneyDigits")]
        public uint MoneyDigits {
            get { return __pbn__MoneyDigits ?? default(uint); }
            set { __pbn__MoneyDigits = value; }
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        private double? __pbn__StopLossPrice;
        [ProtoMember(22, Name = @"stopLossPrice")]
        public double StopLossPrice {
            get { return __pbn__StopLossPrice ?? default(double); }
            set { __pbn__StopLossPrice = value; }
        }
        public bool ShouldSerializeStopLossPrice() => __pbn__StopLossPrice != null;
        public void ResetStopLossPrice() => __pbn__StopLossPrice = null;

        private double? __pbn__TakeProfitPrice;
        [ProtoMember(23, Name = @"takeProfitPrice")]
        public double TakeProfitPrice {
            get { return __pbn__TakeProfitPrice ?? default(double); }
            set { __pbn__TakeProfitPrice = value; }
        }
        public bool ShouldSerializeTakeProfitPrice() => __pbn__TakeProfitPrice != null;
        public void ResetTakeProfitPrice() => __pbn__TakeProfitPrice = null;

        /// <summary>
        /// Shares tag 24 with the field of the same name in ProtoCHPositionCloseDetails.
        /// </summary>
        private long? __pbn__PnlConversionFee;
        [ProtoMember(24, Name = @"pnlConversionFee")]
        public long PnlConversionFee {
            get { return __pbn__PnlConversionFee ?? default(long); }
            set { __pbn__PnlConversionFee = value; }
        }
        public bool ShouldSerializePnlConversionFee() => __pbn__PnlConversionFee != null;
        public void ResetPnlConversionFee() => __pbn__PnlConversionFee = null;

        /// <summary>
        /// Balance and BalanceVersion go through SecureProperty rather than Property, while every
        /// other field uses Property or TimestampProperty. NetProfit and ProfitInPips are required
        /// here, so they are passed without presence flags.
        /// </summary>
        public void Log(IProtoLogBuilder builder) {
            builder
                .SecureProperty(Balance, nameof(Balance))
                .SecureProperty(BalanceVersion, nameof(BalanceVersion))
                .Property(ClosedVolume, ShouldSerializeClosedVolume(), nameof(ClosedVolume))
                .Property(Commission, nameof(Commission))
                .Property(EntryPrice, nameof(EntryPrice))
                .Property(IntroducingBrokerComission, ShouldSerializeIntroducingBrokerComission(), nameof(IntroducingBrokerComission))
                .Property(MaxEquity, ShouldSerializeMaxEquity(), nameof(MaxEquity))
                .Property(MinEquity, ShouldSerializeMinEquity(), nameof(MinEquity))
                .Property(MirroringCommission, ShouldSerializeMirroringCommission(), nameof(MirroringCommission))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(NetProfit, nameof(NetProfit))
                .Property(PnlConversionFee, ShouldSerializePnlConversionFee(), nameof(PnlConversionFee))
                .TimestampProperty(PositionOpenTimestamp, nameof(PositionOpenTimestamp))
                .Property(Profit, nameof(Profit))
                .Property(ProfitInPips, nameof(ProfitInPips))
                .Property(QuoteToDepositConversionRate, ShouldSerializeQuoteToDepositConversionRate(), nameof(QuoteToDepositConversionRate))
                .Property(Roi, ShouldSerializeRoi(), nameof(Roi))
                .Property(StopLossPrice, ShouldSerializeStopLossPrice(), nameof(StopLossPrice))
                .Property(Swap, nameof(Swap))
                .Property(TakeProfitPrice, ShouldSerializeTakeProfitPrice(), nameof(TakeProfitPrice));
        }
    }

    /// <summary>
    /// A single key/value pair. Both members are required strings with no initializer, so they are
    /// null until assigned.
    /// </summary>
    [ProtoContract()]
    public class ProtoCHCustomUserParams : IExtensible, ILoggableProtoObject {
        /// <summary>
        /// Storage for unknown fields, as in the other contracts.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }

        /// <summary>
        /// Required but with no default. Log passes Key and Value as they are, even when they are
        /// null.
        /// </summary>
        [ProtoMember(1, Name = @"key", IsRequired = true)]
        public string Key { get; set; }

        [ProtoMember(2, Name = @"value", IsRequired = true)]
        public string Value { get; set; }

        /// <summary>
        /// Logs both strings through Property without presence flags, since neither field has a
        /// ShouldSerialize method.
        /// </summary>
        public void Log(IProtoLogBuilder builder) {
            builder
                .Property(Key, nameof(Key))
                .Property(Value, nameof(Value));
        }
    }

    /// <summary>
    /// Referral record holding a user, two timestamps and a repeated list of nested trader
    /// accounts.
    /// </summary>
    [ProtoContract()]
    public class ProtoCHIbCtidReferral : IExtensible, ILoggableProtoObject {
        /// <summary>
        /// Unknown-field storage, as in the other contracts.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }

        /// <summary>
        /// Required id. It is written even when 0.
        /// </summary>
        [ProtoMember(1, Name = @"userId", IsRequired = true)]
        public long UserId { get; set; }

        /// <summary>
        /// Required string that starts as null. Log sends it through SecureProperty.
        /// </summary>
        [ProtoMember(2, Name = @"nickname", IsRequired = true)]
        public string Nickname { get; set; }

        /// <summary>
        /// Both UTC timestamps are required longs. Log sends them through TimestampProperty.
        /// </summary>
        [ProtoMember(3, Name = @"utcReferralTimestamp", IsRequired = true)]
        public long UtcReferralTimestamp { get; set; }

        [ProtoMember(4, Name = @"utcLastActivityTimestamp", IsRequired = true)]
        public long UtcLastActivityTimestamp { get; set; }

        /// <summary>
        /// A get-only list, created once per instance. protobuf-net adds the elements it decodes
        /// from each tag 5 entry to this same list. An empty list writes nothing, so an empty list
        /// and an absent one look the same on the wire.
        /// </summary>
        [ProtoMember(5, Name = @"traderAccount")]
        public List<ProtoCHIbCtidReferralTraderAccount> TraderAccount { get; } = new  List<ProtoCHIbCtidReferralTraderAccount>();

        /// <summary>
        /// TraderAccount goes through ListProperty, so the builder receives the whole collection,
        /// including an empty one. Nickname goes through SecureProperty, and the two timestamps
        /// through TimestampProperty.
        /// </summary>
        public void Log(IProtoLogBuilder builder) {
            builder
                .SecureProperty(Nickname, nameof(Nickname))
                .ListProperty(TraderAccount, nameof(TraderAccount))
                .Property(UserId, nameof(UserId))
                .TimestampProperty(UtcLastActivityTimestamp, nameof(UtcLastActivityTimestamp))
                .TimestampProperty(UtcReferralTimestamp, nameof(UtcReferralTimestamp));
        }
    }
}
#endregion
