/*
 * Holds one financial symbol's settings as a protobuf-net message so it can be written to and read
 * from the wire, keeping most optional scalars in nullable backing fields that record whether a
 * value was ever assigned. Each such property combines four parts: a getter that substitutes a
 * fallback when unset, a setter that marks the field present, a ShouldSerialize method that
 * protobuf-net consults before writing the tag, and a Reset method that returns the field to
 * unset. Required members and the message-typed and list members are plain auto-properties with no
 * presence tracking. Fields read from the wire whose tags are not declared here are kept in an
 * extension object, so they survive being read and written again. Log hands every property, with
 * its name and, for tracked fields, its presence flag, to a log builder.
 */
using System;
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  /// <summary>
  ///   A symbol (financial instrument) that is configurable from a manager.
  /// </summary>
  [ProtoContract]
  public class ProtoManagerSymbol : IExtensible, ILoggableProtoObject, IProtoSymbol
  {
    /// <summary>
    /// Stores wire fields whose tags this class does not declare. It stays null until protobuf-net
    /// asks for it with createIfMissing true, so a message with no unknown fields carries no extra
    /// object.
    /// </summary>
    private IExtension? __pbn__extensionData;

    /// <summary>
    /// Implemented explicitly, so it stays off the class's public surface. Passing the field by ref
    /// lets Extensible allocate the extension on first need and store it back here. With
    /// createIfMissing false the call can return null when nothing unknown was read. Dropping this
    /// member or its field would lose unknown fields when an instance is written again.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    ///   The unique identifier of the symbol (financial instrument).
    /// </summary>
    [ProtoMember(1, Name = @"symbolId", IsRequired = true)]
    public long SymbolId { get; set; }

    /// <summary>
    ///   The symbol's name.
    /// </summary>
    [ProtoMember(2, Name = @"name", IsRequired = true)]
    public string? Name { get; set; } = null!;

    /// <summary>
    ///   The number of decimal places that are displayed when the symbol is priced.
    /// </summary>
    [ProtoMember(4, Name = @"digits", IsRequired = true)]
    public int Digits { get; set; }

    /// <summary>
    ///   The position of the pip.
    /// </summary>
    [ProtoMember(5, Name = @"pipPosition", IsRequired = true)]
    public int PipPosition { get; set; }

    /// <summary>
    ///   Whether LP Connector sends price ticks for this symbol.
    /// </summary>
    [ProtoMember(7, Name = @"lpEnabled")]
    public bool LpEnabled
    {
      // An unset field reads as false through GetValueOrDefault, so this getter alone cannot tell
      // unset from an explicit false. ShouldSerializeLpEnabled is the presence test.
      get => this.__pbn__LpEnabled.GetValueOrDefault();
      // Any assignment makes the field present, even an assignment of false. After LpEnabled =
      // false, the value false is written for tag 7 rather than omitted.
      set => this.__pbn__LpEnabled = value;
    }

    /// <summary>
    /// protobuf-net finds ShouldSerialize methods by the member's name and calls this one before
    /// writing tag 7. A false result leaves the field off the wire entirely, so a reader of the
    /// message sees it absent rather than false.
    /// </summary>
    public bool ShouldSerializeLpEnabled() => this.__pbn__LpEnabled != null;
    /// <summary>
    /// Sets the backing field back to null, so the next write omits tag 7 and
    /// ShouldSerializeLpEnabled returns false. Assigning false does not do this, because false
    /// still counts as present.
    /// </summary>
    public void ResetLpEnabled() => this.__pbn__LpEnabled = null;
    /// <summary>
    /// A null value means never assigned. The single nullable holds both the value and its
    /// presence, and the same getter, setter, ShouldSerialize and Reset arrangement repeats for
    /// every optional scalar below.
    /// </summary>
    private bool? __pbn__LpEnabled;

    /// <summary>
    /// Optional tag 8, tracked the same way as LpEnabled. Unset reads as false and is not written,
    /// while an explicit false is written.
    /// </summary>
    [ProtoMember(8, Name = @"enabled")]
    public bool Enabled
    {
      get => this.__pbn__Enabled.GetValueOrDefault();
      set => this.__pbn__Enabled = value;
    }

    /// <summary>
    /// Called by protobuf-net before it writes tag 8, and also by Log, which passes the result as
    /// the presence flag for Enabled.
    /// </summary>
    public bool ShouldSerializeEnabled() => this.__pbn__Enabled != null;
    public void ResetEnabled() => this.__pbn__Enabled = null;
    private bool? __pbn__Enabled;

    /// <summary>
    ///   The bid markup.
    /// </summary>
    [ProtoMember(12, Name = @"bidMarkUp")]
    public int BidMarkUp
    {
      // Example: on a fresh instance BidMarkUp reads 0 and ShouldSerializeBidMarkUp is false.
      // After BidMarkUp = 0 it still reads 0, but the method returns true and 0 is written for tag
      // 12. After ResetBidMarkUp the method returns false again.
      get => this.__pbn__BidMarkUp.GetValueOrDefault();
      set => this.__pbn__BidMarkUp = value;
    }

    public bool ShouldSerializeBidMarkUp() => this.__pbn__BidMarkUp != null;
    public void ResetBidMarkUp() => this.__pbn__BidMarkUp = null;
    private int? __pbn__BidMarkUp;

    /// <summary>
    ///   The ask markup.
    /// </summary>
    [ProtoMember(13, Name = @"askMarkUp")]
    public int AskMarkUp
    {
      // Uses its own backing field, separate from BidMarkUp, so either markup can be present while
      // the other is unset.
      get => this.__pbn__AskMarkUp.GetValueOrDefault();
      set => this.__pbn__AskMarkUp = value;
    }

    public bool ShouldSerializeAskMarkUp() => this.__pbn__AskMarkUp != null;
    public void ResetAskMarkUp() => this.__pbn__AskMarkUp = null;
    private int? __pbn__AskMarkUp;

    /// <summary>
    ///   A description of the symbol.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [ProtoMember(15, Name = @"description")]
    public string Description
    {
      // The null-coalescing fallback means this getter never returns null; an unset value reads as
      // the empty string, which agrees with the DefaultValue attribute. An unset Description and
      // one assigned the empty string both read the same, but ShouldSerializeDescription returns
      // true only for the assigned one.
      get => this.__pbn__Description ?? "";
      // Assigning null through this setter stores null, which has the same effect as
      // ResetDescription even though the property type is declared non-nullable.
      set => this.__pbn__Description = value;
    }

    public bool ShouldSerializeDescription() => this.__pbn__Description != null;
    public void ResetDescription() => this.__pbn__Description = null;
    private string? __pbn__Description;

    /// <summary>
    ///   Timestamp of the symbol's last update.
    /// </summary>
    [ProtoMember(16, Name = @"utcLastUpdateTimestamp")]
    public long UtcLastUpdateTimestamp
    {
      // Unset reads as 0, which looks the same as an explicit 0 unless
      // ShouldSerializeUtcLastUpdateTimestamp is checked. Log passes this value to
      // TimestampProperty instead of Property.
      get => this.__pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
      set => this.__pbn__UtcLastUpdateTimestamp = value;
    }

    public bool ShouldSerializeUtcLastUpdateTimestamp() => this.__pbn__UtcLastUpdateTimestamp != null;
    public void ResetUtcLastUpdateTimestamp() => this.__pbn__UtcLastUpdateTimestamp = null;
    private long? __pbn__UtcLastUpdateTimestamp;

    /// <summary>
    ///   A sorting number applied to the symbol.
    /// </summary>
    [ProtoMember(23, Name = @"sortingNumber")]
    public double SortingNumber
    {
      // The backing field is a double, so unset reads as 0.0. Once assigned, 0.0 is still written
      // for tag 23.
      get => this.__pbn__SortingNumber.GetValueOrDefault();
      set => this.__pbn__SortingNumber = value;
    }

    public bool ShouldSerializeSortingNumber() => this.__pbn__SortingNumber != null;
    public void ResetSortingNumber() => this.__pbn__SortingNumber = null;
    private double? __pbn__SortingNumber;

    /// <summary>
    ///   The symbol's measurement units. For example, oz, bb, W, etc.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [ProtoMember(24, Name = @"measurementUnits")]
    public string MeasurementUnits
    {
      // Uses the same empty-string fallback as Description. The setter stores whatever text it is
      // given; nothing in this class checks the unit text.
      get => this.__pbn__MeasurementUnits ?? "";
      set => this.__pbn__MeasurementUnits = value;
    }

    public bool ShouldSerializeMeasurementUnits() => this.__pbn__MeasurementUnits != null;
    public void ResetMeasurementUnits() => this.__pbn__MeasurementUnits = null;
    private string? __pbn__MeasurementUnits;

    /// <summary>
    /// Optional tag 27, with no summary. Unset reads as 0, and only an assigned value, including 0,
    /// is written.
    /// </summary>
    [ProtoMember(27, Name = @"quoteExpirationTimeout")]
    public int QuoteExpirationTimeout
    {
      get => this.__pbn__QuoteExpirationTimeout.GetValueOrDefault();
      set => this.__pbn__QuoteExpirationTimeout = value;
    }

    public bool ShouldSerializeQuoteExpirationTimeout() => this.__pbn__QuoteExpirationTimeout != null;
    public void ResetQuoteExpirationTimeout() => this.__pbn__QuoteExpirationTimeout = null;
    private int? __pbn__QuoteExpirationTimeout;

    /// <summary>
    ///   Constraints imposed on the minimum amount by which a symbol's bid price may
    ///   differ from its ask price.
    /// </summary>
    [ProtoMember(30, Name = @"minimumSpreadConstraint")]
    public ProtoMinimumSpreadConstraint? MinimumSpreadConstraint { get; set; }

    /// <summary>
    ///   Specifies the classification of selected symbol.
    /// </summary>
    [System.ComponentModel.DefaultValue(ProtoSymbolBookType.SYMBOL_BOOK_TYPE_BOOK_B)]
    [ProtoMember(31, Name = @"bookType")]
    [System.Obsolete]
    public ProtoSymbolBookType BookType
    {
      // Unlike the GetValueOrDefault getters, this one falls back to SYMBOL_BOOK_TYPE_BOOK_B. A
      // fresh instance therefore reads BOOK_B, while ShouldSerializeBookType stays false and
      // nothing is written for tag 31.
      get => this.__pbn__BookType ?? ProtoSymbolBookType.SYMBOL_BOOK_TYPE_BOOK_B;
      set => this.__pbn__BookType = value;
    }

    /// <summary>
    /// The Obsolete marking does not stop this member from working: once assigned, the value is
    /// still written for tag 31 and still reported by Log with this flag.
    /// </summary>
    public bool ShouldSerializeBookType() => this.__pbn__BookType != null;
    public void ResetBookType() => this.__pbn__BookType = null;
    private ProtoSymbolBookType? __pbn__BookType;

    /// <summary>
    ///   The symbol's lot size.
    /// </summary>
    [ProtoMember(32, Name = @"lotSize")]
    public long LotSize
    {
      // The backing field is a long; unset reads as 0, and an explicit 0 is written once assigned.
      get => this.__pbn__LotSize.GetValueOrDefault();
      set => this.__pbn__LotSize = value;
    }

    public bool ShouldSerializeLotSize() => this.__pbn__LotSize != null;
    public void ResetLotSize() => this.__pbn__LotSize = null;
    private long? __pbn__LotSize;

    /// <summary>
    ///   Whether short selling is enabled for the symbol.
    /// </summary>
    [ProtoMember(33, Name = @"enableShortSelling")]
    public bool EnableShortSelling
    {
      // Unset reads as false. An explicit false is written for tag 33 and shows as present in Log.
      get => this.__pbn__EnableShortSelling.GetValueOrDefault();
      set => this.__pbn__EnableShortSelling = value;
    }

    public bool ShouldSerializeEnableShortSelling() => this.__pbn__EnableShortSelling != null;
    public void ResetEnableShortSelling() => this.__pbn__EnableShortSelling = null;
    private bool? __pbn__EnableShortSelling;

    /// <summary>
    ///   An alias assigned to the symbol by a system administrator.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [ProtoMember(34, Name = @"internalAlias")]
    public string InternalAlias
    {
      // An unset alias reads as the empty string, through the same fallback used by the other
      // string members.
      get => this.__pbn__InternalAlias ?? "";
      set => this.__pbn__InternalAlias = value;
    }

    public bool ShouldSerializeInternalAlias() => this.__pbn__InternalAlias != null;
    public void ResetInternalAlias() => this.__pbn__InternalAlias = null;
    private string? __pbn__InternalAlias;

    /// <summary>
    ///   The unique identifier of the category to which the symbol belongs.
    /// </summary>
    [ProtoMember(35, Name = @"symbolCategoryId")]
    public long SymbolCategoryId
    {
      // A 0 from this getter can mean either unset or an explicit 0;
      // ShouldSerializeSymbolCategoryId tells the two apart.
      get => this.__pbn__SymbolCategoryId.GetValueOrDefault();
      set => this.__pbn__SymbolCategoryId = value;
    }

    public bool ShouldSerializeSymbolCategoryId() => this.__pbn__SymbolCategoryId != null;
    public void ResetSymbolCategoryId() => this.__pbn__SymbolCategoryId = null;
    private long? __pbn__SymbolCategoryId;

    /// <summary>
    ///   Whether the symbol is marked as a favorite.
    /// </summary>
    [ProtoMember(37, Name = @"favorite")]
    public bool Favorite
    {
      get => this.__pbn__Favorite.GetValueOrDefault();
      set => this.__pbn__Favorite = value;
    }

    public bool ShouldSerializeFavorite() => this.__pbn__Favorite != null;
    public void ResetFavorite() => this.__pbn__Favorite = null;
    private bool? __pbn__Favorite;

    /// <summary>
    ///   A comma-separated list of tags that are assigned to the symbol.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [ProtoMember(49, Name = @"tags")]
    public string Tags
    {
      // The whole comma-separated text is kept as one string. Nothing in this class splits it, and
      // an unset value reads as the empty string.
      get => this.__pbn__Tags ?? "";
      set => this.__pbn__Tags = value;
    }

    public bool ShouldSerializeTags() => this.__pbn__Tags != null;
    public void ResetTags() => this.__pbn__Tags = null;
    private string? __pbn__Tags;

    /// <summary>
    ///   The unique identifier of the base asset.
    /// </summary>
    [ProtoMember(53, Name = @"baseAssetId")]
    public long BaseAssetId
    {
      // BaseAssetId and QuoteAssetId are tracked separately, so a message can carry one asset id
      // while the other is absent; an absent id reads as 0.
      get => this.__pbn__BaseAssetId.GetValueOrDefault();
      set => this.__pbn__BaseAssetId = value;
    }

    public bool ShouldSerializeBaseAssetId() => this.__pbn__BaseAssetId != null;
    public void ResetBaseAssetId() => this.__pbn__BaseAssetId = null;
    private long? __pbn__BaseAssetId;

    /// <summary>
    ///   The unique identifier of the quote asset.
    /// </summary>
    [ProtoMember(54, Name = @"quoteAssetId")]
    public long QuoteAssetId
    {
      get => this.__pbn__QuoteAssetId.GetValueOrDefault();
      set => this.__pbn__QuoteAssetId = value;
    }

    public bool ShouldSerializeQuoteAssetId() => this.__pbn__QuoteAssetId != null;
    public void ResetQuoteAssetId() => this.__pbn__QuoteAssetId = null;
    private long? __pbn__QuoteAssetId;

    /// <summary>
    ///   The symbol's trading mode.
    /// </summary>
    [System.ComponentModel.DefaultValue(ProtoTradingMode.ENABLED)]
    [ProtoMember(58, Name = @"tradingMode")]
    public ProtoTradingMode TradingMode
    {
      get => this.__pbn__TradingMode.GetValueOrDefault();
      set => this.__pbn__TradingMode = value;
    }

    /// <summary>
    /// Log passes this flag with TradingMode, so a reader of the log can tell an unset mode from
    /// one explicitly set to the value the getter returns.
    /// </summary>
    public bool ShouldSerializeTradingMode() => this.__pbn__TradingMode != null;
    public void ResetTradingMode() => this.__pbn__TradingMode = null;
    private ProtoTradingMode? __pbn__TradingMode;

    /// <summary>
    ///   The day of the week that marks the start of the three days on which swap profits
    ///   are charged.
    /// </summary>
    [System.ComponentModel.DefaultValue(ProtoDayOfWeek.MONDAY)]
    [ProtoMember(9, Name = @"defaultSwapRollover3Days")]
    public ProtoDayOfWeek DefaultSwapRollover3Days
    {
      // Falls back to MONDAY when unset, in the same way BookType falls back to its enum member. A
      // fresh instance reads MONDAY without anything being written for tag 9.
      get => this.__pbn__DefaultSwapRollover3Days ?? ProtoDayOfWeek.MONDAY;
      set => this.__pbn__DefaultSwapRollover3Days = value;
    }

    /// <summary>
    /// Tag 9 is declared after members with much higher tags. protobuf-net matches members by tag
    /// number, not by position, so moving a declaration does not change the wire format, while
    /// renumbering a tag would break reading by anything that uses the old number.
    /// </summary>
    public bool ShouldSerializeDefaultSwapRollover3Days() => this.__pbn__DefaultSwapRollover3Days != null;
    public void ResetDefaultSwapRollover3Days() => this.__pbn__DefaultSwapRollover3Days = null;
    private ProtoDayOfWeek? __pbn__DefaultSwapRollover3Days;

    /// <summary>
    ///   The default swap long.
    /// </summary>
    [ProtoMember(10, Name = @"defaultSwapLong")]
    public double DefaultSwapLong
    {
      // Both swap amounts are doubles with separate presence. An unset long swap reads 0.0, just
      // like an explicit 0.0; only the presence flag distinguishes them.
      get => this.__pbn__DefaultSwapLong.GetValueOrDefault();
      set => this.__pbn__DefaultSwapLong = value;
    }

    public bool ShouldSerializeDefaultSwapLong() => this.__pbn__DefaultSwapLong != null;
    public void ResetDefaultSwapLong() => this.__pbn__DefaultSwapLong = null;
    private double? __pbn__DefaultSwapLong;

    /// <summary>
    ///   The default swap short.
    /// </summary>
    [ProtoMember(11, Name = @"defaultSwapShort")]
    public double DefaultSwapShort
    {
      // Unset reads as 0.0; once assigned, the value is written for tag 11 and reported as present
      // by Log.
      get => this.__pbn__DefaultSwapShort.GetValueOrDefault();
      set => this.__pbn__DefaultSwapShort = value;
    }

    public bool ShouldSerializeDefaultSwapShort() => this.__pbn__DefaultSwapShort != null;
    public void ResetDefaultSwapShort() => this.__pbn__DefaultSwapShort = null;
    private double? __pbn__DefaultSwapShort;

    /// <summary>
    ///   The day of the week that marks the start of the three days on which transaction
    ///   commissions are charged due to the value date change.
    /// </summary>
    [System.ComponentModel.DefaultValue(ProtoDayOfWeek.MONDAY)]
    [ProtoMember(14, Name = @"defaultRolloverCommission3Days")]
    [System.Obsolete]
    public ProtoDayOfWeek DefaultRolloverCommission3Days
    {
      // Falls back to MONDAY when unset, the same fallback as DefaultSwapRollover3Days, but it
      // keeps its own backing field and tag 14.
      get => this.__pbn__DefaultRolloverCommission3Days ?? ProtoDayOfWeek.MONDAY;
      set => this.__pbn__DefaultRolloverCommission3Days = value;
    }

    public bool ShouldSerializeDefaultRolloverCommission3Days() => this.__pbn__DefaultRolloverCommission3Days != null;
    public void ResetDefaultRolloverCommission3Days() => this.__pbn__DefaultRolloverCommission3Days = null;
    private ProtoDayOfWeek? __pbn__DefaultRolloverCommission3Days;

    /// <summary>
    ///   The default maximum volume.
    /// </summary>
    [ProtoMember(17, Name = @"defaultMaxVolume")]
    [System.Obsolete]
    public long DefaultMaxVolume
    {
      // Marked Obsolete but still an active tag 17: an assigned value is written and read like any
      // other field, and Log still reports it.
      get => this.__pbn__DefaultMaxVolume.GetValueOrDefault();
      set => this.__pbn__DefaultMaxVolume = value;
    }

    public bool ShouldSerializeDefaultMaxVolume() => this.__pbn__DefaultMaxVolume != null;
    /// <summary>
    /// Returns true whenever a value has been assigned, including 0, so even zero limits go out on
    /// the wire once set.
    /// </summary>
    public void ResetDefaultMaxVolume() => this.__pbn__DefaultMaxVolume = null;
    private long? __pbn__DefaultMaxVolume;

    /// <summary>
    ///   The default minimum volume.
    /// </summary>
    [ProtoMember(18, Name = @"defaultMinVolume")]
    [System.Obsolete]
    public long DefaultMinVolume
    {
      get => this.__pbn__DefaultMinVolume.GetValueOrDefault();
      set => this.__pbn__DefaultMinVolume = value;
    }

    public bool ShouldSerializeDefaultMinVolume() => this.__pbn__DefaultMinVolume != null;
    public void ResetDefaultMinVolume() => this.__pbn__DefaultMinVolume = null;
    private long? __pbn__DefaultMinVolume;

    /// <summary>
    ///   The default tolerance.
    /// </summary>
    [ProtoMember(38, Name = @"defaultTolerance")]
    [System.Obsolete]
    public int DefaultTolerance
    {
      // Unset reads as 0; tag 38 is written only after an assignment.
      get => this.__pbn__DefaultTolerance.GetValueOrDefault();
      set => this.__pbn__DefaultTolerance = value;
    }

    public bool ShouldSerializeDefaultTolerance() => this.__pbn__DefaultTolerance != null;
    public void ResetDefaultTolerance() => this.__pbn__DefaultTolerance = null;
    private int? __pbn__DefaultTolerance;

    /// <summary>
    ///   The default minimum stake.
    /// </summary>
    [ProtoMember(39, Name = @"defaultMinStake")]
    [System.Obsolete]
    public long DefaultMinStake
    {
      get => this.__pbn__DefaultMinStake.GetValueOrDefault();
      set => this.__pbn__DefaultMinStake = value;
    }

    public bool ShouldSerializeDefaultMinStake() => this.__pbn__DefaultMinStake != null;
    public void ResetDefaultMinStake() => this.__pbn__DefaultMinStake = null;
    private long? __pbn__DefaultMinStake;

    /// <summary>
    ///   The default maximum stake.
    /// </summary>
    [ProtoMember(40, Name = @"defaultMaxStake")]
    [System.Obsolete]
    public long DefaultMaxStake
    {
      get => this.__pbn__DefaultMaxStake.GetValueOrDefault();
      set => this.__pbn__DefaultMaxStake = value;
    }

    public bool ShouldSerializeDefaultMaxStake() => this.__pbn__DefaultMaxStake != null;
    public void ResetDefaultMaxStake() => this.__pbn__DefaultMaxStake = null;
    private long? __pbn__DefaultMaxStake;

    /// <summary>
    ///   The unique identifier of the default leverage that's used when the symbol is traded.
    /// </summary>
    [ProtoMember(56, Name = @"defaultLeverageId")]
    public long DefaultLeverageId
    {
      // Unset reads as 0, and tag 56 is written only after an assignment.
      get => this.__pbn__DefaultLeverageId.GetValueOrDefault();
      set => this.__pbn__DefaultLeverageId = value;
    }

    public bool ShouldSerializeDefaultLeverageId() => this.__pbn__DefaultLeverageId != null;
    public void ResetDefaultLeverageId() => this.__pbn__DefaultLeverageId = null;
    private long? __pbn__DefaultLeverageId;

    /// <summary>
    ///   The symbol's trading time zone represented as an IANA time zone unique identifier.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [System.Obsolete]
    [ProtoMember(57, Name = @"scheduleTimeZone")]
    public string ScheduleTimeZone
    {
      // The string is stored and returned exactly as given; nothing in this class parses it as a
      // time zone. Unset reads as the empty string.
      get => this.__pbn__ScheduleTimeZone ?? "";
      set => this.__pbn__ScheduleTimeZone = value;
    }

    public bool ShouldSerializeScheduleTimeZone() => this.__pbn__ScheduleTimeZone != null;
    public void ResetScheduleTimeZone() => this.__pbn__ScheduleTimeZone = null;
    private string? __pbn__ScheduleTimeZone;

    /// <summary>
    ///   The unique identifier of the liquidity feed for the ask and bid prices.
    /// </summary>
    [ProtoMember(59, Name = @"priceLiquidityFeedId")]
    public uint PriceLiquidityFeedId
    {
      // The backing field is unsigned, so only non-negative ids can be held. Unset reads as 0.
      get => this.__pbn__PriceLiquidityFeedId.GetValueOrDefault();
      set => this.__pbn__PriceLiquidityFeedId = value;
    }

    public bool ShouldSerializePriceLiquidityFeedId() => this.__pbn__PriceLiquidityFeedId != null;
    public void ResetPriceLiquidityFeedId() => this.__pbn__PriceLiquidityFeedId = null;
    private uint? __pbn__PriceLiquidityFeedId;

    /// <summary>
    ///   The unique identifier of the liquidity feed for trading.
    /// </summary>
    [ProtoMember(60, Name = @"tradeLiquidityFeedId")]
    public uint TradeLiquidityFeedId
    {
      // Kept separate from PriceLiquidityFeedId, so prices and trading can reference different
      // feeds, each with its own presence.
      get => this.__pbn__TradeLiquidityFeedId.GetValueOrDefault();
      set => this.__pbn__TradeLiquidityFeedId = value;
    }

    public bool ShouldSerializeTradeLiquidityFeedId() => this.__pbn__TradeLiquidityFeedId != null;
    public void ResetTradeLiquidityFeedId() => this.__pbn__TradeLiquidityFeedId = null;
    private uint? __pbn__TradeLiquidityFeedId;

    /// <summary>
    ///   The default time that is used to apply dividends.
    /// </summary>
    [ProtoMember(61, Name = @"defaultDividendTime")]
    public long DefaultDividendTime
    {
      // Unset reads as 0, and tag 61 is written only after an assignment.
      get => this.__pbn__DefaultDividendTime.GetValueOrDefault();
      set => this.__pbn__DefaultDividendTime = value;
    }

    public bool ShouldSerializeDefaultDividendTime() => this.__pbn__DefaultDividendTime != null;
    public void ResetDefaultDividendTime() => this.__pbn__DefaultDividendTime = null;
    private long? __pbn__DefaultDividendTime;

    /// <summary>
    ///   The symbol's external price alias.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [System.Obsolete]
    [ProtoMember(63, Name = @"priceAlias")]
    public string PriceAlias
    {
      // Both external aliases are Obsolete, but they still serialize under tags 63 and 64 and fall
      // back to the empty string when unset.
      get => this.__pbn__PriceAlias ?? "";
      set => this.__pbn__PriceAlias = value;
    }

    public bool ShouldSerializePriceAlias() => this.__pbn__PriceAlias != null;
    public void ResetPriceAlias() => this.__pbn__PriceAlias = null;
    private string? __pbn__PriceAlias;

    /// <summary>
    ///   The symbol's external trading alias.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [System.Obsolete]
    [ProtoMember(64, Name = @"tradeAlias")]
    public string TradeAlias
    {
      get => this.__pbn__TradeAlias ?? "";
      set => this.__pbn__TradeAlias = value;
    }

    public bool ShouldSerializeTradeAlias() => this.__pbn__TradeAlias != null;
    public void ResetTradeAlias() => this.__pbn__TradeAlias = null;
    private string? __pbn__TradeAlias;

    /// <summary>
    ///   The symbol's guaranteed stop loss execution policy.
    /// </summary>
    [System.ComponentModel.DefaultValue(ProtoGSLExecutionPolicy.DISABLED)]
    [System.Obsolete]
    [ProtoMember(65, Name = @"defaultGSLExecutionPolicy")]
    public ProtoGSLExecutionPolicy DefaultGSLExecutionPolicy
    {
      get => this.__pbn__DefaultGSLExecutionPolicy.GetValueOrDefault();
      set => this.__pbn__DefaultGSLExecutionPolicy = value;
    }

    /// <summary>
    /// Log passes this flag with DefaultGSLExecutionPolicy, so the log shows whether the policy was
    /// actually assigned or is only the getter's fallback.
    /// </summary>
    public bool ShouldSerializeDefaultGSLExecutionPolicy() => this.__pbn__DefaultGSLExecutionPolicy != null;
    public void ResetDefaultGSLExecutionPolicy() => this.__pbn__DefaultGSLExecutionPolicy = null;
    private ProtoGSLExecutionPolicy? __pbn__DefaultGSLExecutionPolicy;
    
    /// <summary>
    ///   The unique identifier of the symbol's default schedule profile.
    /// </summary>
    [ProtoMember(66, Name = @"scheduleProfileId")]
    public long ScheduleProfileId
    {
      // This id and the profile ids that follow, through HolidayProfileId, share one shape: a long
      // that reads 0 when unset and is written only after assignment. An unset id is absent on the
      // wire, while an assigned 0 is present.
      get => this.__pbn__ScheduleProfileId.GetValueOrDefault();
      set => this.__pbn__ScheduleProfileId = value;
    }

    public bool ShouldSerializeScheduleProfileId() => this.__pbn__ScheduleProfileId != null;
    public void ResetScheduleProfileId() => this.__pbn__ScheduleProfileId = null;
    private long? __pbn__ScheduleProfileId;

    /// <summary>
    ///   The unique identifier of the symbol's default commission profile.
    /// </summary>
    [ProtoMember(67, Name = @"defaultCommissionProfileId")]
    public long DefaultCommissionProfileId
    {
      get => this.__pbn__DefaultCommissionProfileId.GetValueOrDefault();
      set => this.__pbn__DefaultCommissionProfileId = value;
    }

    public bool ShouldSerializeDefaultCommissionProfileId() => this.__pbn__DefaultCommissionProfileId != null;
    public void ResetDefaultCommissionProfileId() => this.__pbn__DefaultCommissionProfileId = null;
    private long? __pbn__DefaultCommissionProfileId;

    /// <summary>
    ///   The unique identifier of the symbol's default volume profile.
    /// </summary>
    [ProtoMember(68, Name = @"defaultVolumeProfileId")]
    public long DefaultVolumeProfileId
    {
      get => this.__pbn__DefaultVolumeProfileId.GetValueOrDefault();
      set => this.__pbn__DefaultVolumeProfileId = value;
    }

    public bool ShouldSerializeDefaultVolumeProfileId() => this.__pbn__DefaultVolumeProfileId != null;
    public void ResetDefaultVolumeProfileId() => this.__pbn__DefaultVolumeProfileId = null;
    private long? __pbn__DefaultVolumeProfileId;

    /// <summary>
    ///   The unique identifier of the symbol's default execution profile.
    /// </summary>
    [ProtoMember(69, Name = @"defaultExecutionProfileId")]
    public long DefaultExecutionProfileId
    {
      get => this.__pbn__DefaultExecutionProfileId.GetValueOrDefault();
      set => this.__pbn__DefaultExecutionProfileId = value;
    }

    public bool ShouldSerializeDefaultExecutionProfileId() => this.__pbn__DefaultExecutionProfileId != null;
    public void ResetDefaultExecutionProfileId() => this.__pbn__DefaultExecutionProfileId = null;
    private long? __pbn__DefaultExecutionProfileId;

    /// <summary>
    ///   The symbol's autochartist alias.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [ProtoMember(70, Name = @"autochartistAlias")]
    public string AutochartistAlias
    {
      // Each third-party alias has its own nullable backing field and falls back to the empty
      // string when unset.
      get => this.__pbn__AutochartistAlias ?? "";
      set => this.__pbn__AutochartistAlias = value;
    }

    public bool ShouldSerializeAutochartistAlias() => this.__pbn__AutochartistAlias != null;
    public void ResetAutochartistAlias() => this.__pbn__AutochartistAlias = null;
    private string? __pbn__AutochartistAlias;

    /// <summary>
    ///   The symbol's trading central alias.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [ProtoMember(71, Name = @"tradingCentralAlias")]
    public string TradingCentralAlias
    {
      get => this.__pbn__TradingCentralAlias ?? "";
      set => this.__pbn__TradingCentralAlias = value;
    }

    public bool ShouldSerializeTradingCentralAlias() => this.__pbn__TradingCentralAlias != null;
    public void ResetTradingCentralAlias() => this.__pbn__TradingCentralAlias = null;
    private string? __pbn__TradingCentralAlias;

    /// <summary>
    ///   The unique identifier of the symbol's default protection profile.
    /// </summary>
    [ProtoMember(72, Name = @"defaultProtectionProfileId")]
    public long DefaultProtectionProfileId
    {
      get => this.__pbn__DefaultProtectionProfileId.GetValueOrDefault();
      set => this.__pbn__DefaultProtectionProfileId = value;
    }

    public bool ShouldSerializeDefaultProtectionProfileId() => this.__pbn__DefaultProtectionProfileId != null;
    public void ResetDefaultProtectionProfileId() => this.__pbn__DefaultProtectionProfileId = null;
    private long? __pbn__DefaultProtectionProfileId;

    /// <summary>
    ///   The unique identifier of the symbol's default swap free profile.
    /// </summary>
    [ProtoMember(73, Name = @"defaultSwapFreeProfileId")]
    public long DefaultSwapFreeProfileId
    {
      get => this.__pbn__DefaultSwapFreeProfileId.GetValueOrDefault();
      set => this.__pbn__DefaultSwapFreeProfileId = value;
    }

    public bool ShouldSerializeDefaultSwapFreeProfileId() => this.__pbn__DefaultSwapFreeProfileId != null;
    public void ResetDefaultSwapFreeProfileId() => this.__pbn__DefaultSwapFreeProfileId = null;
    private long? __pbn__DefaultSwapFreeProfileId;

    /// <summary>
    ///   The unique identifier of the symbol's default GSL schedule.
    /// </summary>
    [ProtoMember(74, Name = @"defaultGSLScheduleId")]
    public long DefaultGSLScheduleId
    {
      get => this.__pbn__DefaultGSLScheduleId.GetValueOrDefault();
      set => this.__pbn__DefaultGSLScheduleId = value;
    }

    public bool ShouldSerializeDefaultGSLScheduleId() => this.__pbn__DefaultGSLScheduleId != null;
    public void ResetDefaultGSLScheduleId() => this.__pbn__DefaultGSLScheduleId = null;
    private long? __pbn__DefaultGSLScheduleId;

    /// <summary>
    ///   The unique identifier of the symbol's associated holiday profile.
    /// </summary>
    [ProtoMember(75, Name = @"holidayProfileId")]
    public long HolidayProfileId
    {
      get => this.__pbn__HolidayProfileId.GetValueOrDefault();
      set => this.__pbn__HolidayProfileId = value;
    }

    public bool ShouldSerializeHolidayProfileId() => this.__pbn__HolidayProfileId != null;
    public void ResetHolidayProfileId() => this.__pbn__HolidayProfileId = null;
    private long? __pbn__HolidayProfileId;

    /// <summary>
    ///   The symbol's trading alias of the Best Bid and Ask price.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [ProtoMember(76, Name = @"bbspAlias")]
    public string BbspAlias
    {
      // Unset reads as the empty string, and tag 76 is written only after an assignment.
      get => this.__pbn__BbspAlias ?? "";
      set => this.__pbn__BbspAlias = value;
    }

    public bool ShouldSerializeBbspAlias() => this.__pbn__BbspAlias != null;
    public void ResetBbspAlias() => this.__pbn__BbspAlias = null;
    private string? __pbn__BbspAlias;

    /// <summary>
    ///   Futures settings for the symbol.
    /// </summary>
    [ProtoMember(77, Name = @"futuresSettings")]
    public ProtoFuturesSettings? FuturesSettings { get; set; }

    /// <summary>
    ///   The unique identifier of the symbol's associated trade notification profile.
    /// </summary>
    [ProtoMember(78, Name = @"defaultTradeNotificationProfileId")]
    public long DefaultTradeNotificationProfileId
    {
      // Unset reads as 0, and tag 78 is written only once a value has been assigned.
      get => this.__pbn__DefaultTradeNotificationProfileId.GetValueOrDefault();
      set => this.__pbn__DefaultTradeNotificationProfileId = value;
    }

    public bool ShouldSerializeDefaultTradeNotificationProfileId() => this.__pbn__DefaultTradeNotificationProfileId != null;
    public void ResetDefaultTradeNotificationProfileId() => this.__pbn__DefaultTradeNotificationProfileId = null;
    private long? __pbn__DefaultTradeNotificationProfileId;

    /// <summary>
    ///   Time when a day's swap rate is charged for the symbol in seconds.
    /// </summary>
    [ProtoMember(79, Name = @"defaultSwapTime", IsRequired = true)]
    public int DefaultSwapTime { get; set; }
    
    /// <summary>
    ///   Number of days between swap charges.
    /// </summary>
    [ProtoMember(80, Name = @"defaultSwapPeriod", IsRequired = true)]
    public int DefaultSwapPeriod { get; set; }

    /// <summary>
    ///   Number of SWAP periods to be skipped for the specific symbol.
    /// </summary>
    [ProtoMember(81, Name = @"defaultSkipSWAPPeriods")]
    public int DefaultSkipSWAPPeriods
    {
      // Unset and an explicit 0 both read as 0 periods. ShouldSerializeDefaultSkipSWAPPeriods
      // tells them apart, and Log passes that flag alongside the value.
      get => this.__pbn__DefaultSkipSWAPPeriods.GetValueOrDefault();
      set => this.__pbn__DefaultSkipSWAPPeriods = value;
    }

    /// <summary>
    /// Returns true right after any assignment. For example, copying DefaultSkipSWAPPeriods from an
    /// instance where it was unset assigns 0 here, which marks the field present and causes 0 to be
    /// written.
    /// </summary>
    public bool ShouldSerializeDefaultSkipSWAPPeriods() => this.__pbn__DefaultSkipSWAPPeriods != null;

    public void ResetDefaultSkipSWAPPeriods() => this.__pbn__DefaultSkipSWAPPeriods = null;
    private int? __pbn__DefaultSkipSWAPPeriods;

    /// <summary>
    ///   [Optional field] Indicates if SWAP should be charged on weekends.
    /// </summary>
    [ProtoMember(82, Name = @"defaultChargeSwapAtWeekends")]
    public bool DefaultChargeSwapAtWeekends
    {
      // Unset reads as false, the same as an explicit false; only
      // ShouldSerializeDefaultChargeSwapAtWeekends distinguishes them.
      get => this.__pbn__DefaultChargeSwapAtWeekends.GetValueOrDefault();
      set => this.__pbn__DefaultChargeSwapAtWeekends = value;
    }

    public bool ShouldSerializeDefaultChargeSwapAtWeekends() => this.__pbn__DefaultChargeSwapAtWeekends != null;
    public void ResetDefaultChargeSwapAtWeekends() => this.__pbn__DefaultChargeSwapAtWeekends = null;
    private bool? __pbn__DefaultChargeSwapAtWeekends;
    
    /// <summary>
    ///   The symbol's trading schedule - all intervals.
    /// </summary>
    [System.Obsolete]
    [ProtoMember(19, Name = @"schedule")]
    public List<ProtoInterval> Schedule { get; } = new List<ProtoInterval>();

    /// <summary>
    ///   Translations for notifications.
    /// </summary>
    [ProtoMember(62, Name = @"translation")]
    public List<ProtoLocalization>? Translation { get; } = new List<ProtoLocalization>();

    /// <summary>
    /// Passes every property to the builder in alphabetical order by name, using nameof, so
    /// renaming a property also renames its log entry. Tracked scalars also pass their
    /// ShouldSerialize result as a presence flag. The required members, FuturesSettings and
    /// MinimumSpreadConstraint use the overload without a flag, the two lists go through
    /// ListProperty, and UtcLastUpdateTimestamp goes through TimestampProperty. Because the getters
    /// are called, unset values arrive as their fallbacks and only the flag shows they were unset.
    /// A new property must be added to this chain to appear in the log.
    /// </summary>
    public void Log(IProtoLogBuilder builder) =>
      builder
        .Property(AskMarkUp, ShouldSerializeAskMarkUp(), nameof(AskMarkUp))
        .Property(AutochartistAlias, ShouldSerializeAutochartistAlias(), nameof(AutochartistAlias))
        .Property(BaseAssetId, ShouldSerializeBaseAssetId(), nameof(BaseAssetId))
        .Property(BbspAlias, ShouldSerializeBbspAlias(), nameof(BbspAlias))
        .Property(BidMarkUp, ShouldSerializeBidMarkUp(), nameof(BidMarkUp))
        .Property(BookType, ShouldSerializeBookType(), nameof(BookType))
        .Property(DefaultChargeSwapAtWeekends, ShouldSerializeDefaultChargeSwapAtWeekends(), nameof(DefaultChargeSwapAtWeekends))
        .Property(DefaultCommissionProfileId, ShouldSerializeDefaultCommissionProfileId(), nameof(DefaultCommissionProfileId))
        .Property(DefaultDividendTime, ShouldSerializeDefaultDividendTime(), nameof(DefaultDividendTime))
        .Property(DefaultExecutionProfileId, ShouldSerializeDefaultExecutionProfileId(), nameof(DefaultExecutionProfileId))
        .Property(DefaultGSLExecutionPolicy, ShouldSerializeDefaultGSLExecutionPolicy(), nameof(DefaultGSLExecutionPolicy))
        .Property(DefaultGSLScheduleId, ShouldSerializeDefaultGSLScheduleId(), nameof(DefaultGSLScheduleId))
        .Property(DefaultLeverageId, ShouldSerializeDefaultLeverageId(), nameof(DefaultLeverageId))
        .Property(DefaultMaxStake, ShouldSerializeDefaultMaxStake(), nameof(DefaultMaxStake))
        .Property(DefaultMaxVolume, ShouldSerializeDefaultMaxVolume(), nameof(DefaultMaxVolume))
        .Property(DefaultMinStake, ShouldSerializeDefaultMinStake(), nameof(DefaultMinStake))
        .Property(DefaultMinVolume, ShouldSerializeDefaultMinVolume(), nameof(DefaultMinVolume))
        .Property(DefaultProtectionProfileId, ShouldSerializeDefaultProtectionProfileId(), nameof(DefaultProtectionProfileId))
        .Property(DefaultRolloverCommission3Days, ShouldSerializeDefaultRolloverCommission3Days(), nameof(DefaultRolloverCommission3Days))
        .Property(DefaultSkipSWAPPeriods, ShouldSerializeDefaultSkipSWAPPeriods(), nameof(DefaultSkipSWAPPeriods))
        .Property(DefaultSwapFreeProfileId, ShouldSerializeDefaultSwapFreeProfileId(), nameof(DefaultSwapFreeProfileId))
        .Property(DefaultSwapLong, ShouldSerializeDefaultSwapLong(), nameof(DefaultSwapLong))
        .Property(DefaultSwapPeriod, nameof(DefaultSwapPeriod))
        .Property(DefaultSwapRollover3Days, ShouldSerializeDefaultSwapRollover3Days(), nameof(DefaultSwapRollover3Days))
        .Property(DefaultSwapShort, ShouldSerializeDefaultSwapShort(), nameof(DefaultSwapShort))
        .Property(DefaultSwapTime, nameof(DefaultSwapTime))
        .Property(DefaultTolerance, ShouldSerializeDefaultTolerance(), nameof(DefaultTolerance))
        .Property(DefaultTradeNotificationProfileId, ShouldSerializeDefaultTradeNotificationProfileId(), nameof(DefaultTradeNotificationProfileId))
        .Property(DefaultVolumeProfileId, ShouldSerializeDefaultVolumeProfileId(), nameof(DefaultVolumeProfileId))
        .Property(Description, ShouldSerializeDescription(), nameof(Description))
        .Property(Digits, nameof(Digits))
        .Property(Enabled, ShouldSerializeEnabled(), nameof(Enabled))
        .Property(EnableShortSelling, ShouldSerializeEnableShortSelling(), nameof(EnableShortSelling))
        .Property(Favorite, ShouldSerializeFavorite(), nameof(Favorite))
        .Property(FuturesSettings, nameof(FuturesSettings))
        .Property(HolidayProfileId, ShouldSerializeHolidayProfileId(), nameof(HolidayProfileId))
        .Property(InternalAlias, ShouldSerializeInternalAlias(), nameof(InternalAlias))
        .Property(LotSize, ShouldSerializeLotSize(), nameof(LotSize))
        .Property(LpEnabled, ShouldSerializeLpEnabled(), nameof(LpEnabled))
        .Property(MeasurementUnits, ShouldSerializeMeasurementUnits(), nameof(MeasurementUnits))
        .Property(MinimumSpreadConstraint, nameof(MinimumSpreadConstraint))
        .Property(Name, nameof(Name))
        .Property(PipPosition, nameof(PipPosition))
        .Property(PriceAlias, ShouldSerializePriceAlias(), nameof(PriceAlias))
        .Property(PriceLiquidityFeedId, ShouldSerializePriceLiquidityFeedId(), nameof(PriceLiquidityFeedId))
        .Property(QuoteAssetId, ShouldSerializeQuoteAssetId(), nameof(QuoteAssetId))
        .Property(QuoteExpirationTimeout, ShouldSerializeQuoteExpirationTimeout(), nameof(QuoteExpirationTimeout))
        .ListProperty(Schedule, nameof(Schedule))
        .Property(ScheduleProfileId, ShouldSerializeScheduleProfileId(), nameof(ScheduleProfileId))
        .Property(ScheduleTimeZone, ShouldSerializeScheduleTimeZone(), nameof(ScheduleTimeZone))
        .Property(SortingNumber, ShouldSerializeSortingNumber(), nameof(SortingNumber))
        .Property(SymbolCategoryId, ShouldSerializeSymbolCategoryId(), nameof(SymbolCategoryId))
        .Property(SymbolId, nameof(SymbolId))
        .Property(Tags, ShouldSerializeTags(), nameof(Tags))
        .Property(TradeAlias, ShouldSerializeTradeAlias(), nameof(TradeAlias))
        .Property(TradeLiquidityFeedId, ShouldSerializeTradeLiquidityFeedId(), nameof(TradeLiquidityFeedId))
        .Property(TradingCentralAlias, ShouldSerializeTradingCentralAlias(), nameof(TradingCentralAlias))
        .Property(TradingMode, ShouldSerializeTradingMode(), nameof(TradingMode))
        .ListProperty(Translation, nameof(Translation))
        .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
  }
}
