/*
 * Maps one strategy provider record onto protobuf fields, which protobuf-net reads and writes.
 * Thirteen members are required and are always written. Every optional scalar keeps a nullable
 * backing field whose null state means "not present", plus a ShouldSerialize method that
 * protobuf-net checks before writing and a Reset method that returns the field to that state.
 * Getters hide the nullable, so an unset field reads as zero, false, an empty string or the enum's
 * zero value. Log hands every serialized member to the log builder, including the obsolete ones,
 * and passes the presence flag for optional ones.
 */
#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

#endregion

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMStrategyProvider : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        /// <summary>
        /// Stores wire fields that match no member here, such as number 13, which no property
        /// claims. protobuf-net fills it through the explicit GetExtensionObject below and writes
        /// it back out, so unknown data survives a read-and-write round trip.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Each nullable backing field from here down records presence. Null means the field was
        /// neither read from the wire nor set, and protobuf-net skips writing it. Any assigned
        /// value, including 0 or false, counts as present.
        /// </summary>
        private long? __pbn__ProviderAllTimeTWRoi;
        private long? __pbn__MirroringFundsInUsd;
        private bool? __pbn__Deleted;
        private bool? __pbn__Disabled;
        private string __pbn__Description;
        private int? __pbn__ManagementFee;
        private int? __pbn__PerformanceFee;
        private long? __pbn__MinInvestment;
        private ProtoJMPrivacySettings? __pbn__PrivacySettings;
        private bool? __pbn__HideOpenPositions;
        private ProtoJMTotalMarginCalculationType? __pbn__TotalMarginCalculationType;
        private ProtoJMProviderStatus? __pbn__Status;
        private long? __pbn__LastDealTimestamp;
        private bool? __pbn__LiveOnly;
        private long? __pbn__LoginForFees;
        private ProtoJMVisibility? __pbn__ShowOpenPositions;
        private uint? __pbn__MoneyDigits;
        private uint? __pbn__DepositCurrencyDigits;
        private string __pbn__Environment;
        private long? __pbn__MinInvestmentInUsd;
        private int? __pbn__Rank;
        private int? __pbn__LiveFollowersCount;
        private long? __pbn__UserId;

        /// <summary>
        /// Creates the extension store only when createIfMissing is true, so a message with no
        /// unknown fields never allocates one.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required members have no presence tracking: protobuf-net writes them on every
        /// serialization, even when they hold 0 or false.
        /// </summary>
        [ProtoMember(1, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        [ProtoMember(2, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(3, Name = @"strategyProviderName", IsRequired = true)]
        public string StrategyProviderName { get; set; }

        [ProtoMember(4, Name = @"commissionRate", IsRequired = true)]
        public int CommissionRate { get; set; }

        [ProtoMember(5, Name = @"utcCreateTimestamp", IsRequired = true)]
        public long UtcCreateTimestamp { get; set; }

        [ProtoMember(6, Name = @"live", IsRequired = true)]
        public bool Live { get; set; }

        [ProtoMember(7, Name = @"userNickname", IsRequired = true)]
        public string UserNickname { get; set; }

        [ProtoMember(8, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(9, Name = @"depositCurrency", IsRequired = true)]
        public string DepositCurrency { get; set; }

        [ProtoMember(10, Name = @"traderRegistrationTimestamp", IsRequired = true)]
        public long TraderRegistrationTimestamp { get; set; }

        [ProtoMember(11, Name = @"leverageInCents", IsRequired = true)]
        public long LeverageInCents { get; set; }

        [ProtoMember(12, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        /// <summary>
        /// A new instance carries PLANT_STATUS_FULL rather than the enum's zero value. Because the
        /// member is required, that value is written unless a caller or a read message replaces it.
        /// </summary>
        [ProtoMember(14, Name = @"plantStatus", IsRequired = true)]
        public ProtoCHPlantStatus PlantStatus { get; set; } = ProtoCHPlantStatus.PLANT_STATUS_FULL;

        /// <summary>
        /// Marked obsolete but still mapped to number 15, so it is still read, written when set,
        /// and logged.
        /// </summary>
        [ProtoMember(15, Name = @"providerAllTimeTWRoi")]
        [System.Obsolete]
        public long ProviderAllTimeTWRoi
        {
            // Reads as 0 when the field is absent; use ShouldSerializeProviderAllTimeTWRoi to tell
            // that apart from an explicit 0.
            get => __pbn__ProviderAllTimeTWRoi.GetValueOrDefault(0L);
            set => __pbn__ProviderAllTimeTWRoi = value;
        }

        /// <summary>
        /// protobuf-net finds this by naming convention and calls it before writing number 15; it
        /// returns true once any value has been assigned, even 0.
        /// </summary>
        public bool ShouldSerializeProviderAllTimeTWRoi() => __pbn__ProviderAllTimeTWRoi != null;

        /// <summary>
        /// Returns the field to the absent state: afterwards the getter yields 0 and the field is
        /// left out of the next serialized message.
        /// </summary>
        public void ResetProviderAllTimeTWRoi() => __pbn__ProviderAllTimeTWRoi = null;

        /// <summary>
        /// Worked example of the pattern shared by the optional members: setting
        /// MirroringFundsInUsd = 0 stores 0, so ShouldSerializeMirroringFundsInUsd returns true and
        /// number 16 is written with 0. Calling ResetMirroringFundsInUsd stores null; the getter
        /// still returns 0, but nothing is written.
        /// </summary>
        [ProtoMember(16, Name = @"mirroringFundsInUsd")]
        public long MirroringFundsInUsd
        {
            get => __pbn__MirroringFundsInUsd.GetValueOrDefault(0L);
            set => __pbn__MirroringFundsInUsd = value;
        }

        public bool ShouldSerializeMirroringFundsInUsd() => __pbn__MirroringFundsInUsd != null;

        public void ResetMirroringFundsInUsd() => __pbn__MirroringFundsInUsd = null;

        [ProtoMember(17, Name = @"deleted")]
        [System.Obsolete]
        public bool Deleted
        {
            get => __pbn__Deleted.GetValueOrDefault(false);
            set => __pbn__Deleted = value;
        }

        public bool ShouldSerializeDeleted() => __pbn__Deleted != null;

        public void ResetDeleted() => __pbn__Deleted = null;

        [ProtoMember(18, Name = @"disabled")]
        [System.Obsolete]
        public bool Disabled
        {
            get => __pbn__Disabled.GetValueOrDefault(false);
            set => __pbn__Disabled = value;
        }

        public bool ShouldSerializeDisabled() => __pbn__Disabled != null;

        public void ResetDisabled() => __pbn__Disabled = null;

        [ProtoMember(19, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            // A null backing field reads as an empty string, so callers never see null. An
            // explicitly assigned empty string is still present and is written, whereas an unset
            // one is not.
            get => __pbn__Description ?? "";
            // Assigning null returns the field to the absent state, the same as ResetDescription.
            set => __pbn__Description = value;
        }

        public bool ShouldSerializeDescription() => __pbn__Description != null;

        public void ResetDescription() => __pbn__Description = null;

        [ProtoMember(20, Name = @"managementFee")]
        public int ManagementFee
        {
            get => __pbn__ManagementFee.GetValueOrDefault(0);
            set => __pbn__ManagementFee = value;
        }

        public bool ShouldSerializeManagementFee() => __pbn__ManagementFee != null;

        public void ResetManagementFee() => __pbn__ManagementFee = null;

        [ProtoMember(21, Name = @"performanceFee")]
        public int PerformanceFee
        {
            get => __pbn__PerformanceFee.GetValueOrDefault(0);
            set => __pbn__PerformanceFee = value;
        }

        public bool ShouldSerializePerformanceFee() => __pbn__PerformanceFee != null;

        public void ResetPerformanceFee() => __pbn__PerformanceFee = null;

        [ProtoMember(22, Name = @"minInvestment")]
        [System.Obsolete]
        public long MinInvestment
        {
            get => __pbn__MinInvestment.GetValueOrDefault(0L);
            set => __pbn__MinInvestment = value;
        }

        public bool ShouldSerializeMinInvestment() => __pbn__MinInvestment != null;

        public void ResetMinInvestment() => __pbn__MinInvestment = null;

        [ProtoMember(23, Name = @"privacySettings")]
        [DefaultValue(ProtoJMPrivacySettings.NO_LIMITS)]
        public ProtoJMPrivacySettings PrivacySettings
        {
            // The parameterless GetValueOrDefault ignores the DefaultValue attribute and yields
            // the enum's zero value when absent; ShouldSerializePrivacySettings tells whether a
            // value was actually set.
            get => __pbn__PrivacySettings.GetValueOrDefault();
            set => __pbn__PrivacySettings = value;
        }

        public bool ShouldSerializePrivacySettings() => __pbn__PrivacySettings != null;

        public void ResetPrivacySettings() => __pbn__PrivacySettings = null;

        [ProtoMember(24, Name = @"hideOpenPositions")]
        [System.Obsolete]
        public bool HideOpenPositions
        {
            get => __pbn__HideOpenPositions.GetValueOrDefault(false);
            set => __pbn__HideOpenPositions = value;
        }

        public bool ShouldSerializeHideOpenPositions() => __pbn__HideOpenPositions != null;

        public void ResetHideOpenPositions() => __pbn__HideOpenPositions = null;

        [ProtoMember(25, Name = @"totalMarginCalculationType")]
        [DefaultValue(ProtoJMTotalMarginCalculationType.MAX)]
        public ProtoJMTotalMarginCalculationType TotalMarginCalculationType
        {
            // As with PrivacySettings, an absent value reads as the enum's zero value, whatever
            // DefaultValue names.
            get => __pbn__TotalMarginCalculationType.GetValueOrDefault();
            set => __pbn__TotalMarginCalculationType = value;
        }

        public bool ShouldSerializeTotalMarginCalculationType() => __pbn__TotalMarginCalculationType != null;

        public void ResetTotalMarginCalculationType() => __pbn__TotalMarginCalculationType = null;

        [ProtoMember(26, Name = @"status")]
        [DefaultValue(ProtoJMProviderStatus.PROVIDER_STARTED)]
        public ProtoJMProviderStatus Status
        {
            // Same rule: absent yields the zero value of ProtoJMProviderStatus.
            get => __pbn__Status.GetValueOrDefault();
            set => __pbn__Status = value;
        }

        public bool ShouldSerializeStatus() => __pbn__Status != null;

        public void ResetStatus() => __pbn__Status = null;

        /// <summary>
        /// Unlike UtcCreateTimestamp, this timestamp is optional, and Log passes it through the
        /// plain Property overload together with its presence flag.
        /// </summary>
        [ProtoMember(27, Name = @"lastDealTimestamp")]
        public long LastDealTimestamp
        {
            get => __pbn__LastDealTimestamp.GetValueOrDefault(0L);
            set => __pbn__LastDealTimestamp = value;
        }

        public bool ShouldSerializeLastDealTimestamp() => __pbn__LastDealTimestamp != null;

        public void ResetLastDealTimestamp() => __pbn__LastDealTimestamp = null;

        [ProtoMember(28, Name = @"liveOnly")]
        public bool LiveOnly
        {
            get => __pbn__LiveOnly.GetValueOrDefault(false);
            set => __pbn__LiveOnly = value;
        }

        public bool ShouldSerializeLiveOnly() => __pbn__LiveOnly != null;

        public void ResetLiveOnly() => __pbn__LiveOnly = null;

        /// <summary>
        /// Get-only and created with the instance, so it is never null. protobuf-net adds each
        /// number 29 entry it reads to this list, and an empty list puts nothing on the wire.
        /// Callers change it by adding or clearing items rather than by assignment.
        /// </summary>
        [ProtoMember(29, Name = @"periodTWRoi")]
        public List<ProtoJMPeriodTWRoi> PeriodTWRoi { get; } =
            new List<ProtoJMPeriodTWRoi>();

        [ProtoMember(30, Name = @"loginForFees")]
        public long LoginForFees
        {
            get => __pbn__LoginForFees.GetValueOrDefault(0L);
            set => __pbn__LoginForFees = value;
        }

        public bool ShouldSerializeLoginForFees() => __pbn__LoginForFees != null;

        public void ResetLoginForFees() => __pbn__LoginForFees = null;

        [ProtoMember(31, Name = @"showOpenPositions")]
        [DefaultValue(ProtoJMVisibility.TO_ALL)]
        public ProtoJMVisibility ShowOpenPositions
        {
            // Same rule: absent yields the zero value of ProtoJMVisibility.
            get => __pbn__ShowOpenPositions.GetValueOrDefault();
            set => __pbn__ShowOpenPositions = value;
        }

        public bool ShouldSerializeShowOpenPositions() => __pbn__ShowOpenPositions != null;

        public void ResetShowOpenPositions() => __pbn__ShowOpenPositions = null;

        [ProtoMember(32, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            // default(uint) is 0, so an absent digit count reads exactly like an explicit 0; only
            // ShouldSerializeMoneyDigits tells them apart.
            get => __pbn__MoneyDigits.GetValueOrDefault(default(uint));
            set => __pbn__MoneyDigits = value;
        }

        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;

        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        [ProtoMember(33, Name = @"depositCurrencyDigits")]
        public uint DepositCurrencyDigits
        {
            get => __pbn__DepositCurrencyDigits.GetValueOrDefault(default(uint));
            set => __pbn__DepositCurrencyDigits = value;
        }

        public bool ShouldSerializeDepositCurrencyDigits() => __pbn__DepositCurrencyDigits != null;

        public void ResetDepositCurrencyDigits() => __pbn__DepositCurrencyDigits = null;

        [ProtoMember(34, Name = @"environment")]
        [DefaultValue("")]
        public string Environment
        {
            // Same null-to-empty rule as Description: an absent value reads as "", and only a
            // non-null assignment makes the field present.
            get => __pbn__Environment ?? "";
            set => __pbn__Environment = value;
        }

        public bool ShouldSerializeEnvironment() => __pbn__Environment != null;

        public void ResetEnvironment() => __pbn__Environment = null;

        /// <summary>
        /// Kept separate from the obsolete MinInvestment at number 22; each has its own presence
        /// state, and both are serialized and logged independently.
        /// </summary>
        [ProtoMember(35, Name = @"minInvestmentInUsd")]
        public long MinInvestmentInUsd
        {
            get => __pbn__MinInvestmentInUsd.GetValueOrDefault(0L);
            set => __pbn__MinInvestmentInUsd = value;
        }

        public bool ShouldSerializeMinInvestmentInUsd() => __pbn__MinInvestmentInUsd != null;

        public void ResetMinInvestmentInUsd() => __pbn__MinInvestmentInUsd = null;

        [ProtoMember(36, Name = @"rank")]
        public int Rank
        {
            get => __pbn__Rank.GetValueOrDefault(0);
            set => __pbn__Rank = value;
        }

        public bool ShouldSerializeRank() => __pbn__Rank != null;

        public void ResetRank() => __pbn__Rank = null;

        [ProtoMember(37, Name = @"liveFollowersCount")]
        public int LiveFollowersCount
        {
            get => __pbn__LiveFollowersCount.GetValueOrDefault(0);
            set => __pbn__LiveFollowersCount = value;
        }

        public bool ShouldSerializeLiveFollowersCount() => __pbn__LiveFollowersCount != null;

        public void ResetLiveFollowersCount() => __pbn__LiveFollowersCount = null;

        /// <summary>
        /// Number 38 is the highest in this contract. A new optional member would need a new number
        /// plus its own backing field, ShouldSerialize method and Reset method to follow the same
        /// presence rules.
        /// </summary>
        [ProtoMember(38, Name = @"userId")]
        public long UserId
        {
            get => __pbn__UserId.GetValueOrDefault(0L);
            set => __pbn__UserId = value;
        }

        public bool ShouldSerializeUserId() => __pbn__UserId != null;

        public void ResetUserId() => __pbn__UserId = null;

        /// <summary>
        /// Sends each member to the builder in one chain. Optional members go with their
        /// ShouldSerialize result, so the builder gets presence as well as the defaulted value;
        /// required ones go without a flag. PeriodTWRoi goes through ListProperty and
        /// UtcCreateTimestamp through TimestampProperty. Only getters and ShouldSerialize methods
        /// are called, so no field changes.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) =>
            protoLogger.Property(Balance, nameof(Balance))
                .Property(CommissionRate, nameof(CommissionRate))
                .Property(Deleted, ShouldSerializeDeleted(), nameof(Deleted))
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(DepositCurrencyDigits, ShouldSerializeDepositCurrencyDigits(),
                    nameof(DepositCurrencyDigits))
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(Disabled, ShouldSerializeDisabled(), nameof(Disabled))
                .Property(Environment, ShouldSerializeEnvironment(), nameof(Environment))
                .Property(HideOpenPositions, ShouldSerializeHideOpenPositions(), nameof(HideOpenPositions))
                .Property(LastDealTimestamp, ShouldSerializeLastDealTimestamp(), nameof(LastDealTimestamp))
                .Property(LeverageInCents, nameof(LeverageInCents))
                .Property(Live, nameof(Live))
                .Property(LiveFollowersCount, ShouldSerializeLiveFollowersCount(), nameof(LiveFollowersCount))
                .Property(UserId, ShouldSerializeUserId(), nameof(UserId))
                .Property(LiveOnly, ShouldSerializeLiveOnly(), nameof(LiveOnly))
                .Property(LoginForFees, ShouldSerializeLoginForFees(), nameof(LoginForFees))
                .Property(ManagementFee, ShouldSerializeManagementFee(), nameof(ManagementFee))
                .Property(MinInvestment, ShouldSerializeMinInvestment(), nameof(MinInvestment))
                .Property(MinInvestmentInUsd, ShouldSerializeMinInvestmentInUsd(), nameof(MinInvestmentInUsd))
                .Property(MirroringFundsInUsd, ShouldSerializeMirroringFundsInUsd(), nameof(MirroringFundsInUsd))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(PerformanceFee, ShouldSerializePerformanceFee(), nameof(PerformanceFee))
                .ListProperty(PeriodTWRoi, nameof(PeriodTWRoi))
                .Property(PlantId, nameof(PlantId))
                .Property(PlantStatus, nameof(PlantStatus))
                .Property(PrivacySettings, ShouldSerializePrivacySettings(), nameof(PrivacySettings))
                .Property(ProviderAllTimeTWRoi, ShouldSerializeProviderAllTimeTWRoi(), nameof(ProviderAllTimeTWRoi))
                .Property(Rank, ShouldSerializeRank(), nameof(Rank))
                .Property(ShowOpenPositions, ShouldSerializeShowOpenPositions(), nameof(ShowOpenPositions))
                .Property(Status, ShouldSerializeStatus(), nameof(Status))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .Property(TotalMarginCalculationType, ShouldSerializeTotalMarginCalculationType(),
                    nameof(TotalMarginCalculationType))
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(TraderRegistrationTimestamp, nameof(TraderRegistrationTimestamp))
                .Property(UserNickname, nameof(UserNickname))
                .TimestampProperty(UtcCreateTimestamp, nameof(UtcCreateTimestamp));
    }
}
