/*
 * Defines protobuf-net contracts for two request/response exchanges: one reads the dealing
 * settings and one updates them. Each message stamps tag 1 with its own payload-type constant and
 * also exposes it as uint through IHasPayloadType. The read response carries the settings with
 * every scalar field required. The update request reuses the same tag numbers 2 to 7 but keeps
 * each scalar's presence in a nullable backing field, so a caller can set any subset. Unknown
 * fields met while decoding are kept in a per-instance extension store and written back out, and
 * the two messages with content describe themselves to an IProtoLogBuilder.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class ProtoDealingSettingsReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Holds fields the contract does not declare; it stays null until protobuf-net asks for it
        /// with createIfMissing true, as happens when a decoded message contains unknown tags.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Explicit interface implementation, so the extension store is reachable only through
        /// IExtensible; Extensible.GetExtensionObject creates the store through the ref parameter
        /// when createIfMissing is true and otherwise may return null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means the payload type was never set or the decoded message had no tag 1; the
        /// getter then falls back to PROTO_DEALING_SETTINGS_REQ, the same value as the DefaultValue
        /// attribute.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_DEALING_SETTINGS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEALING_SETTINGS_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net calls this to decide whether to write tag 1, so an unset payload type stays
        /// off the wire even though the getter reports a value; assigning the default constant
        /// explicitly makes it written.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Clears presence: afterwards the getter returns the fallback constant again and
        /// ShouldSerializePayloadType returns false.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Converts the enum to uint in a checked context, so a value outside uint range throws
        /// OverflowException instead of wrapping; because of the getter fallback, an unset field
        /// still yields the request constant here.
        /// </summary>
        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [global::ProtoBuf.ProtoContract()]
    public class ProtoDealingSettingsRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Same presence pattern as the request, with PROTO_DEALING_SETTINGS_RES as the fallback,
        /// so a response decoded without tag 1 still reports its own type.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_DEALING_SETTINGS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEALING_SETTINGS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write tags 2, 3, 4 and 6 even when they hold false or 0,
        /// so a reader always receives them; these plain auto-properties keep no presence state of
        /// their own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"alwaysManualEnabled")]
        public bool AlwaysManualEnabled { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"minGapTolerance")]
        public int MinGapTolerance { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"maxGapTolerance")]
        public int MaxGapTolerance { get; set; }

        /// <summary>
        /// Repeated field backed by a getter-only list that is created with the instance, so it is
        /// never null and decoding appends into it; an empty list writes no tag 5 entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"symbol")]
        public List<ProtoDealingSymbol> Symbol { get; } = new List<ProtoDealingSymbol>();

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"manualDealTimeout")]
        public long ManualDealTimeout { get; set; }

        /// <summary>
        /// Optional enum with a nullable backing field: when unset, the getter yields REJECT_RESET
        /// and the field is not written, so a reader that gets no tag 7 also sees REJECT_RESET.
        /// </summary>
        private ProtoManualDealTimeoutAction? __pbn__ManualDealTimeoutAction;
        [global::ProtoBuf.ProtoMember(7, Name = @"manualDealTimeoutAction")]
        [global::System.ComponentModel.DefaultValue(ProtoManualDealTimeoutAction.REJECT_RESET)]
        public ProtoManualDealTimeoutAction ManualDealTimeoutAction
        {
            get => __pbn__ManualDealTimeoutAction ?? ProtoManualDealTimeoutAction.REJECT_RESET;
            set => __pbn__ManualDealTimeoutAction = value;
        }
        public bool ShouldSerializeManualDealTimeoutAction() => __pbn__ManualDealTimeoutAction != null;
        public void ResetManualDealTimeoutAction() => __pbn__ManualDealTimeoutAction = null;

        /// <summary>
        /// Passes properties to the builder in alphabetical order rather than tag order, with
        /// Symbol last. Only ManualDealTimeoutAction also gets its ShouldSerialize result, because
        /// the other scalars are required and have no presence to report.
        /// </summary>
        public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
                .Property(AlwaysManualEnabled, nameof(AlwaysManualEnabled))
                        .Property(ManualDealTimeout, nameof(ManualDealTimeout))
                        .Property(ManualDealTimeoutAction, ShouldSerializeManualDealTimeoutAction(), nameof(ManualDealTimeoutAction))
                        .Property(MaxGapTolerance, nameof(MaxGapTolerance))
                        .Property(MinGapTolerance, nameof(MinGapTolerance))
                   .ListProperty(Symbol, nameof(Symbol), global::Core.Connection.Protobuf.Common.ListPropertyOptions.None);
        }

        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [global::ProtoBuf.ProtoContract()]
    public class ProtoUpdateDealingSettingsReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_UPDATE_DEALING_SETTINGS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UPDATE_DEALING_SETTINGS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Unlike the response, every scalar here is optional and has a nullable backing field. An
        /// unset value reads as false or 0, so use the ShouldSerialize method, not the getter, to
        /// tell an omitted field from an explicit false or 0.
        /// </summary>
        private bool? __pbn__AlwaysManualEnabled;
        [global::ProtoBuf.ProtoMember(2, Name = @"alwaysManualEnabled")]
        public bool AlwaysManualEnabled
        {
            get => __pbn__AlwaysManualEnabled ?? default;
            set => __pbn__AlwaysManualEnabled = value;
        }
        public bool ShouldSerializeAlwaysManualEnabled() => __pbn__AlwaysManualEnabled != null;
        public void ResetAlwaysManualEnabled() => __pbn__AlwaysManualEnabled = null;

        /// <summary>
        /// Declared before tags 3 and 4 but carries tag 5. protobuf-net matches members by tag
        /// number, not declaration order, so moving this line changes nothing on the wire, while
        /// changing the number changes the wire format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"symbol")]
        public List<ProtoDealingSymbol> Symbol { get; } = new List<ProtoDealingSymbol>();

        /// <summary>
        /// Example: setting only MinGapTolerance = 5 writes tag 3 alone, plus any Symbol entries.
        /// MaxGapTolerance then reads 0 and ShouldSerializeMaxGapTolerance returns false.
        /// </summary>
        private int? __pbn__MinGapTolerance;
        [global::ProtoBuf.ProtoMember(3, Name = @"minGapTolerance")]
        public int MinGapTolerance
        {
            get => __pbn__MinGapTolerance ?? default;
            set => __pbn__MinGapTolerance = value;
        }
        public bool ShouldSerializeMinGapTolerance() => __pbn__MinGapTolerance != null;
        public void ResetMinGapTolerance() => __pbn__MinGapTolerance = null;

        private int? __pbn__MaxGapTolerance;
        [global::ProtoBuf.ProtoMember(4, Name = @"maxGapTolerance")]
        public int MaxGapTolerance
        {
            get => __pbn__MaxGapTolerance ?? default;
            set => __pbn__MaxGapTolerance = value;
        }
        public bool ShouldSerializeMaxGapTolerance() => __pbn__MaxGapTolerance != null;
        public void ResetMaxGapTolerance() => __pbn__MaxGapTolerance = null;

        /// <summary>
        /// Tag 6 is optional here but required in ProtoDealingSettingsRes; an explicit 0 is still
        /// written, because presence, not the value, decides.
        /// </summary>
        private long? __pbn__ManualDealTimeout;
        [global::ProtoBuf.ProtoMember(6, Name = @"manualDealTimeout")]
        public long ManualDealTimeout
        {
            get => __pbn__ManualDealTimeout ?? default;
            set => __pbn__ManualDealTimeout = value;
        }
        public bool ShouldSerializeManualDealTimeout() => __pbn__ManualDealTimeout != null;
        public void ResetManualDealTimeout() => __pbn__ManualDealTimeout = null;

        private ProtoManualDealTimeoutAction? __pbn__ManualDealTimeoutAction;
        [global::ProtoBuf.ProtoMember(7, Name = @"manualDealTimeoutAction")]
        [global::System.ComponentModel.DefaultValue(ProtoManualDealTimeoutAction.REJECT_RESET)]
        public ProtoManualDealTimeoutAction ManualDealTimeoutAction
        {
            get => __pbn__ManualDealTimeoutAction ?? ProtoManualDealTimeoutAction.REJECT_RESET;
            set => __pbn__ManualDealTimeoutAction = value;
        }
        public bool ShouldSerializeManualDealTimeoutAction() => __pbn__ManualDealTimeoutAction != null;
        public void ResetManualDealTimeoutAction() => __pbn__ManualDealTimeoutAction = null;

        /// <summary>
        /// Uses the same alphabetical order as the response's Log, but every scalar comes with its
        /// ShouldSerialize flag, so the builder receives presence for each optional field.
        /// </summary>
        public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
                .Property(AlwaysManualEnabled, ShouldSerializeAlwaysManualEnabled(), nameof(AlwaysManualEnabled))
                        .Property(ManualDealTimeout, ShouldSerializeManualDealTimeout(), nameof(ManualDealTimeout))
                        .Property(ManualDealTimeoutAction, ShouldSerializeManualDealTimeoutAction(), nameof(ManualDealTimeoutAction))
                        .Property(MaxGapTolerance, ShouldSerializeMaxGapTolerance(), nameof(MaxGapTolerance))
                        .Property(MinGapTolerance, ShouldSerializeMinGapTolerance(), nameof(MinGapTolerance))
                   .ListProperty(Symbol, nameof(Symbol), global::Core.Connection.Protobuf.Common.ListPropertyOptions.None);
        }

        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [global::ProtoBuf.ProtoContract()]
    public class ProtoUpdateDealingSettingsRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Carries nothing beyond its payload type, so an empty encoding decodes to a message whose
        /// PayloadType reads PROTO_UPDATE_DEALING_SETTINGS_RES.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_UPDATE_DEALING_SETTINGS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UPDATE_DEALING_SETTINGS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
