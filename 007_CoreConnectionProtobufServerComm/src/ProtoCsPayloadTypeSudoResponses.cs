/*
 * Defines protobuf-net message contracts for request/response pairs: symbol lookup by alias,
 * trader balance changes, combined deal lists over a time range, symbol alias and liquidity feed
 * symbol lists, and symbol creation. Every class has the same shape: field 1 holds a
 * ProtoCSPayloadType whose getter falls back to that class's own constant, so a message names its
 * kind even when the field was never set or decoded. IHasPayloadType exposes that enum as a uint.
 * Where ILoggableProtoObject is implemented, Log writes the payload fields, never the payload
 * type, into an IProtoLogBuilder. Optional members keep a nullable backing field so they are
 * written only when assigned, while IsRequired members are always written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;


namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Response whose only payload is a repeated list of ProtoSymbol messages in field 2.
    /// </summary>
    [ProtoContract]
    public class ProtoSymbolByAutochartistAliasRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from the wire whose tags this contract does not declare, so
        /// protobuf-net can write them back out on re-serialization instead of dropping them; stays
        /// null until the library first needs storage.
        /// </summary>
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Explicit IExtensible implementation; Extensible.GetExtensionObject creates the extension
        /// through the ref field only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Field 1 names the message kind; the DefaultValue attribute matches the getter fallback,
        /// so an absent field and this class's own constant read the same.
        /// </summary>
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_BY_AUTOCHARTIST_ALIAS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // Null means never set or reset; the getter then reports this class's constant, so a
            // new instance's PayloadType is PROTO_SYMBOL_BY_AUTOCHARTIST_ALIAS_RES without any
            // assignment.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_BY_AUTOCHARTIST_ALIAS_RES;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net calls ShouldSerializeX by naming convention; because this tests the
        /// nullable backing field rather than the value, field 1 is written whenever it was
        /// assigned, even to the default constant, and omitted on a fresh instance.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Returns the field to the unset state, so the getter falls back and serialization skips
        /// it again.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Checked conversion through int to uint: an enum value of 7 becomes 7u, while a negative
        /// value throws OverflowException instead of turning into a large unsigned number.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
        /// <summary>
        /// Logs only the symbol list; the payload type is not written to the log.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.ListProperty(Symbol, nameof(Symbol));
        }


        /// <summary>
        /// Getter-only and initialized, so it is never null; protobuf-net adds decoded items to
        /// this instance, and an empty list puts nothing on the wire.
        /// </summary>
        [ProtoMember(2, Name = "symbol")]
        public List<global::Core.Connection.Protobuf.Server.Common.ProtoSymbol> Symbol { get; } = new List<global::Core.Connection.Protobuf.Server.Common.ProtoSymbol>();
    }

    /// <summary>
    /// Request to change a balance by Amount with a given ProtoChangeBalanceType, plus an optional
    /// note and an optional NewWay flag.
    /// </summary>
    [ProtoContract]
    public class ProtoChangeBalanceByTraderReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        /// <summary>
        /// Same unknown-field store as the other contracts; each message instance owns its own.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_CHANGE_BALANCE_BY_TRADER_REQ while the backing field is null.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write Amount even when it is 0, so a zero amount still
        /// appears on the wire.
        /// </summary>
        [ProtoMember(2, Name = "amount", IsRequired = true)]
        public long Amount { get; set; }

        /// <summary>
        /// Also always written, even when Type holds the enum's zero value.
        /// </summary>
        [ProtoMember(3, Name = "type", IsRequired = true)]
        public ProtoChangeBalanceType Type { get; set; }

        /// <summary>
        /// Optional text; the getter returns "" when unset, so callers never see null, but
        /// ShouldSerializeExternalNote still tells an explicit "" (written) from no value
        /// (omitted).
        /// </summary>
        [ProtoMember(4, Name = "externalNote")]
        [DefaultValue("")]
        public string ExternalNote
        {
            get => __pbn__ExternalNote ?? "";
            set => __pbn__ExternalNote = value;
        }
        public bool ShouldSerializeExternalNote() => __pbn__ExternalNote != null;
        public void ResetExternalNote() => __pbn__ExternalNote = null;
        /// <summary>
        /// Null means absent; assigning null through the setter has the same effect as
        /// ResetExternalNote.
        /// </summary>
        private string __pbn__ExternalNote;


        /// <summary>
        /// Tag 10 leaves tags 5 to 9 unused here; tag numbers identify fields on the wire, so
        /// changing one breaks compatibility with peers using the existing numbering.
        /// </summary>
        [ProtoMember(10, Name = "newWay")]
        public bool NewWay
        {
            // Absent reads as false; ShouldSerializeNewWay tells an explicit false from an unset
            // field.
            get => __pbn__NewWay ?? false;
            set => __pbn__NewWay = value;
        }
        public bool ShouldSerializeNewWay() => __pbn__NewWay != null;
        public void ResetNewWay() => __pbn__NewWay = null;
        private bool? __pbn__NewWay;

        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
        /// <summary>
        /// Required fields are logged directly; optional ones also pass their ShouldSerialize
        /// result, so the builder learns whether each value was actually set and not just its
        /// fallback.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Type, nameof(Type))
                .Property(Amount, nameof(Amount))
                .Property(ExternalNote, ShouldSerializeExternalNote(), nameof(ExternalNote))
                .Property(NewWay, ShouldSerializeNewWay(), nameof(NewWay));
        }
    }
    
    /// <summary>
    /// Response with no fields beyond the payload type; it does not implement ILoggableProtoObject.
    /// </summary>
    [ProtoContract]
    public class ProtoChangeBalanceByTraderRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // Fallback constant PROTO_CHANGE_BALANCE_BY_TRADER_RES applies whenever the field was
            // neither set nor received.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Same checked enum-to-uint conversion as the other messages.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
    }
    
    /// <summary>
    /// Request for combined deals between two timestamps; both bounds are required fields.
    /// </summary>
    [ProtoContract]
    public class ProtoCombinedDealListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_COMBINED_DEAL_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_COMBINED_DEAL_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so written even as 0; nothing here checks that FromTimestamp is not after
        /// ToTimestamp.
        /// </summary>
        [ProtoMember(2, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = "toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }
        /// <summary>
        /// Uses TimestampProperty rather than Property, leaving the rendering of the raw long
        /// values to the builder.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp));
        }
        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
    }
    
    /// <summary>
    /// Response holding a list of ProtoCombinedDeal entries plus a HasMore flag.
    /// </summary>
    [ProtoContract]
    public class ProtoCombinedDealListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_COMBINED_DEAL_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_COMBINED_DEAL_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;


        /// <summary>
        /// Never null; decoding adds the repeated field-2 entries in wire order.
        /// </summary>
        [ProtoMember(2, Name = "combinedDeal")]
        public List<global::Core.Connection.Protobuf.Server.Common.ProtoCombinedDeal> CombinedDeal { get; } = new List<global::Core.Connection.Protobuf.Server.Common.ProtoCombinedDeal>();

        /// <summary>
        /// Unset reads as false, so a reply without field 3 looks the same as one with HasMore
        /// explicitly false, except through ShouldSerializeHasMore.
        /// </summary>
        [ProtoMember(3, Name = "hasMore")]
        public bool HasMore
        {
            get => __pbn__HasMore ?? false;
            set => __pbn__HasMore = value;
        }
        public bool ShouldSerializeHasMore() => __pbn__HasMore != null;
        public void ResetHasMore() => __pbn__HasMore = null;
        private bool? __pbn__HasMore;

        public void Log(IProtoLogBuilder builder)
        {
            // The flag is logged with its set-state, so an explicit false can be told from a
            // missing one.
            builder
                .ListProperty(CombinedDeal, nameof(CombinedDeal))
                .Property(HasMore, ShouldSerializeHasMore(), nameof(HasMore));
        }
        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
    }
    
    /// <summary>
    /// Request whose only field is its payload type; it has no Log method.
    /// </summary>
    [ProtoContract]
    public class ProtoSymbolAliasListReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_ALIAS_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Fallback PROTO_SYMBOL_ALIAS_LIST_REQ applies until the field is set.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_ALIAS_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
    }
    
    /// <summary>
    /// Response listing ProtoSymbolAlias entries in field 2.
    /// </summary>
    [ProtoContract]
    public class ProtoSymbolAliasListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_ALIAS_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_ALIAS_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
        /// <summary>
        /// Logs only the alias list.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.ListProperty(SymbolAlias, nameof(SymbolAlias));
        }


        /// <summary>
        /// Initialized once and getter-only; callers add to it rather than assign a new list.
        /// </summary>
        [ProtoMember(2, Name = "symbolAlias")]
        public List<global::Core.Connection.Protobuf.Server.Common.ProtoSymbolAlias> SymbolAlias { get; } = new List<global::Core.Connection.Protobuf.Server.Common.ProtoSymbolAlias>();
    }

    /// <summary>
    /// Request with only a payload type, like ProtoSymbolAliasListReq; not loggable.
    /// </summary>
    [ProtoContract]
    public class ProtoLiquidityFeedSymbolListReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LIQUIDITY_FEED_SYMBOL_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIQUIDITY_FEED_SYMBOL_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
    }

    /// <summary>
    /// Response listing ProtoLiquidityFeedSymbol entries in field 2.
    /// </summary>
    [ProtoContract]
    public class ProtoLiquidityFeedSymbolListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LIQUIDITY_FEED_SYMBOL_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIQUIDITY_FEED_SYMBOL_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;


        /// <summary>
        /// Never null; empty when the reply carries no entries.
        /// </summary>
        [ProtoMember(2, Name = "liquidityFeedSymbol")]
        public List<global::Core.Connection.Protobuf.Server.Common.ProtoLiquidityFeedSymbol> LiquidityFeedSymbol { get; } = new List<global::Core.Connection.Protobuf.Server.Common.ProtoLiquidityFeedSymbol>();

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(LiquidityFeedSymbol, nameof(LiquidityFeedSymbol));
        }
        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
    }

    /// <summary>
    /// Request describing a new symbol: numeric settings, two optional texts, an optional
    /// futures-settings message, and required ids for category, assets, profiles, schedules and
    /// feeds.
    /// </summary>
    [ProtoContract]
    public class ProtoCreateSymbolReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CREATE_SYMBOL_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CREATE_SYMBOL_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, but unlike the optional strings it has no "" fallback, so it reads null until
        /// assigned or decoded.
        /// </summary>
        [ProtoMember(2, Name = "name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = "digits", IsRequired = true)]
        public int Digits { get; set; }

        [ProtoMember(4, Name = "pipPosition", IsRequired = true)]
        public int PipPosition { get; set; }

        /// <summary>
        /// Optional; unset reads as "" and is not written.
        /// </summary>
        [ProtoMember(5, Name = "description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;
        private string __pbn__Description;

        /// <summary>
        /// Same optional-string pattern as Description: "" when unset, written only when assigned.
        /// </summary>
        [ProtoMember(6, Name = "measurementUnits")]
        [DefaultValue("")]
        public string MeasurementUnits
        {
            get => __pbn__MeasurementUnits ?? "";
            set => __pbn__MeasurementUnits = value;
        }
        public bool ShouldSerializeMeasurementUnits() => __pbn__MeasurementUnits != null;
        public void ResetMeasurementUnits() => __pbn__MeasurementUnits = null;
        private string __pbn__MeasurementUnits;

        [ProtoMember(7, Name = "tradingMode", IsRequired = true)]
        public ProtoTradingMode TradingMode { get; set; }

        [ProtoMember(8, Name = "lotSize", IsRequired = true)]
        public long LotSize { get; set; }

        [ProtoMember(9, Name = "symbolCategoryId", IsRequired = true)]
        public long SymbolCategoryId { get; set; }

        [ProtoMember(10, Name = "baseAssetId", IsRequired = true)]
        public long BaseAssetId { get; set; }

        [ProtoMember(11, Name = "quoteAssetId", IsRequired = true)]
        public long QuoteAssetId { get; set; }

        [ProtoMember(12, Name = "defaultVolumeProfileId", IsRequired = true)]
        public long DefaultVolumeProfileId { get; set; }

        [ProtoMember(13, Name = "defaultCommissionProfileId", IsRequired = true)]
        public long DefaultCommissionProfileId { get; set; }

        [ProtoMember(14, Name = "defaultExecutionProfileId", IsRequired = true)]
        public long DefaultExecutionProfileId { get; set; }

        [ProtoMember(15, Name = "defaultLeverageId", IsRequired = true)]
        public long DefaultLeverageId { get; set; }

        [ProtoMember(16, Name = "defaultProtectionProfileId", IsRequired = true)]
        public long DefaultProtectionProfileId { get; set; }

        [ProtoMember(17, Name = "defaultSwapFreeProfileId", IsRequired = true)]
        public long DefaultSwapFreeProfileId { get; set; }

        [ProtoMember(18, Name = "defaultGSLScheduleId", IsRequired = true)]
        public long DefaultGSLScheduleId { get; set; }

        [ProtoMember(19, Name = "scheduleProfileId", IsRequired = true)]
        public long ScheduleProfileId { get; set; }

        /// <summary>
        /// The two feed ids are uint, while the other ids are long; both are required.
        /// </summary>
        [ProtoMember(20, Name = "priceLiquidityFeedId", IsRequired = true)]
        public uint PriceLiquidityFeedId { get; set; }

        [ProtoMember(21, Name = "tradeLiquidityFeedId", IsRequired = true)]
        public uint TradeLiquidityFeedId { get; set; }

        [ProtoMember(22, Name = "holidayProfileId", IsRequired = true)]
        public long HolidayProfileId { get; set; }

        /// <summary>
        /// Optional nested message with no initializer, so it is null when absent; protobuf-net
        /// skips a null member when writing.
        /// </summary>
        [ProtoMember(23, Name = "futuresSettings")]
        public ProtoFuturesSettings FuturesSettings { get; set; }

        /// <summary>
        /// Tag 24 follows the optional tag 23; it is required regardless of where it sits.
        /// </summary>
        [ProtoMember(24, Name = "defaultTradeNotificationProfileId", IsRequired = true)]
        public long DefaultTradeNotificationProfileId { get; set; }

        /// <summary>
        /// Logs properties in alphabetical order, not tag order; only Description and
        /// MeasurementUnits pass a set-state flag, and PayloadType is left out.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
            .Property(BaseAssetId, nameof(BaseAssetId))
            .Property(DefaultCommissionProfileId, nameof(DefaultCommissionProfileId))
            .Property(DefaultExecutionProfileId, nameof(DefaultExecutionProfileId))
            .Property(DefaultGSLScheduleId, nameof(DefaultGSLScheduleId))
            .Property(DefaultLeverageId, nameof(DefaultLeverageId))
            .Property(DefaultProtectionProfileId, nameof(DefaultProtectionProfileId))
            .Property(DefaultSwapFreeProfileId, nameof(DefaultSwapFreeProfileId))
            .Property(DefaultTradeNotificationProfileId, nameof(DefaultTradeNotificationProfileId))
            .Property(DefaultVolumeProfileId, nameof(DefaultVolumeProfileId))
            .Property(Description, ShouldSerializeDescription(), nameof(Description))
            .Property(Digits, nameof(Digits))
            .Property(FuturesSettings, nameof(FuturesSettings))
            .Property(HolidayProfileId, nameof(HolidayProfileId))
            .Property(LotSize, nameof(LotSize))
            .Property(MeasurementUnits, ShouldSerializeMeasurementUnits(), nameof(MeasurementUnits))
            .Property(Name, nameof(Name))
            .Property(PipPosition, nameof(PipPosition))
            .Property(PriceLiquidityFeedId, nameof(PriceLiquidityFeedId))
            .Property(QuoteAssetId, nameof(QuoteAssetId))
            .Property(ScheduleProfileId, nameof(ScheduleProfileId))
            .Property(SymbolCategoryId, nameof(SymbolCategoryId))
            .Property(TradeLiquidityFeedId, nameof(TradeLiquidityFeedId))
            .Property(TradingMode, nameof(TradingMode));
        }
        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
    }
    /// <summary>
    /// Response whose single payload field is the SymbolId.
    /// </summary>
    [ProtoContract]
    public class ProtoCreateSymbolRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CREATE_SYMBOL_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CREATE_SYMBOL_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so written even when 0.
        /// </summary>
        [ProtoMember(2, Name = "symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Logs the single SymbolId.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(SymbolId, nameof(SymbolId));
        }
        /// <summary>
        /// Same checked conversion as the other messages; a negative enum value throws
        /// OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
    }
}
