/*
 * Defines the protobuf-net wire contract for a trading position: identity, status, side, a nested
 * ProtoCHSymbol, volume, entry price and two timestamps are always written, and fees, prices,
 * profit figures, text tags, margin and money digits are optional. Each optional value lives in a
 * nullable or reference backing field that drives a ShouldSerialize/Reset pair, which protobuf-net
 * uses to decide whether to write the field. Log reports every field to an IProtoLogBuilder,
 * passing presence flags for the optional ones, and marks the three timestamps for separate
 * handling.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHPosition : global::ProtoBuf.IExtensible , global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IProtoMoneyDigits
    {
        /// <summary>
        /// Stores fields present on the wire but unknown to this contract so they survive a read
        /// and re-write cycle; protobuf-net allocates it on demand through GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"positionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long PositionId { get; set; }

        /// <summary>
        /// PositionStatus and TradeSide are required and start at POSITION_STATUS_OPEN and BUY, so
        /// a position that has just been constructed is written as an open buy unless these are
        /// assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"positionStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ProtoCHPositionStatus PositionStatus { get; set; } = ProtoCHPositionStatus.POSITION_STATUS_OPEN;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tradeSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ProtoCMTradeSide TradeSide { get; set; } = ProtoCMTradeSide.BUY;

        /// <summary>
        /// Symbol is a required nested message written as a length-prefixed submessage. It has no
        /// initializer, so it stays null until a caller or the deserializer sets it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"symbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoCHSymbol Symbol { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Volume { get; set; }

        /// <summary>
        /// For a double, DataFormat.Default means a fixed 64-bit field, so EntryPrice always takes
        /// 8 bytes whatever its value. The optional price and rate fields below use the same
        /// encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"entryPrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public double EntryPrice { get; set; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"openTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long OpenTimestamp { get; set; }

        /// <summary>
        /// For a long, DataFormat.Default gives the same varint encoding as TwosComplement, so this
        /// field and Commission, MirroringCommission and IntroducingBrokerCommission are encoded
        /// like the other long fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"utcLastUpdateTimestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public long UtcLastUpdateTimestamp { get; set; }

        /// <summary>
        /// Unset reads as 0 and is not written. Assigning any value, 0 included, sets presence, and
        /// ResetCommission clears it. Callers that must tell "no commission sent" from "commission
        /// of 0" have to check ShouldSerializeCommission instead of the value.
        /// </summary>
        private long? __pbn__Commission;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"commission", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public long Commission
        { 
            get { return __pbn__Commission ?? default(long); }
            set { __pbn__Commission = value; }
        }
        public bool ShouldSerializeCommission() => __pbn__Commission != null;
        public void ResetCommission() => __pbn__Commission = null;

        private long? __pbn__Swap;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"swap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Swap
        { 
            get { return __pbn__Swap ?? default(long); }
            set { __pbn__Swap = value; }
        }
        public bool ShouldSerializeSwap() => __pbn__Swap != null;
        public void ResetSwap() => __pbn__Swap = null;

        private long? __pbn__CloseTimestamp;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"closeTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long CloseTimestamp
        { 
            get { return __pbn__CloseTimestamp ?? default(long); }
            set { __pbn__CloseTimestamp = value; }
        }
        public bool ShouldSerializeCloseTimestamp() => __pbn__CloseTimestamp != null;
        public void ResetCloseTimestamp() => __pbn__CloseTimestamp = null;

        /// <summary>
        /// An unset stop loss reads as 0.0, the same as an explicit 0.0.
        /// ShouldSerializeStopLossPrice is the only way to tell them apart, and only a set value is
        /// written as a fixed 8-byte field.
        /// </summary>
        private double? __pbn__StopLossPrice;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"stopLossPrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public double StopLossPrice
        { 
            get { return __pbn__StopLossPrice ?? default(double); }
            set { __pbn__StopLossPrice = value; }
        }
        public bool ShouldSerializeStopLossPrice() => __pbn__StopLossPrice != null;
        public void ResetStopLossPrice() => __pbn__StopLossPrice = null;

        private double? __pbn__TakeProfitPrice;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"takeProfitPrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public double TakeProfitPrice
        { 
            get { return __pbn__TakeProfitPrice ?? default(double); }
            set { __pbn__TakeProfitPrice = value; }
        }
        public bool ShouldSerializeTakeProfitPrice() => __pbn__TakeProfitPrice != null;
        public void ResetTakeProfitPrice() => __pbn__TakeProfitPrice = null;

        private double? __pbn__MarginRate;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"marginRate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public double MarginRate
        { 
            get { return __pbn__MarginRate ?? default(double); }
            set { __pbn__MarginRate = value; }
        }
        public bool ShouldSerializeMarginRate() => __pbn__MarginRate != null;
        public void ResetMarginRate() => __pbn__MarginRate = null;

        private long? __pbn__Profit;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"profit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Profit
        { 
            get { return __pbn__Profit ?? default(long); }
            set { __pbn__Profit = value; }
        }
        public bool ShouldSerializeProfit() => __pbn__Profit != null;
        public void ResetProfit() => __pbn__Profit = null;

        private double? __pbn__ProfitInPips;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"profitInPips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public double ProfitInPips
        { 
            get { return __pbn__ProfitInPips ?? default(double); }
            set { __pbn__ProfitInPips = value; }
        }
        public bool ShouldSerializeProfitInPips() => __pbn__ProfitInPips != null;
        public void ResetProfitInPips() => __pbn__ProfitInPips = null;

        private double? __pbn__CurrentPrice;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"currentPrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public double CurrentPrice
        { 
            get { return __pbn__CurrentPrice ?? default(double); }
            set { __pbn__CurrentPrice = value; }
        }
        public bool ShouldSerializeCurrentPrice() => __pbn__CurrentPrice != null;
        public void ResetCurrentPrice() => __pbn__CurrentPrice = null;

        /// <summary>
        /// The Comment, Channel and Label strings read as "" when unset, yet only null means
        /// absent. Setting "" marks the field as present and it is written as an empty string,
        /// while null or the Reset method removes it.
        /// </summary>
        private string __pbn__Comment;
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Comment
        {
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        private string __pbn__Channel;
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Channel
        {
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        private string __pbn__Label;
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"label", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Label
        {
            get => __pbn__Label ?? "";
            set => __pbn__Label = value;
        }
        public bool ShouldSerializeLabel() => __pbn__Label != null;
        public void ResetLabel() => __pbn__Label = null;

        private long? __pbn__MirroringCommission;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"mirroringCommission", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public long MirroringCommission
        { 
            get { return __pbn__MirroringCommission ?? default(long); }
            set { __pbn__MirroringCommission = value; }
        }
        public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
        public void ResetMirroringCommission() => __pbn__MirroringCommission = null;

        /// <summary>
        /// UsedMargin is unsigned, so its varint is never sign-extended, and an unset value reads
        /// as 0 like the signed fields.
        /// </summary>
        private ulong? __pbn__UsedMargin;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"usedMargin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong UsedMargin
        { 
            get { return __pbn__UsedMargin ?? default(ulong); }
            set { __pbn__UsedMargin = value; }
        }
        public bool ShouldSerializeUsedMargin() => __pbn__UsedMargin != null;
        public void ResetUsedMargin() => __pbn__UsedMargin = null;

        private long? __pbn__IntroducingBrokerCommission;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"introducingBrokerCommission", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public long IntroducingBrokerCommission
        { 
            get { return __pbn__IntroducingBrokerCommission ?? default(long); }
            set { __pbn__IntroducingBrokerCommission = value; }
        }
        public bool ShouldSerializeIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission != null;
        public void ResetIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission = null;

        /// <summary>
        /// This value satisfies IProtoMoneyDigits as well as being field 25, and it reads as 0 both
        /// when sent as 0 and when never set.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"moneyDigits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MoneyDigits
        {
            get { return __pbn__MoneyDigits ?? default(uint); }
            set { __pbn__MoneyDigits = value; }
        }

        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        private long? __pbn__PnlConversionFee;
        /// <summary>
        /// ZigZag maps signed values to small unsigned ones before varint encoding, so small
        /// negative fees stay short. For example, -3 becomes 5 and takes one byte, where
        /// TwosComplement would use 10 bytes. Changing the format would break compatibility with
        /// peers that use this encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"pnlConversionFee", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long PnlConversionFee
        { 
            get { return __pbn__PnlConversionFee ?? default(long); }
            set { __pbn__PnlConversionFee = value; }
        }
        public bool ShouldSerializePnlConversionFee() => __pbn__PnlConversionFee != null;
        public void ResetPnlConversionFee() => __pbn__PnlConversionFee = null;

        /// <summary>
        /// Builds one fluent chain in which each call returns the builder for the next. Required
        /// fields are passed with no flag and optional ones with their ShouldSerialize result, so
        /// an unset Profit is reported with false next to its 0 value.
        /// </summary>
        public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            // CloseTimestamp goes through the TimestampProperty overload that takes a presence
            // flag, while OpenTimestamp and UtcLastUpdateTimestamp use the overload without one
            // because they are required. Symbol is passed as the nested object, not as its fields.
            builder.Property(Channel, ShouldSerializeChannel(), "Channel")
                .TimestampProperty(CloseTimestamp, ShouldSerializeCloseTimestamp(), "CloseTimestamp")
                .Property(Comment, ShouldSerializeComment(), "Comment")
                .Property(Commission, ShouldSerializeCommission(), "Commission")
                .Property(CurrentPrice, ShouldSerializeCurrentPrice(), "CurrentPrice")
                .Property(EntryPrice, "EntryPrice")
                .Property(IntroducingBrokerCommission, ShouldSerializeIntroducingBrokerCommission(), "IntroducingBrokerCommission")
                .Property(Label, ShouldSerializeLabel(), "Label")
                .Property(MarginRate, ShouldSerializeMarginRate(), "MarginRate")
                .Property(MirroringCommission, ShouldSerializeMirroringCommission(), "MirroringCommission")
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits")
                .TimestampProperty(OpenTimestamp, "OpenTimestamp")
                .Property(PnlConversionFee, ShouldSerializePnlConversionFee(), "PnlConversionFee")
                .Property(PositionId, "PositionId")
                .Property(PositionStatus, "PositionStatus")
                .Property(Profit, ShouldSerializeProfit(), "Profit")
                .Property(ProfitInPips, ShouldSerializeProfitInPips(), "ProfitInPips")
                .Property(StopLossPrice, ShouldSerializeStopLossPrice(), "StopLossPrice")
                .Property(Swap, ShouldSerializeSwap(), "Swap")
                .Property(Symbol, "Symbol")
                .Property(TakeProfitPrice, ShouldSerializeTakeProfitPrice(), "TakeProfitPrice")
                .Property(TradeSide, "TradeSide")
                .Property(UsedMargin, ShouldSerializeUsedMargin(), "UsedMargin")
                .TimestampProperty(UtcLastUpdateTimestamp, "UtcLastUpdateTimestamp")
                .Property(Volume, "Volume")
            ;
        }

    }
}
