/*
 * Defines a protobuf-net message describing a strategy provider: identity, naming, commission,
 * timestamps, status flags, balance and return figures, nested follower statistics and per-period
 * return entries. Most members are required and written every time. The few optional scalars keep
 * nullable backing fields with ShouldSerialize and Reset methods, so an unassigned value is
 * omitted rather than sent as 0. The two repeated members are getter-only lists created with the
 * object, which protobuf-net fills in place while reading, and Log forwards every member to a
 * proto log builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using Core.Connection.Protobuf.JavaMirror.Messages;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyProvider : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Storage for unknown wire fields, kept so they are written out again when the message is
        /// re-serialized.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null in any of these three backing fields means the matching optional field is absent.
        /// </summary>
        private double? __pbn__RoiEquityBased;
        private double? __pbn__CommissionAdjustedRoiEquityBased;
        private int? __pbn__LeverageInCents;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        [ProtoMember(2, Name = "ctidTraderAccountId", IsRequired = true)]
        public long CtidTraderAccountId { get; set; }

        /// <summary>
        /// A new instance holds null here; this string has no default and no presence tracking.
        /// </summary>
        [ProtoMember(3, Name = "strategyProviderName", IsRequired = true)]
        public string StrategyProviderName { get; set; }

        [ProtoMember(4, Name = "commissionRate", IsRequired = true)]
        public int CommissionRate { get; set; }

        /// <summary>
        /// Timestamps are plain longs. Log formats this one and TraderRegistrationTimestamp through
        /// TimestampProperty.
        /// </summary>
        [ProtoMember(5, Name = "utcCreateTimestamp", IsRequired = true)]
        public long UtcCreateTimestamp { get; set; }

        /// <summary>
        /// Field 6 is declared near the end of the class as TradingStyle; tag numbers, not
        /// declaration order, fix the wire layout.
        /// </summary>
        [ProtoMember(7, Name = "status", IsRequired = true)]
        public ProtoCHStrategyProviderStatus Status { get; set; } = ProtoCHStrategyProviderStatus.STRATEGY_PROVIDER_STATUS_CREATED;

        [ProtoMember(8, Name = "live", IsRequired = true)]
        public bool Live { get; set; }

        [ProtoMember(9, Name = "deleted", IsRequired = true)]
        public bool Deleted { get; set; }

        [ProtoMember(10, Name = "disabled", IsRequired = true)]
        public bool Disabled { get; set; }

        [ProtoMember(11, Name = "userNickname", IsRequired = true)]
        public string UserNickname { get; set; }

        [ProtoMember(12, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(13, Name = "depositCurrency", IsRequired = true)]
        public string DepositCurrency { get; set; }

        [ProtoMember(14, Name = "traderRegistrationTimestamp", IsRequired = true)]
        public long TraderRegistrationTimestamp { get; set; }

        [ProtoMember(15, Name = "leverage", IsRequired = true)]
        public int Leverage { get; set; }

        [ProtoMember(16, Name = "rank", IsRequired = true)]
        public long Rank { get; set; }

        [ProtoMember(17, Name = "balance", IsRequired = true)]
        public long Balance { get; set; }

        [ProtoMember(20, Name = "roi", IsRequired = true)]
        public double Roi { get; set; }

        [ProtoMember(21, Name = "commissionAdjustedRoi", IsRequired = true)]
        public double CommissionAdjustedRoi { get; set; }

        /// <summary>
        /// Defaults to PLANT_STATUS_UNKNOWN on a new instance until assigned or read from field 22.
        /// </summary>
        [ProtoMember(22, Name = "plantStatus", IsRequired = true)]
        public ProtoCHPlantStatus PlantStatus { get; set; } = ProtoCHPlantStatus.PLANT_STATUS_UNKNOWN;

        /// <summary>
        /// Optional nested message with no separate presence flag. Null means absent, and it stays
        /// null until assigned or read.
        /// </summary>
        [ProtoMember(23, Name = "followersStats", IsRequired = false)]
        public ProtoCHStrategyProviderFollowersStats FollowersStats { get; set; }

        [ProtoMember(24, Name = "roiEquityBased", IsRequired = false)]
        public double RoiEquityBased
        {
          // Returns 0.0 while unassigned, so a zero here may mean either an absent field or a real
          // zero; check ShouldSerializeRoiEquityBased.
          get => this.__pbn__RoiEquityBased.GetValueOrDefault();
          set => this.__pbn__RoiEquityBased = new double?(value);
        }
        public bool ShouldSerializeRoiEquityBased()
          => this.__pbn__RoiEquityBased.HasValue;
        public void ResetRoiEquityBased()
          => this.__pbn__RoiEquityBased = new double?();

        [ProtoMember(25, Name = "commissionAdjustedRoiEquityBased", IsRequired = false)]
        public double CommissionAdjustedRoiEquityBased
        {
          get => this.__pbn__CommissionAdjustedRoiEquityBased.GetValueOrDefault();
          set => this.__pbn__CommissionAdjustedRoiEquityBased = new double?(value);
        }
        public bool ShouldSerializeCommissionAdjustedRoiEquityBased()
          => this.__pbn__CommissionAdjustedRoiEquityBased.HasValue;
        public void ResetCommissionAdjustedRoiEquityBased()
          => this.__pbn__CommissionAdjustedRoiEquityBased = new double?();

        /// <summary>
        /// Getter-only and created with the instance, so it is never null and callers add items
        /// rather than replace the list. Each element is written as its own field 26 entry, so an
        /// empty list writes nothing.
        /// </summary>
        [ProtoMember(26, Name = "periodRoi", IsRequired = false)]
        public List<ProtoCHStrategyPeriodRoi> PeriodRoi { get; } = new List<ProtoCHStrategyPeriodRoi>();

        /// <summary>
        /// Same presence pattern: assigning 0 makes field 27 be written as 0, while
        /// ResetLeverageInCents removes it from the output.
        /// </summary>
        [ProtoMember(27, Name = "leverageInCents", IsRequired = false)]
        public int LeverageInCents
        {
          get => this.__pbn__LeverageInCents.GetValueOrDefault();
          set => this.__pbn__LeverageInCents = new int?(value);
        }
        public bool ShouldSerializeLeverageInCents()
          => this.__pbn__LeverageInCents.HasValue;
        public void ResetLeverageInCents()
          => this.__pbn__LeverageInCents = new int?();

        /// <summary>
        /// Repeated enum field with the same getter-only list handling as PeriodRoi.
        /// </summary>
        [ProtoMember(6, Name = "tradingStyle", IsRequired = false)]
        public List<ProtoCHTradingStyle> TradingStyle { get; } = new List<ProtoCHTradingStyle>();

        /// <summary>
        /// Balance and UserNickname go through SecureProperty, and the two timestamps through
        /// TimestampProperty. Both lists use ListProperty with ListPropertyOptions.None, and the
        /// optional scalars also pass their presence flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
          builder.SecureProperty(this.Balance, "Balance").Property(this.CommissionAdjustedRoi, "CommissionAdjustedRoi").Property(this.CommissionAdjustedRoiEquityBased, this.ShouldSerializeCommissionAdjustedRoiEquityBased(), "CommissionAdjustedRoiEquityBased").Property(this.CommissionRate, "CommissionRate").Property(this.CtidTraderAccountId, "CtidTraderAccountId").Property(this.Deleted, "Deleted").Property(this.DepositCurrency, "DepositCurrency").Property(this.Disabled, "Disabled").Property(this.FollowersStats, "FollowersStats").Property(this.Leverage, "Leverage").Property(this.LeverageInCents, this.ShouldSerializeLeverageInCents(), "LeverageInCents").Property(this.Live, "Live").ListProperty(this.PeriodRoi, "PeriodRoi", ListPropertyOptions.None).Property(this.PlantId, "PlantId").Property(this.PlantStatus, "PlantStatus").Property(this.Rank, "Rank").Property(this.Roi, "Roi").Property(this.RoiEquityBased, this.ShouldSerializeRoiEquityBased(), "RoiEquityBased").Property(this.Status, "Status").Property(this.StrategyProviderId, "StrategyProviderId").Property(this.StrategyProviderName, "StrategyProviderName").TimestampProperty(this.TraderRegistrationTimestamp, "TraderRegistrationTimestamp").ListProperty(this.TradingStyle, "TradingStyle", ListPropertyOptions.None).SecureProperty(this.UserNickname, "UserNickname").TimestampProperty(this.UtcCreateTimestamp, "UtcCreateTimestamp");
        }
    }
}
