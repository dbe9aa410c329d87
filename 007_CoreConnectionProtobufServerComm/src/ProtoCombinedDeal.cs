/*
 * Describes a single deal as a protobuf-net message with sixteen numbered fields, and a Log method
 * feeds every one of them into an IProtoLogBuilder chain. Required members are plain
 * auto-properties that are written on every serialization. Optional scalars keep a nullable
 * backing field, so a value that was never set can be told apart from an explicit zero or empty
 * one. protobuf-net checks the matching ShouldSerialize method to decide whether to write each
 * optional field, and fields the contract does not declare are held in the extension object.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCombinedDeal : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Store for wire fields that this contract does not declare; it stays null until
        /// protobuf-net requests it with createIfMissing set.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Explicit implementation, so the extension object is reachable only through IExtensible
        /// and not through the public members of the class.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required: written even when it is 0, because IsRequired stops protobuf-net from skipping
        /// default values; the same holds for fields 2, 3, 5 to 9, 11 and 12.
        /// </summary>
        [ProtoMember(1, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }
        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }
        [ProtoMember(3, Name = @"traderId", IsRequired = true)]
        public long TraderId { get; set; }
        [ProtoMember(4, Name = @"feedId")]
        public long FeedId
        {
            // Reads 0 both when the field was never set and after ResetFeedId; call
            // ShouldSerializeFeedId to tell either case apart from an explicit 0.
            get => __pbn__FeedId.GetValueOrDefault();
            set => __pbn__FeedId = value;
        }
        /// <summary>
        /// protobuf-net calls this by naming convention to decide whether field 4 goes on the wire;
        /// any assignment, including 0, makes it true until ResetFeedId clears it.
        /// </summary>
        public bool ShouldSerializeFeedId() => __pbn__FeedId != null;
        public void ResetFeedId() => __pbn__FeedId = null;
        private long? __pbn__FeedId;

        /// <summary>
        /// Starts as MARKET, so a new deal serializes MARKET for this required field unless it is
        /// changed; the next three enum fields follow the same pattern with their own starting
        /// values.
        /// </summary>
        [ProtoMember(5, Name = @"orderType", IsRequired = true)]
        public ProtoOrderType OrderType { get; set; } = ProtoOrderType.MARKET;

        [ProtoMember(6, Name = @"dealType", IsRequired = true)]
        public ProtoDealType DealType { get; set; } = ProtoDealType.MARKET_DEAL;

        [ProtoMember(7, Name = @"bookType", IsRequired = true)]
        public ProtoBookType BookType { get; set; } = ProtoBookType.BOOK_A;

        [ProtoMember(8, Name = @"tradeSide", IsRequired = true)]
        public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.BUY;

        [ProtoMember(9, Name = @"filledVolume", IsRequired = true)]
        public long FilledVolume { get; set; }
        /// <summary>
        /// Optional in the same way as FeedId: unset and 0 both read as 0, and only
        /// ShouldSerializeStake shows which of the two applies.
        /// </summary>
        [ProtoMember(10, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake.GetValueOrDefault();
            set => __pbn__Stake = value;
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        [ProtoMember(11, Name = @"executionPrice", IsRequired = true)]
        public long ExecutionPrice { get; set; }
        [ProtoMember(12, Name = @"expectedPrice", IsRequired = true)]
        public long ExpectedPrice { get; set; }
        /// <summary>
        /// An unset channel reads as an empty string rather than null, and DefaultValue("") names
        /// the same fallback. Assigning null clears presence just like ResetChannel, while
        /// assigning "" marks the field present and sends an empty string.
        /// </summary>
        [ProtoMember(13, Name = @"channel")]
        [DefaultValue("")]
        public string Channel
        {
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;
        private string __pbn__Channel;

        /// <summary>
        /// Same optional pattern; Log hands this value to TimestampProperty together with its
        /// presence flag instead of to Property.
        /// </summary>
        [ProtoMember(14, Name = @"createTimestamp")]
        public long CreateTimestamp
        {
            get => __pbn__CreateTimestamp.GetValueOrDefault();
            set => __pbn__CreateTimestamp = value;
        }
        public bool ShouldSerializeCreateTimestamp() => __pbn__CreateTimestamp != null;
        public void ResetCreateTimestamp() => __pbn__CreateTimestamp = null;
        private long? __pbn__CreateTimestamp;

        /// <summary>
        /// Unset reads as 0.0; because the nullable backing field records presence, an explicitly
        /// assigned rate of 0.0 is still written as field 15.
        /// </summary>
        [ProtoMember(15, Name = @"baseToUsdConversionRate")]
        public double BaseToUsdConversionRate
        {
            get => __pbn__BaseToUsdConversionRate.GetValueOrDefault();
            set => __pbn__BaseToUsdConversionRate = value;
        }
        public bool ShouldSerializeBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate != null;
        public void ResetBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate = null;
        private double? __pbn__BaseToUsdConversionRate;

        /// <summary>
        /// Get-only and created empty, so it is never null; deserialization adds items to this
        /// instance, and an empty list writes no field 16 entries.
        /// </summary>
        [ProtoMember(16, Name = @"additionalChannel")]
        public List<ProtoAdditionalChannel> AdditionalChannel { get; } = new List<ProtoAdditionalChannel>();

        /// <summary>
        /// Passes properties in alphabetical order of name, not field number. Optional members also
        /// pass their ShouldSerialize result, so the builder receives presence alongside the
        /// fallback value; required members pass only value and name.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(
                    AdditionalChannel,
                    nameof(AdditionalChannel),
                    ListPropertyOptions.None)
                .Property(
                    BaseToUsdConversionRate,
                    ShouldSerializeBaseToUsdConversionRate(),
                    nameof(BaseToUsdConversionRate))
                .Property(
                    BookType,
                    nameof(BookType))
                .Property(
                    Channel,
                    ShouldSerializeChannel(),
                    nameof(Channel))
                .TimestampProperty(
                    CreateTimestamp,
                    ShouldSerializeCreateTimestamp(),
                    nameof(CreateTimestamp))
                .Property(
                    DealId,
                    nameof(DealId))
                .Property(
                    DealType,
                    nameof(DealType))
                .Property(
                    ExecutionPrice,
                    nameof(ExecutionPrice))
                .Property(
                    ExpectedPrice,
                    nameof(ExpectedPrice))
                .Property(
                    FeedId,
                    ShouldSerializeFeedId(),
                    nameof(FeedId))
                .Property(
                    FilledVolume,
                    nameof(FilledVolume))
                .Property(
                    OrderType,
                    nameof(OrderType))
                .Property(
                    Stake,
                    ShouldSerializeStake(),
                    nameof(Stake))
                .Property(
                    SymbolId,
                    nameof(SymbolId))
                .Property(
                    TraderId,
                    nameof(TraderId))
                .Property(
                    TradeSide,
                    nameof(TradeSide));
        }
    }
}
