/*
 * Describes a trading group as a protobuf-net message with one required id, over thirty optional
 * scalar settings and two repeated child lists. Each optional setting lives in a nullable backing
 * field: the public property reads a fallback when the field is null, ShouldSerializeX reports
 * whether a value was set, and ResetX returns it to the unset state. protobuf-net calls the
 * ShouldSerialize methods by naming convention, so only settings that were assigned or received
 * are written. Log reads the same presence flags, so the log builder can tell an explicit value
 * from a fallback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGroup : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// These are backing fields for the optional members below. Null means not set, which is a
        /// different state from holding the type's default, and assigning any value, even false or
        /// 0, makes the field present.
        /// </summary>
        private string __pbn__Name;
        
        private bool? __pbn__Enabled;
        
        private bool? __pbn__SwapEnabled;
        
        private long? __pbn__SwapAndDividendProfileId;
        
        private double? __pbn__MarginCall;
        
        private double? __pbn__MarginStopout;
        
        private string __pbn__Description;
        
        private long? __pbn__UtcLastUpdateTimestamp;
        
        private long? __pbn__PriceStreamId;
        
        private bool? __pbn__Deleted;
        
        private bool? __pbn__HasAccess;
        
        private long? __pbn__MinimalCommission;
        
        private long? __pbn__BonusConversionRate;
        
        private bool? __pbn__BonusConvertLots;
        
        private long? __pbn__BonusConversionRateLots;
        
        private bool? __pbn__IsDealingDesk;
        
        private long? __pbn__MaxAutoExecutionSizeProfileId;
        
        private string __pbn__BlockedChannels;
        
        private bool? __pbn__FairStopOut;
        
        private long? __pbn__RegionId;
        
        private bool? __pbn__CopyDisabled;
        
        private bool? __pbn__StopoutDisabled;
        
        private int? __pbn__InactivityGracePeriod;
        
        private int? __pbn__InactivityChargePeriod;
        
        private int? __pbn__InactivityFeeAmount;
        
        private bool? __pbn__CopyProvidingDisabled;

        private long? __pbn__LegalEntityId;
        
        private bool? __pbn__DisablePasswordLogin;
        
        private bool? __pbn__AllowWorseGSL;
        
        private bool? __pbn__IsFakeSpreadBetting;

        private bool? __pbn__NegativeBalanceProtection;

        /// <summary>
        /// Required and stored directly, so it has no presence tracking. It is written even when it
        /// is 0, and Log passes it without a flag.
        /// </summary>
        [ProtoMember(1, Name = @"groupId", IsRequired = true)]
        public long GroupId { get; set; }

        /// <summary>
        /// Reads as an empty string when unset. Assigning null through the setter has the same
        /// effect as calling ResetName, while assigning an empty string marks it present.
        /// </summary>
        [ProtoMember(2, Name = @"name")]
        [DefaultValue("")]
        public string Name
        {
          get => __pbn__Name ?? "";
          set => __pbn__Name = value;
        }
        public bool ShouldSerializeName() => __pbn__Name != null;
        public void ResetName() => __pbn__Name = null;

        /// <summary>
        /// Worked case: a new group reads Enabled as false and ShouldSerializeEnabled as false.
        /// After Enabled = false it still reads false, but ShouldSerializeEnabled becomes true, so
        /// the explicit false is written and logged as present.
        /// </summary>
        [ProtoMember(3, Name = @"enabled")]
        public bool Enabled
        {
            get { return __pbn__Enabled ?? false; }
            set { __pbn__Enabled = value; }
        }

        /// <summary>
        /// protobuf-net finds this method by its name pattern, so renaming either it or the
        /// property breaks the link between them and changes what gets written.
        /// </summary>
        public bool ShouldSerializeEnabled() => __pbn__Enabled != null;
        public void ResetEnabled() => __pbn__Enabled = null;

        [ProtoMember(4, Name = @"swapEnabled")]
        public bool SwapEnabled
        {
            get { return __pbn__SwapEnabled ?? false; }
            set { __pbn__SwapEnabled = value; }
        }

        public bool ShouldSerializeSwapEnabled() => __pbn__SwapEnabled != null;
        public void ResetSwapEnabled() => __pbn__SwapEnabled = null;

        [ProtoMember(5, Name = @"swapAndDividendProfileId")]
        public long SwapAndDividendProfileId
        {
            get => __pbn__SwapAndDividendProfileId ?? default(long);
            set => __pbn__SwapAndDividendProfileId = value;
        }

        public bool ShouldSerializeSwapAndDividendProfileId() => __pbn__SwapAndDividendProfileId != null;
        public void ResetSwapAndDividendProfileId() => __pbn__SwapAndDividendProfileId = null;

        /// <summary>
        /// Marked obsolete but still mapped to field 8 and still logged, so values on the wire keep
        /// round-tripping. Tag numbers that no member here uses (6, 7, 10, 22, 34) are not decoded
        /// into properties; if received, they end up in the extension data.
        /// </summary>
        [ProtoMember(8, Name = @"marginCall")]
        [Obsolete]
        public double MarginCall
        {
            get => __pbn__MarginCall ?? default(double);
            set => __pbn__MarginCall = value;
        }

        public bool ShouldSerializeMarginCall() => __pbn__MarginCall != null;
        public void ResetMarginCall() => __pbn__MarginCall = null;

        [ProtoMember(9, Name = @"marginStopout")]
        public double MarginStopout
        {
            get => __pbn__MarginStopout ?? default(double);
            set => __pbn__MarginStopout = value;
        }

        public bool ShouldSerializeMarginStopout() => __pbn__MarginStopout != null;
        public void ResetMarginStopout() => __pbn__MarginStopout = null;

        /// <summary>
        /// Tag 11 comes right after tag 9. The tag numbers define the wire format, not the
        /// declaration order, so changing a tag breaks compatibility with peers that use the old
        /// number.
        /// </summary>
        [ProtoMember(11, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
          get => __pbn__Description ?? "";
          set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        /// <summary>
        /// Optional here, unlike the required timestamp in ProtoArchivedSymbol. When unset it reads
        /// as 0, and Log sends it through TimestampProperty together with its presence flag.
        /// </summary>
        [ProtoMember(12, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp ?? default(long);
            set => __pbn__UtcLastUpdateTimestamp = value;
        }

        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;

        [ProtoMember(13, Name = @"priceStreamId")]
        public long PriceStreamId
        {
            get => __pbn__PriceStreamId ?? default(long);
            set => __pbn__PriceStreamId = value;
        }

        public bool ShouldSerializePriceStreamId() => __pbn__PriceStreamId != null;
        public void ResetPriceStreamId() => __pbn__PriceStreamId = null;

        [ProtoMember(14, Name = @"deleted")]
        public bool Deleted
        {
            get => __pbn__Deleted ?? false;
            set => __pbn__Deleted = value;
        }

        public bool ShouldSerializeDeleted() => __pbn__Deleted != null;
        public void ResetDeleted() => __pbn__Deleted = null;

        /// <summary>
        /// The DefaultValue(false) attribute matches the getter's fallback. Presence is still
        /// tracked through the nullable field, so an explicit false counts as set.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name = @"hasAccess")]
        [DefaultValue(false)]
        public bool HasAccess
        {
            get => __pbn__HasAccess ?? false;
            set => __pbn__HasAccess = value;
        }

        public bool ShouldSerializeHasAccess() => __pbn__HasAccess != null;
        public void ResetHasAccess() => __pbn__HasAccess = null;

        [ProtoMember(16, Name = @"minimalCommission")]
        [Obsolete]
        public long MinimalCommission
        {
            get => __pbn__MinimalCommission ?? default(long);
            set => __pbn__MinimalCommission = value;
        }

        public bool ShouldSerializeMinimalCommission() => __pbn__MinimalCommission != null;
        public void ResetMinimalCommission() => __pbn__MinimalCommission = null;

        /// <summary>
        /// Get-only and created with the object, so it is never null. protobuf-net adds decoded
        /// items to this existing list, and an empty list writes no elements.
        /// </summary>
        [ProtoMember(17, Name = @"symbol")]
        public List<ProtoGroupSymbol> Symbol { get; } = new List<ProtoGroupSymbol>();

        /// <summary>
        /// Same pattern as Symbol: never null, filled by appending during decoding, and logged
        /// through ListProperty without a presence flag.
        /// </summary>
        [ProtoMember(18, Name = @"dynamicCommission")]
        public List<ProtoDynamicCommission> DynamicCommission { get; } = new List<ProtoDynamicCommission>();

        [ProtoMember(19, Name = @"bonusConversionRate")]
        public long BonusConversionRate
        {
            get => __pbn__BonusConversionRate ?? default(long);
            set => __pbn__BonusConversionRate = value;
        }

        public bool ShouldSerializeBonusConversionRate() => __pbn__BonusConversionRate != null;
        public void ResetBonusConversionRate() => __pbn__BonusConversionRate = null;

        [ProtoMember(20, Name = @"bonusConvertLots")]
        public bool BonusConvertLots
        {
            get => __pbn__BonusConvertLots ?? default(bool);
            set => __pbn__BonusConvertLots = value;
        }

        public bool ShouldSerializeBonusConvertLots() => __pbn__BonusConvertLots != null;
        public void ResetBonusConvertLots() => __pbn__BonusConvertLots = null;

        [ProtoMember(21, Name = @"bonusConversionRateLots")]
        public long BonusConversionRateLots
        {
            get => __pbn__BonusConversionRateLots ?? default(long);
            set => __pbn__BonusConversionRateLots = value;
        }

        public bool ShouldSerializeBonusConversionRateLots() => __pbn__BonusConversionRateLots != null;
        public void ResetBonusConversionRateLots() => __pbn__BonusConversionRateLots = null;

        [ProtoMember(23, Name = @"isDealingDesk")]
        public bool IsDealingDesk
        {
            get => __pbn__IsDealingDesk ?? default(bool);
            set => __pbn__IsDealingDesk = value;
        }

        public bool ShouldSerializeIsDealingDesk() => __pbn__IsDealingDesk != null;
        public void ResetIsDealingDesk() => __pbn__IsDealingDesk = null;

        [ProtoMember(24, Name = @"maxAutoExecutionSizeProfileId")]
        public long MaxAutoExecutionSizeProfileId
        {
            get => __pbn__MaxAutoExecutionSizeProfileId ?? default(long);
            set => __pbn__MaxAutoExecutionSizeProfileId = value;
        }

        public bool ShouldSerializeMaxAutoExecutionSizeProfileId() => __pbn__MaxAutoExecutionSizeProfileId != null;
        public void ResetMaxAutoExecutionSizeProfileId() => __pbn__MaxAutoExecutionSizeProfileId = null;

        /// <summary>
        /// A single string rather than a list. It reads as empty when unset, and setting it to an
        /// empty string marks it present, so the empty value is then written.
        /// </summary>
        [ProtoMember(25, Name = @"blockedChannels")]
        [DefaultValue("")]
        public string BlockedChannels
        {
            get => __pbn__BlockedChannels ?? "";
            set => __pbn__BlockedChannels = value;
        }

        public bool ShouldSerializeBlockedChannels() => __pbn__BlockedChannels != null;
        public void ResetBlockedChannels() => __pbn__BlockedChannels = null;

        [ProtoMember(26, Name = @"fairStopOut")]
        public bool FairStopOut
        {
            get => __pbn__FairStopOut ?? default(bool);
            set => __pbn__FairStopOut = value;
        }

        public bool ShouldSerializeFairStopOut() => __pbn__FairStopOut != null;
        public void ResetFairStopOut() => __pbn__FairStopOut = null;

        [ProtoMember(27, Name = @"regionId")]
        public long RegionId
        {
            get => __pbn__RegionId ?? default(long);
            set => __pbn__RegionId = value;
        }

        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
        public void ResetRegionId() => __pbn__RegionId = null;

        [ProtoMember(28, Name = @"copyDisabled")]
        [DefaultValue(false)]
        public bool CopyDisabled
        {
          get => __pbn__CopyDisabled ?? false;
          set => __pbn__CopyDisabled = value;
        }

        public bool ShouldSerializeCopyDisabled() => __pbn__CopyDisabled != null;
        public void ResetCopyDisabled() => __pbn__CopyDisabled = null;

        [ProtoMember(29, Name = @"stopoutDisabled")]
        [DefaultValue(false)]
        public bool StopoutDisabled
        {
          get => __pbn__StopoutDisabled ?? false;
          set => __pbn__StopoutDisabled = value;
        }

        public bool ShouldSerializeStopoutDisabled() => __pbn__StopoutDisabled != null;
        public void ResetStopoutDisabled() => __pbn__StopoutDisabled = null;

        /// <summary>
        /// The three inactivity settings are 32-bit ints, unlike the long values around them. Each
        /// reads 0 when unset, and ShouldSerialize still separates unset from an explicit 0.
        /// </summary>
        [ProtoMember(30, Name = @"inactivityGracePeriod")]
        public int InactivityGracePeriod
        {
          get => __pbn__InactivityGracePeriod ?? default(int);
          set => __pbn__InactivityGracePeriod = value;
        }

        public bool ShouldSerializeInactivityGracePeriod() => __pbn__InactivityGracePeriod != null;
        public void ResetInactivityGracePeriod() => __pbn__InactivityGracePeriod = null;

        [ProtoMember(31, Name = @"inactivityChargePeriod")]
        public int InactivityChargePeriod
        {
          get => __pbn__InactivityChargePeriod ?? default(int);
          set => __pbn__InactivityChargePeriod = value;
        }

        public bool ShouldSerializeInactivityChargePeriod() => __pbn__InactivityChargePeriod != null;
        public void ResetInactivityChargePeriod() => __pbn__InactivityChargePeriod = null;

        [ProtoMember(32, Name = @"inactivityFeeAmount")]
        public int InactivityFeeAmount
        {
          get => __pbn__InactivityFeeAmount ?? default(int);
          set => __pbn__InactivityFeeAmount = value;
        }

        public bool ShouldSerializeInactivityFeeAmount() => __pbn__InactivityFeeAmount != null;
        public void ResetInactivityFeeAmount() => __pbn__InactivityFeeAmount = null;

        [ProtoMember(33, Name = @"copyProvidingDisabled")]
        [DefaultValue(false)]
        public bool CopyProvidingDisabled
        {
          get => __pbn__CopyProvidingDisabled ?? false;
          set => __pbn__CopyProvidingDisabled = value;
        }

        public bool ShouldSerializeCopyProvidingDisabled() => __pbn__CopyProvidingDisabled != null;
        public void ResetCopyProvidingDisabled() => __pbn__CopyProvidingDisabled = null;

        /// <summary>
        /// Uses tag 35; no member in this class uses tag 34.
        /// </summary>
        [ProtoMember(35, Name = @"legalEntityId")]
        public long LegalEntityId
        {
            get => __pbn__LegalEntityId ?? default(long);
            set => __pbn__LegalEntityId = value;
        }

        public bool ShouldSerializeLegalEntityId() => __pbn__LegalEntityId != null;
        public void ResetLegalEntityId() => __pbn__LegalEntityId = null;

        [ProtoMember(36, Name = @"disablePasswordLogin")]
        public bool DisablePasswordLogin
        {
            get => __pbn__DisablePasswordLogin ?? default(bool);
            set => __pbn__DisablePasswordLogin = value;
        }

        public bool ShouldSerializeDisablePasswordLogin() => __pbn__DisablePasswordLogin != null;
        public void ResetDisablePasswordLogin() => __pbn__DisablePasswordLogin = null;

        /// <summary>
        /// The only bool here whose fallback is true. When unset, or after ResetAllowWorseGSL, it
        /// reads true, so only an explicit false changes what readers see. Presence still decides
        /// writing, so an explicit true is written too.
        /// </summary>
        [ProtoMember(37, Name = @"allowWorseGSL")]
        [DefaultValue(true)]
        public bool AllowWorseGSL
        {
            get => __pbn__AllowWorseGSL ?? true;
            set => __pbn__AllowWorseGSL = value;
        }
        
        public bool ShouldSerializeAllowWorseGSL() => __pbn__AllowWorseGSL != null;
        public void ResetAllowWorseGSL() => __pbn__AllowWorseGSL = null;

        [ProtoMember(38, Name = @"isFakeSpreadBetting")]
        public bool IsFakeSpreadBetting
        {
            get => __pbn__IsFakeSpreadBetting ?? default(bool);
            set => __pbn__IsFakeSpreadBetting = value;
        }

        public bool ShouldSerializeIsFakeSpreadBetting() => __pbn__IsFakeSpreadBetting != null;
        public void ResetIsFakeSpreadBetting() => __pbn__IsFakeSpreadBetting = null;

        [ProtoMember(39, Name = @"negativeBalanceProtection")]
        public bool NegativeBalanceProtection
        {
            get => __pbn__NegativeBalanceProtection ?? default(bool);
            set => __pbn__NegativeBalanceProtection = value;
        }

        public bool ShouldSerializeNegativeBalanceProtection() => __pbn__NegativeBalanceProtection != null;
        public void ResetNegativeBalanceProtection() => __pbn__NegativeBalanceProtection = null;

        /// <summary>
        /// Holds fields that the contract does not map, such as unknown tags. It is created only
        /// when protobuf-net asks with createIfMissing set to true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
          Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Entries are ordered alphabetically by property name, not by tag. Optional members pass
        /// their ShouldSerialize result so the builder can tell unset from default, while GroupId
        /// and the two lists pass no flag. NegativeBalanceProtection goes through SecureProperty
        /// instead of Property, and the timestamp goes through TimestampProperty.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(AllowWorseGSL, ShouldSerializeAllowWorseGSL(), nameof(AllowWorseGSL))
                .Property(BlockedChannels, ShouldSerializeBlockedChannels(), nameof(BlockedChannels))
                .Property(BonusConversionRate, ShouldSerializeBonusConversionRate(), nameof(BonusConversionRate))
                .Property(BonusConversionRateLots, ShouldSerializeBonusConversionRateLots(), nameof(BonusConversionRateLots))
                .Property(BonusConvertLots, ShouldSerializeBonusConvertLots(), nameof(BonusConvertLots))
                .Property(CopyDisabled, ShouldSerializeCopyDisabled(), nameof(CopyDisabled))
                .Property(CopyProvidingDisabled, ShouldSerializeCopyProvidingDisabled(), nameof(CopyProvidingDisabled))
                .Property(Deleted, ShouldSerializeDeleted(), nameof(Deleted))
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .ListProperty(DynamicCommission, nameof(DynamicCommission))
                .Property(Enabled, ShouldSerializeEnabled(), nameof(Enabled))
                .Property(FairStopOut, ShouldSerializeFairStopOut(), nameof(FairStopOut))
                .Property(GroupId, nameof(GroupId))
                .Property(HasAccess, ShouldSerializeHasAccess(), nameof(HasAccess))
                .Property(InactivityChargePeriod, ShouldSerializeInactivityChargePeriod(), nameof(InactivityChargePeriod))
                .Property(InactivityFeeAmount, ShouldSerializeInactivityFeeAmount(), nameof(InactivityFeeAmount))
                .Property(InactivityGracePeriod, ShouldSerializeInactivityGracePeriod(), nameof(InactivityGracePeriod))
                .Property(IsDealingDesk, ShouldSerializeIsDealingDesk(), nameof(IsDealingDesk))
                .Property(IsFakeSpreadBetting, ShouldSerializeIsFakeSpreadBetting(), nameof(IsFakeSpreadBetting))
                .Property(LegalEntityId, ShouldSerializeLegalEntityId(), nameof(LegalEntityId))
                .Property(MarginCall, ShouldSerializeMarginCall(), nameof(MarginCall))
                .Property(MarginStopout, ShouldSerializeMarginStopout(), nameof(MarginStopout))
                .Property(MaxAutoExecutionSizeProfileId, ShouldSerializeMaxAutoExecutionSizeProfileId(), nameof(MaxAutoExecutionSizeProfileId))
                .Property(MinimalCommission, ShouldSerializeMinimalCommission(), nameof(MinimalCommission))
                .Property(Name, ShouldSerializeName(), nameof(Name))
                .SecureProperty(NegativeBalanceProtection, ShouldSerializeNegativeBalanceProtection(), nameof(NegativeBalanceProtection))
                .Property(PriceStreamId, ShouldSerializePriceStreamId(), nameof(PriceStreamId))
                .Property(RegionId, ShouldSerializeRegionId(), nameof(RegionId))
                .Property(StopoutDisabled, ShouldSerializeStopoutDisabled(), nameof(StopoutDisabled))
                .Property(SwapAndDividendProfileId, ShouldSerializeSwapAndDividendProfileId(), nameof(SwapAndDividendProfileId))
                .Property(SwapEnabled, ShouldSerializeSwapEnabled(), nameof(SwapEnabled))
                .ListProperty(Symbol, nameof(Symbol))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
