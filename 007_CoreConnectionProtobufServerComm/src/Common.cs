/*
 * Defines protobuf-net message contracts for request, response and event payloads. Every class
 * stores its payload type in field 1 and falls back to its own enum code when that field was never
 * assigned, so a fresh instance already identifies itself. The explicit IHasPayloadType member
 * turns that code into a uint for code that routes messages by number. Classes that implement
 * ILoggableProtoObject push their data fields into an IProtoLogBuilder through chained calls.
 * Repeated fields are get-only lists created with the object, so the deserializer adds to the
 * existing list. ProtoGetTickDataReq also fills its range bounds from DateTime values.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Request that carries only its payload type and no data fields, and so has no Log method.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCountryListReq : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Holds fields that protobuf-net read but could not map to a member, so they survive a
        /// read and rewrite of the message.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Implemented explicitly so it stays off the public surface. Passing the field by ref lets
        /// protobuf-net create the extension store lazily, and only when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Field 1 is shared by every contract in this file, so each message states its type in the
        /// same slot on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_COUNTRY_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // An unset backing field reads as this class's own code. A message that was never
            // assigned one still reports PROTO_COUNTRY_LIST_REQ.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_COUNTRY_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Nullable backing field that records whether the payload type was assigned, apart from
        /// its value.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// protobuf-net's ShouldSerialize naming pattern writes field 1 only after an explicit set,
        /// even if the set value equals the default.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Returns the field to the unset state. The getter falls back to the class default, and
        /// field 1 is no longer written.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// The checked cast throws OverflowException for a negative enum value instead of wrapping
        /// it to a large uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    /// <summary>
    /// Response that carries a repeated list of ProtoCountry entries under field 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCountryListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_COUNTRY_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_COUNTRY_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Get-only and created with the object, so it is never null. Deserialization appends each
        /// incoming entry, and an empty message leaves the list empty.
        /// </summary>
        [ProtoMember(2, Name = @"country")]
        public List<ProtoCountry> Country { get; } = new List<ProtoCountry>();

        /// <summary>
        /// Logs only the country list. The payload type is left out.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(Country, nameof(Country));
        }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    /// <summary>
    /// Version request made up of the payload type alone.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoVersionReq : IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_VERSION_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_VERSION_REQ;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    /// <summary>
    /// Version response whose single data field is a required string.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoVersionRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_VERSION_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_VERSION_RES;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write this member even when it holds its default value,
        /// instead of omitting it.
        /// </summary>
        [ProtoMember(2, Name = "version", IsRequired = true)]
        public string Version { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Hands the version string to the builder under the property's own name.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Version, nameof(Version));
        }
    }

    /// <summary>
    /// Asset class list request made up of the payload type alone.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoAssetClassListReq : IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_ASSET_CLASS_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ASSET_CLASS_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    /// <summary>
    /// Response that carries a repeated list of ProtoAssetClass entries.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoAssetClassListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_ASSET_CLASS_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ASSET_CLASS_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Created with the object and has no setter, so callers fill it with Add instead of
        /// assigning a new list.
        /// </summary>
        [ProtoMember(2, Name = @"assetClass")]
        public List<ProtoAssetClass> AssetClass { get; } = new List<ProtoAssetClass>();

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Logs the asset class list through the builder's list overload.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.ListProperty(AssetClass, nameof(AssetClass));
        }
    }

    /// <summary>
    /// Event that carries one required long time value next to its payload type.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoNewMinuteEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_NEW_MINUTE_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_NEW_MINUTE_EVENT;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so a value of 0 is still written on the wire and not skipped as a default.
        /// </summary>
        [ProtoMember(2, Name = @"timeInMillis", IsRequired = true)]
        public long TimeInMillis { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(TimeInMillis, nameof(TimeInMillis));
        }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    /// <summary>
    /// Order list request bounded by two required long timestamps.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoOrderListReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_ORDER_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Both bounds are required plain longs, so unset values are sent as 0 instead of being
        /// omitted.
        /// </summary>
        [ProtoMember(2, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = @"toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Logs both bounds with the plain Property overload, unlike ProtoOrderManagerListReq,
        /// which uses TimestampProperty.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(FromTimestamp, nameof(FromTimestamp))
                .Property(ToTimestamp, nameof(ToTimestamp));
        }
    }

    /// <summary>
    /// Order list response holding the orders plus a HasMore flag.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoOrderListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_ORDER_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Repeated field 2, filled in place during deserialization because the list exists from
        /// construction.
        /// </summary>
        [ProtoMember(2, Name = @"order")]
        public List<ProtoOrder> Order { get; } = new List<ProtoOrder>();

        /// <summary>
        /// Required flag that is always written, including when false.
        /// </summary>
        [ProtoMember(3, Name = @"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs the count under the composed name "Order.Count" before the list itself. For 3
            // orders, the count entry is 3 under that label.
            protoLogger.Property(HasMore, nameof(HasMore))
                .Property(Order.Count, $"{nameof(Order)}.{nameof(Order.Count)}")
                .ListProperty(Order, nameof(Order));
        }
    }

    /// <summary>
    /// Per-trader request bounded by two timestamps, with an optional trader id. It takes part in
    /// the shared per-trader and history list request interfaces.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoOrderManagerListReq : IExtensible, IHasPayloadType, IProtoPerTraderListRequest, IProtoHistoryListReq, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_ORDER_MANAGER_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_MANAGER_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = @"toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        /// <summary>
        /// The getter returns 0 both when the trader id is unset and when it was set to 0.
        /// ShouldSerializeTraderId is the only way to tell these cases apart.
        /// </summary>
        [ProtoMember(4, Name = @"traderId")]
        public long TraderId
        {
            get => __pbn__TraderId ?? default(long);
            set => __pbn__TraderId = value;
        }
        /// <summary>
        /// Null means no trader id was given, so field 4 is left out of the serialized message.
        /// </summary>
        private long? __pbn__TraderId;
        public bool ShouldSerializeTraderId() => __pbn__TraderId != null;
        public void ResetTraderId() => __pbn__TraderId = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Passes the set flag next to TraderId so the builder receives the value and whether
            // it was assigned. The bounds go through TimestampProperty.
            protoLogger.Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId))
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp));
        }
    }

    /// <summary>
    /// Order manager list response with the same layout as ProtoOrderListRes: orders in field 2 and
    /// HasMore in field 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoOrderManagerListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_ORDER_MANAGER_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_MANAGER_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"order")]
        public List<ProtoOrder> Order { get; } = new List<ProtoOrder>();

        [ProtoMember(3, Name = @"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // nameof(Order.Count) yields just "Count". The count entry is therefore labelled
            // "Count" here, while ProtoOrderListRes uses "Order.Count".
            protoLogger.Property(HasMore, nameof(HasMore))
                .Property(Order.Count, nameof(Order.Count))
                .ListProperty(Order, nameof(Order));
        }
    }

    /// <summary>
    /// Tick data request with a quote type, a required time range, and optional symbol, symbol id
    /// and row limit. The range can also be set from DateTime values through IRangeable.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoGetTickDataReq : IExtensible, ILoggableProtoObject, IHasPayloadType, IRangeable<System.DateTime>
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_TICKDATA_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICKDATA_REQ;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Marked obsolete but still mapped to field 2. The getter returns an empty string when
        /// unset, and ShouldSerializeSymbol keeps an unset symbol off the wire.
        /// </summary>
        [global::System.Obsolete]
        [ProtoMember(2, Name = @"symbol")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Symbol
        {
            get => __pbn__Symbol ?? "";
            set => __pbn__Symbol = value;
        }
        private string __pbn__Symbol;
        public bool ShouldSerializeSymbol() => __pbn__Symbol != null;
        public void ResetSymbol() => __pbn__Symbol = null;

        /// <summary>
        /// Starts as BID on a new instance and is required, so a quote type is always written even
        /// if the caller never sets one.
        /// </summary>
        [ProtoMember(3, Name = @"type", IsRequired = true)]
        public ProtoQuoteType Type { get; set; } = ProtoQuoteType.BID;

        [ProtoMember(4, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(5, Name = @"toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        /// <summary>
        /// Optional numeric symbol id in field 6. It reads as 0 when unset and is written only
        /// after an explicit assignment.
        /// </summary>
        [ProtoMember(6, Name = @"symbolId")]
        public long SymbolId
        {
            get => __pbn__SymbolId ?? default(long);
            set => __pbn__SymbolId = value;
        }
        private long? __pbn__SymbolId;
        public bool ShouldSerializeSymbolId() => __pbn__SymbolId != null;
        public void ResetSymbolId() => __pbn__SymbolId = null;

        /// <summary>
        /// Optional row limit in field 7. An unset limit reads as 0 and is not sent, which is
        /// different from explicitly sending 0.
        /// </summary>
        [ProtoMember(7, Name = @"maxRows")]
        public int MaxRows
        {
            get => __pbn__MaxRows ?? default(int);
            set => __pbn__MaxRows = value;
        }
        private int? __pbn__MaxRows;
        public bool ShouldSerializeMaxRows() => __pbn__MaxRows != null;
        public void ResetMaxRows() => __pbn__MaxRows = null;

        /// <summary>
        /// Each optional field is logged with its ShouldSerialize flag, because the getters hide
        /// whether the field was assigned. The two range bounds go through TimestampProperty.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .Property(MaxRows, ShouldSerializeMaxRows(), nameof(MaxRows))
                .Property(Symbol, ShouldSerializeSymbol(), nameof(Symbol))
                .Property(SymbolId, ShouldSerializeSymbolId(), nameof(SymbolId))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp))
                .Property(Type, nameof(Type));
        }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Converts the DateTime with UnixTimeFormatHelper and stores the long result as the lower
        /// bound, replacing any earlier FromTimestamp.
        /// </summary>
        public void SetFrom(System.DateTime value)
        {
            FromTimestamp = Framework.Extension.Time.UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
        }

        /// <summary>
        /// Applies the same helper conversion to the upper bound. Calling SetFrom and then SetTo
        /// fills both required timestamp fields.
        /// </summary>
        public void SetTo(System.DateTime value)
        {
            ToTimestamp = Framework.Extension.Time.UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
        }
    }

    /// <summary>
    /// Tick data response that returns rows in chunks, with HasMore telling the IChunkyListResponse
    /// consumer whether the chunk is partial.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoGetTickDataRes : IExtensible, IHasPayloadType, IChunkyListResponse<ProtoTickData>, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_TICKDATA_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICKDATA_RES;
            set => __pbn__PayloadType = value;
        }
        private ProtoCSPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Repeated tick rows in field 2. The list is created with the object and filled in place.
        /// </summary>
        [ProtoMember(2, Name = @"tickData")]
        public List<ProtoTickData> TickData { get; } = new List<ProtoTickData>();

        [ProtoMember(3, Name = @"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Returns the TickData list instance itself, not a copy, so changes made through the
        /// returned IList change this message.
        /// </summary>
        public IList<ProtoTickData> GetItems()
        {
            return TickData;
        }

        /// <summary>
        /// Logs the HasMore flag and then the tick list. Unlike the order responses, no separate
        /// count entry is written.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(HasMore, nameof(HasMore))
                .ListProperty(TickData, nameof(TickData));
        }
    }
}
