/*
 * Carries one order as a protobuf-net message made of eight required members, written on every
 * serialization, and many optional members whose presence is held in nullable backing fields.
 * protobuf-net asks ShouldSerializeX before writing optional field X, and ResetX returns X to
 * unset. When a field is unset, the getters return 0, false, an empty string or GOOD_TILL_DATE
 * instead, so presence can be read only through ShouldSerializeX. Tags the class does not declare
 * are kept in the extension slot across a round trip. Log forwards every property, with presence
 * flags for the optional ones, to a log builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Each ProtoMember tag is the field's identity on the wire. Tags must stay unique within the
    /// class, and changing one makes previously written data land in the extension slot instead of
    /// the property.
    /// </summary>
    [ProtoContract]
    public class ProtoCHOrder : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Lazily created store for unknown tags; it stays null until GetExtensionObject is called
        /// with createIfMissing true.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The ref argument lets the helper assign a new extension into this field the first
            // time one is needed.
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// IsRequired makes protobuf-net write these eight members even when they hold zero or
        /// false, so a receiver always sees a value for each.
        /// </summary>
        [ProtoMember(1, Name="orderId", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long OrderId { get; set; }

        [ProtoMember(2, IsRequired=true, Name="orderType", DataFormat=DataFormat.TwosComplement)]
        public ProtoCHOrderType OrderType { get; set; } = ProtoCHOrderType.MARKET;

        [ProtoMember(3, IsRequired=true, Name="tradeSide", DataFormat=DataFormat.TwosComplement)]
        public ProtoCMTradeSide TradeSide { get; set; } = ProtoCMTradeSide.BUY;

        [ProtoMember(4, Name="symbol", IsRequired=true)]
        public ProtoCHSymbol Symbol { get; set; }

        [ProtoMember(5, Name="volume", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long Volume { get; set; }

        /// <summary>
        /// A required bool, so false is written out explicitly rather than omitted.
        /// </summary>
        [ProtoMember(6, Name="closingOrder", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public bool ClosingOrder { get; set; }

        [ProtoMember(7, Name="openTimestamp", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long OpenTimestamp { get; set; }

        [ProtoMember(8, Name="utcLastUpdateTimestamp", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long UtcLastUpdateTimestamp { get; set; }

        /// <summary>
        /// The nullable backing field is the only record of whether a limit price was set.
        /// LimitPrice reads 0 both when it is unset and when it is set to 0.
        /// </summary>
        private double? __pbn__LimitPrice;
        [ProtoMember(9, IsRequired=false, Name="limitPrice", DataFormat=DataFormat.TwosComplement)]
        public double LimitPrice
        {
            get { return __pbn__LimitPrice.GetValueOrDefault(); }
            set { __pbn__LimitPrice = value; }
        }

        /// <summary>
        /// Returns true only for a non-null backing field. An explicitly set 0 is therefore still
        /// serialized, while a reset or never-set price is left off the wire.
        /// </summary>
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        /// <summary>
        /// Clearing the backing field undoes any earlier assignment, and the getter returns 0 again
        /// afterwards.
        /// </summary>
        public void ResetLimitPrice() => __pbn__LimitPrice = null;

        private double? __pbn__StopPrice;
        [ProtoMember(10, IsRequired=false, Name="stopPrice", DataFormat=DataFormat.TwosComplement)]
        public double StopPrice
        {
            get { return __pbn__StopPrice.GetValueOrDefault(); }
            set { __pbn__StopPrice = value; }
        }

        public bool ShouldSerializeStopPrice() => __pbn__StopPrice != null;
        public void ResetStopPrice() => __pbn__StopPrice = null;

        private long? __pbn__ExecutedVolume;
        [ProtoMember(11, IsRequired=false, Name="executedVolume", DataFormat=DataFormat.TwosComplement)]
        public long ExecutedVolume
        {
            get { return __pbn__ExecutedVolume.GetValueOrDefault(); }
            set { __pbn__ExecutedVolume = value; }
        }

        public bool ShouldSerializeExecutedVolume() => __pbn__ExecutedVolume != null;
        public void ResetExecutedVolume() => __pbn__ExecutedVolume = null;

        private double? __pbn__ExecutionPrice;
        [ProtoMember(12, IsRequired=false, Name="executionPrice", DataFormat=DataFormat.TwosComplement)]
        public double ExecutionPrice
        {
            get { return __pbn__ExecutionPrice.GetValueOrDefault(); }
            set { __pbn__ExecutionPrice = value; }
        }

        public bool ShouldSerializeExecutionPrice() => __pbn__ExecutionPrice != null;
        public void ResetExecutionPrice() => __pbn__ExecutionPrice = null;

        /// <summary>
        /// The absolute stop-loss price at tag 13 is separate from RelativeStopLossInPips at tag
        /// 17. Nothing here derives one from the other, so both, either or neither can be set and
        /// written.
        /// </summary>
        private double? __pbn__StopLossPrice;
        [ProtoMember(13, IsRequired=false, Name="stopLossPrice", DataFormat=DataFormat.TwosComplement)]
        public double StopLossPrice
        {
            get { return __pbn__StopLossPrice.GetValueOrDefault(); }
            set { __pbn__StopLossPrice = value; }
        }

        public bool ShouldSerializeStopLossPrice() => __pbn__StopLossPrice != null;
        public void ResetStopLossPrice() => __pbn__StopLossPrice = null;

        private double? __pbn__TakeProfitPrice;
        [ProtoMember(14, IsRequired=false, Name="takeProfitPrice", DataFormat=DataFormat.TwosComplement)]
        public double TakeProfitPrice
        {
            get { return __pbn__TakeProfitPrice.GetValueOrDefault(); }
            set { __pbn__TakeProfitPrice = value; }
        }

        public bool ShouldSerializeTakeProfitPrice() => __pbn__TakeProfitPrice != null;
        public void ResetTakeProfitPrice() => __pbn__TakeProfitPrice = null;

        private double? __pbn__BaseSlippagePrice;
        [ProtoMember(15, IsRequired=false, Name="baseSlippagePrice", DataFormat=DataFormat.TwosComplement)]
        public double BaseSlippagePrice
        {
            get { return __pbn__BaseSlippagePrice.GetValueOrDefault(); }
            set { __pbn__BaseSlippagePrice = value; }
        }

        public bool ShouldSerializeBaseSlippagePrice() => __pbn__BaseSlippagePrice != null;
        public void ResetBaseSlippagePrice() => __pbn__BaseSlippagePrice = null;

        private long? __pbn__SlippageInPips;
        [ProtoMember(16, IsRequired=false, Name="slippageInPips", DataFormat=DataFormat.TwosComplement)]
        public long SlippageInPips
        {
            get { return __pbn__SlippageInPips.GetValueOrDefault(); }
            set { __pbn__SlippageInPips = value; }
        }

        public bool ShouldSerializeSlippageInPips() => __pbn__SlippageInPips != null;
        public void ResetSlippageInPips() => __pbn__SlippageInPips = null;

        /// <summary>
        /// The relative stop-loss and take-profit distances are held as int, unlike the long
        /// volumes and double prices. Values beyond the int range cannot be stored in them.
        /// </summary>
        private int? __pbn__RelativeStopLossInPips;
        [ProtoMember(17, IsRequired=false, Name="relativeStopLossInPips", DataFormat=DataFormat.TwosComplement)]
        public int RelativeStopLossInPips
        {
            get { return __pbn__RelativeStopLossInPips.GetValueOrDefault(); }
            set { __pbn__RelativeStopLossInPips = value; }
        }

        public bool ShouldSerializeRelativeStopLossInPips() => __pbn__RelativeStopLossInPips != null;
        public void ResetRelativeStopLossInPips() => __pbn__RelativeStopLossInPips = null;

        private int? __pbn__RelativeTakeProfitInPips;
        [ProtoMember(18, IsRequired=false, Name="relativeTakeProfitInPips", DataFormat=DataFormat.TwosComplement)]
        public int RelativeTakeProfitInPips
        {
            get { return __pbn__RelativeTakeProfitInPips.GetValueOrDefault(); }
            set { __pbn__RelativeTakeProfitInPips = value; }
        }

        public bool ShouldSerializeRelativeTakeProfitInPips() => __pbn__RelativeTakeProfitInPips != null;
        public void ResetRelativeTakeProfitInPips() => __pbn__RelativeTakeProfitInPips = null;

        /// <summary>
        /// Follows the same presence pattern as the other optional longs. Commission = 5 sets
        /// presence, and ResetCommission drops it so the getter falls back to 0.
        /// </summary>
        private long? __pbn__Commission;
        [ProtoMember(19, IsRequired=false, Name="commission", DataFormat=DataFormat.TwosComplement)]
        public long Commission
        {
            get { return __pbn__Commission.GetValueOrDefault(); }
            set { __pbn__Commission = value; }
        }

        public bool ShouldSerializeCommission() => __pbn__Commission != null;
        public void ResetCommission() => __pbn__Commission = null;

        /// <summary>
        /// An unset close time reads as 0. Log passes ShouldSerializeCloseTimestamp with it, so an
        /// unset close time is not confused with a stored 0.
        /// </summary>
        private long? __pbn__CloseTimestamp;
        [ProtoMember(20, IsRequired=false, Name="closeTimestamp", DataFormat=DataFormat.TwosComplement)]
        public long CloseTimestamp
        {
            get { return __pbn__CloseTimestamp.GetValueOrDefault(); }
            set { __pbn__CloseTimestamp = value; }
        }

        public bool ShouldSerializeCloseTimestamp() => __pbn__CloseTimestamp != null;
        public void ResetCloseTimestamp() => __pbn__CloseTimestamp = null;

        private long? __pbn__ExpirationTimestamp;
        [ProtoMember(21, IsRequired=false, Name="expirationTimestamp", DataFormat=DataFormat.TwosComplement)]
        public long ExpirationTimestamp
        {
            get { return __pbn__ExpirationTimestamp.GetValueOrDefault(); }
            set { __pbn__ExpirationTimestamp = value; }
        }

        public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;
        public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;

        private double? __pbn__DistanceInPips;
        [ProtoMember(22, IsRequired=false, Name="distanceInPips", DataFormat=DataFormat.TwosComplement)]
        public double DistanceInPips
        {
            get { return __pbn__DistanceInPips.GetValueOrDefault(); }
            set { __pbn__DistanceInPips = value; }
        }

        public bool ShouldSerializeDistanceInPips() => __pbn__DistanceInPips != null;
        public void ResetDistanceInPips() => __pbn__DistanceInPips = null;

        private double? __pbn__CurrentPrice;
        [ProtoMember(23, IsRequired=false, Name="currentPrice", DataFormat=DataFormat.TwosComplement)]
        public double CurrentPrice
        {
            get { return __pbn__CurrentPrice.GetValueOrDefault(); }
            set { __pbn__CurrentPrice = value; }
        }

        public bool ShouldSerializeCurrentPrice() => __pbn__CurrentPrice != null;
        public void ResetCurrentPrice() => __pbn__CurrentPrice = null;

        /// <summary>
        /// Strings treat a null backing field as unset. The getter turns that into an empty string
        /// to match the DefaultValue attribute, and assigning null returns the field to unset
        /// instead of storing null.
        /// </summary>
        private string __pbn__Channel;
        [ProtoMember(24, IsRequired=false, Name="channel", DataFormat=DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Channel
        {
            get { return __pbn__Channel ?? ""; }
            set { __pbn__Channel = value; }
        }
        
        /// <summary>
        /// Example: Channel = "" makes this true and writes an empty string. A never-set channel
        /// returns false and writes nothing, though both read back as "".
        /// </summary>
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        private string __pbn__Comment;
        [ProtoMember(25, IsRequired=false, Name="comment", DataFormat=DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Comment
        {
            get { return __pbn__Comment ?? ""; }
            set { __pbn__Comment = value; }
        }
        
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        private string __pbn__Label;
        [ProtoMember(26, IsRequired=false, Name="label", DataFormat=DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Label
        {
            get { return __pbn__Label ?? ""; }
            set { __pbn__Label = value; }
        }
        
        public bool ShouldSerializeLabel() => __pbn__Label != null;
        public void ResetLabel() => __pbn__Label = null;

        private long? __pbn__MirroringCommission;
        [ProtoMember(29, IsRequired=false, Name="mirroringCommission", DataFormat=DataFormat.TwosComplement)]
        public long MirroringCommission
        {
            get { return __pbn__MirroringCommission.GetValueOrDefault(); }
            set { __pbn__MirroringCommission = value; }
        }

        public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
        public void ResetMirroringCommission() => __pbn__MirroringCommission = null;

        /// <summary>
        /// A nullable bool keeps three states: unset, false and true. The getter maps unset to
        /// false, so ShouldSerializeStopOut is needed to tell unset from an explicit false.
        /// </summary>
        private bool? __pbn__StopOut;
        [ProtoMember(30, IsRequired=false, Name="stopOut", DataFormat=DataFormat.Default)]
        public bool StopOut
        {
            get { return __pbn__StopOut.GetValueOrDefault(); }
            set { __pbn__StopOut = value; }
        }

        public bool ShouldSerializeStopOut() => __pbn__StopOut != null;
        public void ResetStopOut() => __pbn__StopOut = null;

        /// <summary>
        /// Slippage appears both as SlippageInPips (long, tag 16) and as SlippageInPoints (int, tag
        /// 31). Each has its own presence flag, and the two are set and written independently.
        /// </summary>
        private int? __pbn__SlippageInPoints;
        [ProtoMember(31, IsRequired=false, Name="slippageInPoints", DataFormat=DataFormat.TwosComplement)]
        public int SlippageInPoints
        {
            get { return __pbn__SlippageInPoints.GetValueOrDefault(); }
            set { __pbn__SlippageInPoints = value; }
        }

        public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints != null;
        public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;

        private ProtoJMTimeInForce? __pbn__TimeInForce;
        [ProtoMember(32, IsRequired=false, Name="timeInForce", DataFormat=DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(ProtoJMTimeInForce.GOOD_TILL_DATE)]
        public ProtoJMTimeInForce TimeInForce
        {
            // An unset value reads as GOOD_TILL_DATE, the value the DefaultValue attribute names.
            // Assigning GOOD_TILL_DATE explicitly still turns ShouldSerializeTimeInForce true and
            // writes it.
            get { return __pbn__TimeInForce ?? ProtoJMTimeInForce.GOOD_TILL_DATE; }
            set { __pbn__TimeInForce = value; }
        }

        public bool ShouldSerializeTimeInForce() => __pbn__TimeInForce != null;
        public void ResetTimeInForce() => __pbn__TimeInForce = null;

        /// <summary>
        /// An optional timestamp; Log routes it through TimestampProperty together with its
        /// presence flag, just like the close and expiration timestamps.
        /// </summary>
        private long? __pbn__DesiredOpenTimestamp;
        [ProtoMember(33, IsRequired=false, Name="desiredOpenTimestamp", DataFormat=DataFormat.TwosComplement)]
        public long DesiredOpenTimestamp
        {
            get { return __pbn__DesiredOpenTimestamp.GetValueOrDefault(); }
            set { __pbn__DesiredOpenTimestamp = value; }
        }

        public bool ShouldSerializeDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp != null;
        public void ResetDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp = null;
        
        /// <summary>
        /// Calls run in alphabetical order of property name, not in tag order. Required members use
        /// the overloads without a presence flag, and every optional member passes its
        /// ShouldSerialize result, so the builder receives unset fields alongside set ones and can
        /// tell them apart. The five timestamp members go through TimestampProperty.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(this.BaseSlippagePrice, this.ShouldSerializeBaseSlippagePrice(), nameof(this.BaseSlippagePrice))
                .Property(this.Channel, this.ShouldSerializeChannel(), nameof(this.Channel))
                .TimestampProperty(this.CloseTimestamp, this.ShouldSerializeCloseTimestamp(), nameof(this.CloseTimestamp))
                .Property(this.ClosingOrder, nameof(this.ClosingOrder))
                .Property(this.Comment, this.ShouldSerializeComment(), nameof(this.Comment))
                .Property(this.Commission, this.ShouldSerializeCommission(), nameof(this.Commission))
                .Property(this.CurrentPrice, this.ShouldSerializeCurrentPrice(), nameof(this.CurrentPrice))
                .TimestampProperty(this.DesiredOpenTimestamp, this.ShouldSerializeDesiredOpenTimestamp(), nameof(this.DesiredOpenTimestamp))
                .Property(this.DistanceInPips, this.ShouldSerializeDistanceInPips(), nameof(this.DistanceInPips))
                .Property(this.ExecutedVolume, this.ShouldSerializeExecutedVolume(), nameof(this.ExecutedVolume))
                .Property(this.ExecutionPrice, this.ShouldSerializeExecutionPrice(), nameof(this.ExecutionPrice))
                .TimestampProperty(this.ExpirationTimestamp, this.ShouldSerializeExpirationTimestamp(), nameof(this.ExpirationTimestamp))
                .Property(this.Label, this.ShouldSerializeLabel(), nameof(this.Label))
                .Property(this.LimitPrice, this.ShouldSerializeLimitPrice(), nameof(this.LimitPrice))
                .Property(this.MirroringCommission, this.ShouldSerializeMirroringCommission(), nameof(this.MirroringCommission))
                .TimestampProperty(this.OpenTimestamp, nameof(this.OpenTimestamp))
                .Property(this.OrderId, nameof(this.OrderId))
                .Property(this.OrderType, nameof(this.OrderType))
                .Property(this.RelativeStopLossInPips, this.ShouldSerializeRelativeStopLossInPips(), nameof(this.RelativeStopLossInPips))
                .Property(this.RelativeTakeProfitInPips, this.ShouldSerializeRelativeTakeProfitInPips(), nameof(this.RelativeTakeProfitInPips))
                .Property(this.SlippageInPips, this.ShouldSerializeSlippageInPips(), nameof(this.SlippageInPips))
                .Property(this.SlippageInPoints, this.ShouldSerializeSlippageInPoints(), nameof(this.SlippageInPoints))
                .Property(this.StopLossPrice, this.ShouldSerializeStopLossPrice(), nameof(this.StopLossPrice))
                .Property(this.StopOut, this.ShouldSerializeStopOut(), nameof(this.StopOut))
                .Property(this.StopPrice, this.ShouldSerializeStopPrice(), nameof(this.StopPrice))
                .Property(this.Symbol, nameof(this.Symbol))
                .Property(this.TakeProfitPrice, this.ShouldSerializeTakeProfitPrice(), nameof(this.TakeProfitPrice))
                .Property(this.TimeInForce, this.ShouldSerializeTimeInForce(), nameof(this.TimeInForce))
                .Property(this.TradeSide, nameof(this.TradeSide))
                .TimestampProperty(this.UtcLastUpdateTimestamp, nameof(this.UtcLastUpdateTimestamp))
                .Property(this.Volume, nameof(this.Volume));
        }
    }
}
