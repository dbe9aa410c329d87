/*
 * Defines the protobuf-net message that carries dealing settings: an always-manual flag, minimum
 * and maximum gap tolerances, a list of per-symbol entries, a manual deal timeout and the action
 * for that timeout. Each optional scalar keeps a nullable backing field. Its getter supplies a
 * default, while the matching ShouldSerialize method reports whether a value was ever set and
 * Reset makes it unset again. protobuf-net calls these methods by convention when writing, so only
 * fields that were set reach the wire. Log passes each of the five settings scalars with its
 * presence flag, then the symbol list.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoDealingSettingsUpdatedEvent : IExtensible, IHasPayloadType, IProtoDealingSetting, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from the wire that this class does not declare, so re-serializing
        /// keeps them; Extensible.GetExtensionObject creates it lazily, only when createIfMissing
        /// is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_DEALING_SETTINGS_UPDATED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            // Unset reads as PROTO_DEALING_SETTINGS_UPDATED_EVENT while ShouldSerializePayloadType
            // stays false, so a freshly built event omits tag 1 unless PayloadType is assigned,
            // even if it is assigned that same value.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEALING_SETTINGS_UPDATED_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"alwaysManualEnabled")]
        public bool AlwaysManualEnabled
        {
            // Setting false still stores a value, so ShouldSerializeAlwaysManualEnabled turns true
            // and false is written; only ResetAlwaysManualEnabled makes the field absent again.
            get => __pbn__AlwaysManualEnabled ?? default;
            set => __pbn__AlwaysManualEnabled = value;
        }
        public bool ShouldSerializeAlwaysManualEnabled() => __pbn__AlwaysManualEnabled != null;
        public void ResetAlwaysManualEnabled() => __pbn__AlwaysManualEnabled = null;
        private bool? __pbn__AlwaysManualEnabled;

        [ProtoMember(3, Name = @"minGapTolerance")]
        public int MinGapTolerance
        {
            get => __pbn__MinGapTolerance ?? default;
            set => __pbn__MinGapTolerance = value;
        }
        public bool ShouldSerializeMinGapTolerance() => __pbn__MinGapTolerance != null;
        public void ResetMinGapTolerance() => __pbn__MinGapTolerance = null;
        private int? __pbn__MinGapTolerance;

        [ProtoMember(4, Name = @"maxGapTolerance")]
        public int MaxGapTolerance
        {
            get => __pbn__MaxGapTolerance ?? default;
            set => __pbn__MaxGapTolerance = value;
        }
        public bool ShouldSerializeMaxGapTolerance() => __pbn__MaxGapTolerance != null;
        public void ResetMaxGapTolerance() => __pbn__MaxGapTolerance = null;
        private int? __pbn__MaxGapTolerance;

        [ProtoMember(5, Name = @"symbol")]
        public List<ProtoDealingSymbol> Symbol { get; } = new List<ProtoDealingSymbol>();

        [ProtoMember(6, Name = @"manualDealTimeout")]
        public long ManualDealTimeout
        {
            get => __pbn__ManualDealTimeout ?? default;
            set => __pbn__ManualDealTimeout = value;
        }
        public bool ShouldSerializeManualDealTimeout() => __pbn__ManualDealTimeout != null;
        public void ResetManualDealTimeout() => __pbn__ManualDealTimeout = null;
        private long? __pbn__ManualDealTimeout;

        [ProtoMember(7, Name = @"manualDealTimeoutAction"), DefaultValue(ProtoManualDealTimeoutAction.REJECT_RESET)]
        public ProtoManualDealTimeoutAction ManualDealTimeoutAction
        {
            // Unset reads as REJECT_RESET, matching the DefaultValue attribute.
            get => __pbn__ManualDealTimeoutAction ?? ProtoManualDealTimeoutAction.REJECT_RESET;
            set => __pbn__ManualDealTimeoutAction = value;
        }
        public bool ShouldSerializeManualDealTimeoutAction() => __pbn__ManualDealTimeoutAction != null;
        public void ResetManualDealTimeoutAction() => __pbn__ManualDealTimeoutAction = null;
        private ProtoManualDealTimeoutAction? __pbn__ManualDealTimeoutAction;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// PayloadType is not logged; the settings go in alphabetical order, and the symbol list
        /// goes last with ListPropertyOptions.CountOnly.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(AlwaysManualEnabled, ShouldSerializeAlwaysManualEnabled(), nameof(AlwaysManualEnabled))
            .Property(ManualDealTimeout, ShouldSerializeManualDealTimeout(), nameof(ManualDealTimeout))
            .Property(ManualDealTimeoutAction, ShouldSerializeManualDealTimeoutAction(), nameof(ManualDealTimeoutAction))
            .Property(MaxGapTolerance, ShouldSerializeMaxGapTolerance(), nameof(MaxGapTolerance))
            .Property(MinGapTolerance, ShouldSerializeMinGapTolerance(), nameof(MinGapTolerance))
            .ListProperty(Symbol, nameof(Symbol), ListPropertyOptions.CountOnly);
    }
}
