/*
 * Defines the protobuf-net message classes for several request/response pairs: range bars,
 * trendbar subscribe and unsubscribe, the current tickbar, enabling and disabling stale-quote
 * filtering, and spot-timestamp unsubscribe. Each class puts PayloadType in field 1. Its getter
 * falls back to that class's own enum value when nothing was set, and the value is exposed as a
 * uint through IHasPayloadType so a dispatcher can read it without knowing the concrete type.
 * Optional fields keep a nullable backing field with ShouldSerializeX/ResetX methods, which
 * protobuf-net calls to decide whether to write the field, so "never set" stays distinct from "set
 * to the default". The requests and the range-bar response implement Log, which feeds values and
 * presence flags to an IProtoLogBuilder. The responses that carry nothing but PayloadType do not
 * implement Log.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Range-bar request. SymbolId, Height and ToTimestamp are required, while Count and
    /// FromTimestamp are optional and their presence is tracked. Field tags go 1 to 5 and then 7,
    /// so tag 6 is unused here, and a tag-6 value read off the wire ends up in the extension data.
    /// </summary>
    [ProtoContract]
    public class ProtoGetRangebarReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds fields read from the wire that match no member of this class.
        /// Extensible.GetExtensionObject creates the holder lazily, and only when createIfMissing
        /// is true. Every class in this file repeats this pattern.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The getter returns PROTO_GET_RANGE_REQ while the backing field is null, so a freshly
        /// constructed request already reports the right type. The same fallback pattern is used by
        /// every class below, each with its own enum value.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_GET_RANGE_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_RANGE_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Returns true only once the setter has run, even if it stored the same value as the
        /// fallback. ResetPayloadType clears it back to null, so the field is then left off the
        /// wire again.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is zero, so the receiver
        /// always sees an explicit SymbolId.
        /// </summary>
        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public ulong SymbolId { get; set; }

        [ProtoMember(3, Name = @"height", IsRequired = true)]
        public uint Height { get; set; }

        [ProtoMember(4, Name = @"toTimestamp", IsRequired = true)]
        public ulong ToTimestamp { get; set; }

        /// <summary>
        /// When unset, the getter returns 0, so a read of Count cannot tell "sent as 0" from "not
        /// sent". Check ShouldSerializeCount for that.
        /// </summary>
        [ProtoMember(5, Name = @"count", IsRequired = false)]
        public uint Count
        {
            get => __pbn__Count.GetValueOrDefault();
            set => __pbn__Count = value;
        }
        public bool ShouldSerializeCount() => __pbn__Count != null;
        public void ResetCount() => __pbn__Count = null;
        private uint? __pbn__Count;

        /// <summary>
        /// Follows the same optional pattern as Count. An unset FromTimestamp reads as 0 and is not
        /// serialized, and ResetFromTimestamp returns it to that state.
        /// </summary>
        [ProtoMember(7, Name = @"fromTimestamp", IsRequired = false)]
        public ulong FromTimestamp
        {
            get => __pbn__FromTimestamp.GetValueOrDefault();
            set => __pbn__FromTimestamp = value;
        }
        public bool ShouldSerializeFromTimestamp() => __pbn__FromTimestamp != null;
        public void ResetFromTimestamp() => __pbn__FromTimestamp = null;
        private ulong? __pbn__FromTimestamp;

        /// <summary>
        /// Optional fields are passed together with their ShouldSerialize flag so the builder knows
        /// whether they were present. Required fields are passed without a flag. The calls are
        /// chained in alphabetical order of log name, not in tag order, and both timestamps go
        /// through TimestampProperty.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Count, ShouldSerializeCount(), logName: "Count")
                .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), logName: "FromTimestamp")
                .Property(Height, logName: "Height")
                .Property(SymbolId, logName: "SymbolId")
                .TimestampProperty(ToTimestamp, logName: "ToTimestamp");
        }

        /// <summary>
        /// Casts the enum to uint. Because this reads the public getter, an unset PayloadType
        /// yields the class's own default value rather than 0.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }

    /// <summary>
    /// Range-bar response. It carries a repeated list of bars, an optional ErrorCode and a required
    /// HasMore flag.
    /// </summary>
    [ProtoContract]
    public class ProtoGetRangebarRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_GET_RANGE_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_RANGE_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// This property is get-only and initialized at construction, so it is never null. On
        /// deserialize protobuf-net adds items to this same list, and an empty list writes no
        /// entries.
        /// </summary>
        [ProtoMember(2, Name = @"rangebar")]
        public List<ProtoRangebar> Rangebar { get; } = new List<ProtoRangebar>();

        /// <summary>
        /// The getter turns an unset value into "", so an empty ErrorCode cannot tell "absent" from
        /// "sent empty"; use ShouldSerializeErrorCode for that. Assigning null through the setter
        /// makes the field unset again.
        /// </summary>
        [ProtoMember(3, Name = @"errorCode", IsRequired = false), DefaultValue("")]
        public string ErrorCode
        {
            get => __pbn__ErrorCode ?? "";
            set => __pbn__ErrorCode = value;
        }
        public bool ShouldSerializeErrorCode() => __pbn__ErrorCode != null;
        public void ResetErrorCode() => __pbn__ErrorCode = null;
        private string __pbn__ErrorCode;

        /// <summary>
        /// Because it is required, HasMore is written even when false, so the receiver always gets
        /// an explicit value.
        /// </summary>
        [ProtoMember(4, Name = @"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        /// <summary>
        /// ErrorCode is logged with its presence flag, HasMore is logged unconditionally, and the
        /// bar list goes through ListProperty.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ErrorCode, ShouldSerializeErrorCode(), logName: "ErrorCode")
                .Property(HasMore, logName: "HasMore")
                .ListProperty(Rangebar, logName: "Rangebar");
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }

    /// <summary>
    /// Trendbar subscription request. It carries the symbol both as an obsolete string (tag 2) and
    /// as a numeric SymbolId (tag 4), and both are optional. Period is required.
    /// </summary>
    [ProtoContract]
    public class ProtoSubscribeTrendbarsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_TRENDBARS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBSCRIBE_TRENDBARS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The Obsolete attribute only affects compile-time use of this property. protobuf-net
        /// still maps tag 2, so a Symbol that was set is serialized, and Log still reads it.
        /// </summary>
        [ProtoMember(2, Name = @"symbol"), DefaultValue("")]
        [System.Obsolete]
        public string Symbol
        {
            get => __pbn__Symbol ?? "";
            set => __pbn__Symbol = value;
        }
        public bool ShouldSerializeSymbol() => __pbn__Symbol != null;
        public void ResetSymbol() => __pbn__Symbol = null;
        private string __pbn__Symbol;

        /// <summary>
        /// The initializer makes a new instance hold M1 without any assignment. Since the field is
        /// required, that value is written whenever the caller leaves Period alone.
        /// </summary>
        [ProtoMember(3, Name = @"period", IsRequired = true)]
        public ProtoTrendbarPeriod Period { get; set; } = ProtoTrendbarPeriod.M1;

        /// <summary>
        /// This SymbolId is a signed long, unlike the ulong SymbolId on the range-bar, tickbar,
        /// filtering and spot-timestamp requests, so passing an id between them needs a conversion.
        /// When unset it reads as 0.
        /// </summary>
        [ProtoMember(4, Name = @"symbolId", IsRequired = false)]
        public long SymbolId
        {
            get => __pbn__SymbolId.GetValueOrDefault();
            set => __pbn__SymbolId = value;
        }
        public bool ShouldSerializeSymbolId() => __pbn__SymbolId != null;
        public void ResetSymbolId() => __pbn__SymbolId = null;
        private long? __pbn__SymbolId;

        /// <summary>
        /// Reads false when unset, which is also its declared DefaultValue.
        /// ShouldSerializeSendOnlyFirstTick tells an explicit false apart from absence.
        /// </summary>
        [ProtoMember(5, Name = @"sendOnlyFirstTick", IsRequired = false), DefaultValue(false)]
        public bool SendOnlyFirstTick
        {
            get => __pbn__SendOnlyFirstTick.GetValueOrDefault();
            set => __pbn__SendOnlyFirstTick = value;
        }
        public bool ShouldSerializeSendOnlyFirstTick() => __pbn__SendOnlyFirstTick != null;
        public void ResetSendOnlyFirstTick() => __pbn__SendOnlyFirstTick = null;
        private bool? __pbn__SendOnlyFirstTick;

        /// <summary>
        /// Period is logged unconditionally. SendOnlyFirstTick, Symbol and SymbolId are each logged
        /// with their own presence flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Period, logName: "Period")
                .Property(SendOnlyFirstTick, ShouldSerializeSendOnlyFirstTick(), logName: "SendOnlyFirstTick")
                .Property(Symbol, ShouldSerializeSymbol(), logName: "Symbol")
                .Property(SymbolId, ShouldSerializeSymbolId(), logName: "SymbolId");
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }

    /// <summary>
    /// Subscription response. Apart from unknown-field extension data its body is only PayloadType,
    /// so it implements no Log.
    /// </summary>
    [ProtoContract]
    public class ProtoSubscribeTrendbarsRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_TRENDBARS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBSCRIBE_TRENDBARS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }

    /// <summary>
    /// Unsubscribe counterpart of the subscription request, with the same Symbol/Period/SymbolId
    /// layout and tags but no SendOnlyFirstTick.
    /// </summary>
    [ProtoContract]
    public class ProtoUnsubscribeTrendbarsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_TRENDBARS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UNSUBSCRIBE_TRENDBARS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Follows the same obsolete-but-still-mapped pattern as the subscription request's Symbol,
        /// and an unset value reads as "".
        /// </summary>
        [ProtoMember(2, Name = @"symbol"), DefaultValue("")]
        [System.Obsolete]
        public string Symbol
        {
            get => __pbn__Symbol ?? "";
            set => __pbn__Symbol = value;
        }
        public bool ShouldSerializeSymbol() => __pbn__Symbol != null;
        public void ResetSymbol() => __pbn__Symbol = null;
        private string __pbn__Symbol;

        /// <summary>
        /// Required, and M1 by initializer, so an untouched instance always sends M1.
        /// </summary>
        [ProtoMember(3, Name = @"period", IsRequired = true)]
        public ProtoTrendbarPeriod Period { get; set; } = ProtoTrendbarPeriod.M1;

        /// <summary>
        /// Signed long with optional presence, matching the subscription request's SymbolId.
        /// </summary>
        [ProtoMember(4, Name = @"symbolId", IsRequired = false)]
        public long SymbolId
        {
            get => __pbn__SymbolId.GetValueOrDefault();
            set => __pbn__SymbolId = value;
        }
        public bool ShouldSerializeSymbolId() => __pbn__SymbolId != null;
        public void ResetSymbolId() => __pbn__SymbolId = null;
        private long? __pbn__SymbolId;

        /// <summary>
        /// Period is logged unconditionally, while Symbol and SymbolId are logged with their
        /// presence flags.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Period, logName: "Period")
                .Property(Symbol, ShouldSerializeSymbol(), logName: "Symbol")
                .Property(SymbolId, ShouldSerializeSymbolId(), logName: "SymbolId");
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }

    /// <summary>
    /// Unsubscribe response, carrying only PayloadType.
    /// </summary>
    [ProtoContract]
    public class ProtoUnsubscribeTrendbarsRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_TRENDBARS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UNSUBSCRIBE_TRENDBARS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }

    /// <summary>
    /// Current-tickbar request. SymbolId and Period are both required, so both are always written.
    /// </summary>
    [ProtoContract]
    public class ProtoCurrentTickbarReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_CURRENT_TICKBAR_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CURRENT_TICKBAR_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public ulong SymbolId { get; set; }

        /// <summary>
        /// The initializer gives a new instance T2, and because the field is required, T2 is sent
        /// when the caller never sets Period.
        /// </summary>
        [ProtoMember(3, Name = @"period", IsRequired = true)]
        public ProtoTickbarPeriod Period { get; set; } = ProtoTickbarPeriod.T2;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Both fields are required, so neither call passes a presence flag. The arguments are
        /// given positionally, unlike the named logName arguments in the classes above.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(SymbolId, "SymbolId")
                .Property(Period, "Period");
        }
    }

    /// <summary>
    /// Request to enable stale-quote filtering. Its only payload is the required SymbolId.
    /// </summary>
    [ProtoContract]
    public class ProtoEnableStaleQuotesFilteringReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_ENABLE_STALE_QUOTES_FILTERING_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ENABLE_STALE_QUOTES_FILTERING_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public ulong SymbolId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Logs the single required SymbolId with no presence flag.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(SymbolId, "SymbolId");
        }
    }

    /// <summary>
    /// Response to the enable request. It carries only PayloadType and implements no Log.
    /// </summary>
    [ProtoContract]
    public class ProtoEnableStaleQuotesFilteringRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_ENABLE_STALE_QUOTES_FILTERING_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ENABLE_STALE_QUOTES_FILTERING_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }

    /// <summary>
    /// Request to disable stale-quote filtering. It has the same single required SymbolId as the
    /// enable request but its own PayloadType fallback.
    /// </summary>
    [ProtoContract]
    public class ProtoDisableStaleQuotesFilteringReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_DISABLE_STALE_QUOTES_FILTERING_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DISABLE_STALE_QUOTES_FILTERING_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public ulong SymbolId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Logs only the required SymbolId, as the enable request does.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(SymbolId, "SymbolId");
        }
    }

    /// <summary>
    /// Response to the disable request, with PayloadType as its only field.
    /// </summary>
    [ProtoContract]
    public class ProtoDisableStaleQuotesFilteringRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_DISABLE_STALE_QUOTES_FILTERING_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DISABLE_STALE_QUOTES_FILTERING_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }

    /// <summary>
    /// Spot-timestamp unsubscribe request keyed by a required ulong SymbolId.
    /// </summary>
    [ProtoContract]
    public class ProtoUnsubscribeSpotTimestampReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SPOT_TIMESTAMP_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SPOT_TIMESTAMP_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public ulong SymbolId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Like the other single-field requests, it logs SymbolId without a presence flag.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(SymbolId, "SymbolId");
        }
    }

    /// <summary>
    /// Response to the spot-timestamp unsubscribe. Its body is PayloadType alone, which falls back
    /// to PROTO_UNSUBSCRIBE_SPOT_TIMESTAMP_RES when unset.
    /// </summary>
    [ProtoContract]
    public class ProtoUnsubscribeSpotTimestampRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SPOT_TIMESTAMP_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SPOT_TIMESTAMP_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
