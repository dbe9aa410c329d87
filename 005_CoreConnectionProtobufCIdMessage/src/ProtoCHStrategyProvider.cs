/*
 * Carries a strategy provider's account, status and performance data as a protobuf-net message.
 * Most members are required and written on every serialize. RoiEquityBased and
 * CommissionAdjustedRoiEquityBased keep nullable backing fields checked by their ShouldSerialize
 * methods, and FollowersStats is an optional nested message. TradingStyle and PeriodRoi are
 * repeated fields over lists that exist from construction, and each PeriodRoi element is a
 * ProtoCHStrategyPeriodRoi.
 */
using System;
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyProvider : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"ctidTraderAccountId")]
        public long CtidTraderAccountId { get; set; }

        /// <summary>
        /// Required string with no initializer, so it is null on a new instance until assigned.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"commissionRate")]
        public int CommissionRate { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"utcCreateTimestamp")]
        public long UtcCreateTimestamp { get; set; }

        /// <summary>
        /// Created once with the instance and never replaced, since the property has only a getter.
        /// protobuf-net fills it by adding to this list when reading, and callers add items the
        /// same way. An empty list writes no entries for tag 6.
        /// </summary>
        private readonly List<ProtoCHTradingStyle> _tradingStyle = new List<ProtoCHTradingStyle>();

        [ProtoMember(6, Name = @"tradingStyle")]
        public List<ProtoCHTradingStyle> TradingStyle
        {
            get { return _tradingStyle; }
        }

        /// <summary>
        /// Because the member is required, a new instance sends STRATEGY_PROVIDER_STATUS_CREATED
        /// unless Status is assigned.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"status")]
        public ProtoCHStrategyProviderStatus Status { get; set; } = ProtoCHStrategyProviderStatus.STRATEGY_PROVIDER_STATUS_CREATED;

        [ProtoMember(8, IsRequired = true, Name = @"live")]
        public bool Live { get; set; }

        [ProtoMember(9, IsRequired = true, Name = @"deleted")]
        public bool Deleted { get; set; }

        [ProtoMember(10, IsRequired = true, Name = @"disabled")]
        public bool Disabled { get; set; }

        [ProtoMember(11, IsRequired = true, Name = @"userNickname")]
        public string UserNickname { get; set; }

        [ProtoMember(12, IsRequired = true, Name = @"plantId")]
        public string PlantId { get; set; }

        [ProtoMember(13, IsRequired = true, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }

        [ProtoMember(14, IsRequired = true, Name = @"traderRegistrationTimestamp")]
        public long TraderRegistrationTimestamp { get; set; }

        [ProtoMember(15, IsRequired = true, Name = @"leverage")]
        public int Leverage { get; set; }

        [ProtoMember(16, IsRequired = true, Name = @"rank")]
        public long Rank { get; set; }

        [ProtoMember(17, IsRequired = true, Name = @"balance")]
        public long Balance { get; set; }

        [ProtoMember(18, IsRequired = true, Name = @"balanceInUsd")]
        public long BalanceInUsd { get; set; }

        /// <summary>
        /// Tag 18 is followed by tag 20. Tags, not declaration order, identify fields on the wire,
        /// so existing numbers must stay as they are.
        /// </summary>
        [ProtoMember(20, IsRequired = true, Name = @"roi")]
        public double Roi { get; set; }

        [ProtoMember(21, IsRequired = true, Name = @"commissionAdjustedRoi")]
        public double CommissionAdjustedRoi { get; set; }

        /// <summary>
        /// Obsolete but still required, so it is written every time, as PLANT_STATUS_UNKNOWN unless
        /// assigned, and Log still reads it.
        /// </summary>
        [ProtoMember(22, IsRequired = true, Name = @"plantStatus")]
        [Obsolete]
        public ProtoCHPlantStatus PlantStatus { get; set; } = ProtoCHPlantStatus.PLANT_STATUS_UNKNOWN;

        /// <summary>
        /// Optional nested ProtoCHStrategyProviderFollowersStats with no ShouldSerialize method. A
        /// null reference leaves it off the wire, and Log passes it as is.
        /// </summary>
        [ProtoMember(23, Name = @"followersStats")]
        public ProtoCHStrategyProviderFollowersStats FollowersStats { get; set; }

        /// <summary>
        /// Unset and 0.0 both read as 0.0 through the getter. Only a set value, 0.0 included, is
        /// written, and ResetRoiEquityBased is the only way back to unset.
        /// </summary>
        private double? __pbn__RoiEquityBased;

        [ProtoMember(24, Name = @"roiEquityBased")]
        public double RoiEquityBased
        {
            get { return __pbn__RoiEquityBased ?? default(double); }
            set { __pbn__RoiEquityBased = value; }
        }

        public bool ShouldSerializeRoiEquityBased()
        {
            return __pbn__RoiEquityBased != null;
        }

        public void ResetRoiEquityBased()
        {
            __pbn__RoiEquityBased = null;
        }

        /// <summary>
        /// Same rules as RoiEquityBased, for tag 25.
        /// </summary>
        private double? __pbn__CommissionAdjustedRoiEquityBased;

        [ProtoMember(25, Name = @"commissionAdjustedRoiEquityBased")]
        public double CommissionAdjustedRoiEquityBased
        {
            get { return __pbn__CommissionAdjustedRoiEquityBased ?? default(double); }
            set { __pbn__CommissionAdjustedRoiEquityBased = value; }
        }

        public bool ShouldSerializeCommissionAdjustedRoiEquityBased()
        {
            return __pbn__CommissionAdjustedRoiEquityBased != null;
        }

        public void ResetCommissionAdjustedRoiEquityBased()
        {
            __pbn__CommissionAdjustedRoiEquityBased = null;
        }

        /// <summary>
        /// Same lifetime as _tradingStyle: one list per instance, filled by adding. Each element is
        /// written as its own tag 26 entry, in list order.
        /// </summary>
        private readonly List<ProtoCHStrategyPeriodRoi> _periodRoi = new List<ProtoCHStrategyPeriodRoi>();

        [ProtoMember(26, Name = @"periodRoi")]
        public List<ProtoCHStrategyPeriodRoi> PeriodRoi
        {
            get { return _periodRoi; }
        }

        /// <summary>
        /// Calls follow alphabetical order of property name. Balance, BalanceInUsd and UserNickname
        /// go through SecureProperty, the two lists through ListProperty, and the two timestamps
        /// through TimestampProperty. Only the two equity-based ROI values carry a set flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .SecureProperty(Balance, nameof(Balance))
                .SecureProperty(BalanceInUsd, nameof(BalanceInUsd))
                .Property(CommissionAdjustedRoi, nameof(CommissionAdjustedRoi))
                .Property(CommissionAdjustedRoiEquityBased, ShouldSerializeCommissionAdjustedRoiEquityBased(),
                    nameof(CommissionAdjustedRoiEquityBased))
                .Property(CommissionRate, nameof(CommissionRate))
                .Property(CtidTraderAccountId, nameof(CtidTraderAccountId))
                .Property(Deleted, nameof(Deleted))
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(Disabled, nameof(Disabled))
                .Property(FollowersStats, nameof(FollowersStats))
                .Property(Leverage, nameof(Leverage))
                .Property(Live, nameof(Live))
                .ListProperty(PeriodRoi, nameof(PeriodRoi))
                .Property(PlantId, nameof(PlantId))
                .Property(PlantStatus, nameof(PlantStatus))
                .Property(Rank, nameof(Rank))
                .Property(Roi, nameof(Roi))
                .Property(RoiEquityBased, ShouldSerializeRoiEquityBased(), nameof(RoiEquityBased))
                .Property(Status, nameof(Status))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .TimestampProperty(TraderRegistrationTimestamp, nameof(TraderRegistrationTimestamp))
                .ListProperty(TradingStyle, nameof(TradingStyle))
                .SecureProperty(UserNickname, nameof(UserNickname))
                .TimestampProperty(UtcCreateTimestamp, nameof(UtcCreateTimestamp));
        }
    }
}
