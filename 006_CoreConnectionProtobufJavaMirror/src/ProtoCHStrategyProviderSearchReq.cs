/*
 * Defines the filter sent when searching strategy providers. Every filter field is optional.
 * Scalar, enum and string fields keep a nullable or null backing field, so the type can tell a
 * value that was set from one left at its default. The range filters are plain object references
 * that stay null until supplied. protobuf-net uses the ShouldSerialize methods to write only the
 * fields that were set, and Log passes the same flags to the builder.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyProviderSearchReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        [ProtoMember(2, IsRequired = false, Name = "strategyProviderId")]
        public long StrategyProviderId
        {
            // Reads 0 when unset. Assigning 0 explicitly makes ShouldSerializeStrategyProviderId
            // true, so a 0 id is written rather than omitted.
            get => __pbn__StrategyProviderId ?? default(long);
            set => __pbn__StrategyProviderId = value;
        }

        [ProtoMember(3, IsRequired = false, Name = "strategyProviderName", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string StrategyProviderName
        {
            // Reads "" when unset. Assigning null clears the backing field and returns the
            // property to the unset state: the getter gives "" again and
            // ShouldSerializeStrategyProviderName returns false.
            get => __pbn__StrategyProviderName ?? "";
            set => __pbn__StrategyProviderName = value;
        }

        [ProtoMember(4, IsRequired = false, Name = "userId")]
        public long UserId
        {
            get => __pbn__UserId ?? default(long);
            set => __pbn__UserId = value;
        }

        [ProtoMember(5, IsRequired = false, Name = "userNickname", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string UserNickname
        {
            get => __pbn__UserNickname ?? "";
            set => __pbn__UserNickname = value;
        }

        /// <summary>
        /// Range filters have no backing flag. A null reference means no filter, and protobuf-net
        /// does not write null members.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "commissionRate")]
        public ProtoIntRange CommissionRate { get; set; }

        [ProtoMember(7, IsRequired = false, Name = "live", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool Live
        {
            // Live reads false both when unset and when set to false. Only ShouldSerializeLive
            // separates the two cases, so assigning false still sends field 7 with the value
            // false.
            get => __pbn__Live ?? default(bool);
            set => __pbn__Live = value;
        }

        [ProtoMember(8, IsRequired = false, Name = "rank")]
        public ProtoLongRange Rank { get; set; }

        /// <summary>
        /// Fields 9 to 12 are ROI ranges that follow the same null-means-absent rule as
        /// CommissionRate.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = "roi")]
        public ProtoDoubleRange Roi { get; set; }

        [ProtoMember(10, IsRequired = false, Name = "commissionAdjustedRoi")]
        public ProtoDoubleRange CommissionAdjustedRoi { get; set; }

        [ProtoMember(11, IsRequired = false, Name = "roiEquityBased")]
        public ProtoDoubleRange RoiEquityBased { get; set; }

        [ProtoMember(12, IsRequired = false, Name = "commissionAdjustedRoiEquityBased")]
        public ProtoDoubleRange CommissionAdjustedRoiEquityBased { get; set; }

        [ProtoMember(13, IsRequired = false, Name = "period", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(ProtoCHStrategyPeriodType.STRATEGY_PROVIDER_PERIOD_ROI_ALL)]
        public ProtoCHStrategyPeriodType Period
        {
            // An unset period reads as STRATEGY_PROVIDER_PERIOD_ROI_ALL, matching the DefaultValue
            // attribute, but it is not written unless assigned.
            get => __pbn__Period ?? ProtoCHStrategyPeriodType.STRATEGY_PROVIDER_PERIOD_ROI_ALL;
            set => __pbn__Period = value;
        }

        [ProtoMember(14, IsRequired = false, Name = "plantId", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string PlantId
        {
            // PlantId and BrokerName follow the string rule above: they read "" when unset, and
            // assigning null resets them.
            get => __pbn__PlantId ?? "";
            set => __pbn__PlantId = value;
        }

        [ProtoMember(15, IsRequired = false, Name = "brokerName", DataFormat = ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_STRATEGY_PROVIDER_SEARCH_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Field 1 identifies the message; an unset value reads as
            // CH_STRATEGY_PROVIDER_SEARCH_REQ.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_STRATEGY_PROVIDER_SEARCH_REQ;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        /// <summary>
        /// Each optional scalar, enum or string has a backing field, a ShouldSerialize check and a
        /// Reset method. Reset sets the backing field to null, so the getter falls back to its
        /// default and the field stops being written.
        /// </summary>
        private long? __pbn__StrategyProviderId;
        public bool ShouldSerializeStrategyProviderId() => __pbn__StrategyProviderId != null;
        public void ResetStrategyProviderId() => __pbn__StrategyProviderId = default(long?);
        private string __pbn__StrategyProviderName;
        public bool ShouldSerializeStrategyProviderName() => __pbn__StrategyProviderName != null;
        public void ResetStrategyProviderName() => __pbn__StrategyProviderName = null;
        private long? __pbn__UserId;
        public bool ShouldSerializeUserId() => __pbn__UserId != null;
        public void ResetUserId() => __pbn__UserId = default(long?);
        private string __pbn__UserNickname;
        public bool ShouldSerializeUserNickname() => __pbn__UserNickname != null;
        public void ResetUserNickname() => __pbn__UserNickname = null;
        private bool? __pbn__Live;
        public bool ShouldSerializeLive() => __pbn__Live != null;
        public void ResetLive() => __pbn__Live = default(bool?);
        private ProtoCHStrategyPeriodType? __pbn__Period;
        public bool ShouldSerializePeriod() => __pbn__Period != null;
        public void ResetPeriod() => __pbn__Period = default(ProtoCHStrategyPeriodType?);
        private string __pbn__PlantId;
        public bool ShouldSerializePlantId() => __pbn__PlantId != null;
        public void ResetPlantId() => __pbn__PlantId = null;
        private string __pbn__BrokerName;
        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
        public void ResetBrokerName() => __pbn__BrokerName = null;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Members are logged in alphabetical order. Those with backing fields pass their set flag;
        /// the range objects pass only the reference, which may be null. UserNickname goes through
        /// SecureProperty rather than Property.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
            .Property(CommissionAdjustedRoi, nameof(CommissionAdjustedRoi))
            .Property(CommissionAdjustedRoiEquityBased, nameof(CommissionAdjustedRoiEquityBased))
            .Property(CommissionRate, nameof(CommissionRate))
            .Property(Live, ShouldSerializeLive(), nameof(Live))
            .Property(Period, ShouldSerializePeriod(), nameof(Period))
            .Property(PlantId, ShouldSerializePlantId(), nameof(PlantId))
            .Property(Rank, nameof(Rank))
            .Property(Roi, nameof(Roi))
            .Property(RoiEquityBased, nameof(RoiEquityBased))
            .Property(StrategyProviderId, ShouldSerializeStrategyProviderId(), nameof(StrategyProviderId))
            .Property(StrategyProviderName, ShouldSerializeStrategyProviderName(), nameof(StrategyProviderName))
            .Property(UserId, ShouldSerializeUserId(), nameof(UserId))
            .SecureProperty(UserNickname, ShouldSerializeUserNickname(), nameof(UserNickname));

        /// <summary>
        /// Exposes the payload enum as a uint for IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

}
