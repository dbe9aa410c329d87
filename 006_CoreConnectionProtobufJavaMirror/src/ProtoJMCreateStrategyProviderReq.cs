/*
 * Describes a new strategy provider for a trader login: plant id, name, description, three fee
 * rates, and optional settings for minimum investment, privacy, position visibility, live-only and
 * fee login, carried as protobuf-net field numbers 1 to 16. Required fields are plain
 * auto-properties and are always written. Each optional field keeps a nullable backing field,
 * returns a fallback when null, and is written only when its ShouldSerialize method sees a value.
 * Log walks every field except PayloadType and passes the set flag for each optional one.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMCreateStrategyProviderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension? __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Each nullable field below is null until assigned. Null is what ShouldSerialize tests, so
        /// an explicit false or 0 still counts as set and is written.
        /// </summary>
        private long? __pbn__MinInvestment;
        private ProtoJMPrivacySettings? __pbn__PrivacySettings;
        private bool? __pbn__HideOpenPositions;
        private bool? __pbn__LiveOnly;
        private long? __pbn__LoginForFees;
        private ProtoJMVisibility? __pbn__ShowOpenPositions;
        private bool? __pbn__NewWay;
        private long? __pbn__MinInvestmentInUsd;

        /// <summary>
        /// Stores fields this contract does not declare, so they survive a read and rewrite of the
        /// message.
        /// </summary>
        IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_CREATE_STRATEGY_PROVIDER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_CREATE_STRATEGY_PROVIDER_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        /// <summary>
        /// IsRequired makes protobuf-net write these members even when they hold 0 or false. They
        /// have no ShouldSerialize or Reset pair.
        /// </summary>
        [ProtoMember(2, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// PlantId, Name and Description have no initializer, so they are null until set. Assign
        /// them before serializing or logging.
        /// </summary>
        [ProtoMember(3, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(4, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(5, Name = @"description", IsRequired = true)]
        public string Description { get; set; }

        [ProtoMember(6, Name = @"commissionRate", IsRequired = true)]
        public Int32 CommissionRate { get; set; }

        [ProtoMember(7, Name = @"managementFee", IsRequired = true)]
        public Int32 ManagementFee { get; set; }

        [ProtoMember(8, Name = @"performanceFee", IsRequired = true)]
        public Int32 PerformanceFee { get; set; }

        /// <summary>
        /// Marked Obsolete but still field 9: a value assigned here is written and logged like any
        /// other optional field, and the getter reports 0 when unset.
        /// </summary>
        [ProtoMember(9, Name = @"minInvestment")]
        [Obsolete]
        public long MinInvestment
        {
            get => __pbn__MinInvestment ?? default;
            set => __pbn__MinInvestment = value;
        }
        public bool ShouldSerializeMinInvestment() => __pbn__MinInvestment != null;
        public void ResetMinInvestment() => __pbn__MinInvestment = null;
        /// <summary>
        /// When unset, the getter returns NO_LIMITS, matching the DefaultValue attribute. Change
        /// both together, or the declared default and the value read from an unset field will
        /// disagree.
        /// </summary>
        [ProtoMember(10, Name = @"privacySettings")]
        [DefaultValue(ProtoJMPrivacySettings.NO_LIMITS)]
        public ProtoJMPrivacySettings PrivacySettings
        {
            get => __pbn__PrivacySettings ?? ProtoJMPrivacySettings.NO_LIMITS;
            set => __pbn__PrivacySettings = value;
        }
        public bool ShouldSerializePrivacySettings() => __pbn__PrivacySettings != null;
        public void ResetPrivacySettings() => __pbn__PrivacySettings = null;
        [ProtoMember(11, Name = "hideOpenPositions")]
        [Obsolete]
        public bool HideOpenPositions
        {
            get => __pbn__HideOpenPositions ?? default;
            set => __pbn__HideOpenPositions = value;
        }
        public bool ShouldSerializeHideOpenPositions() => __pbn__HideOpenPositions != null;
        public void ResetHideOpenPositions() => __pbn__HideOpenPositions = null;
        [ProtoMember(12, Name = "liveOnly")]
        public bool LiveOnly
        {
            get => __pbn__LiveOnly ?? default;
            set => __pbn__LiveOnly = value;
        }
        public bool ShouldSerializeLiveOnly() => __pbn__LiveOnly != null;
        public void ResetLiveOnly() => __pbn__LiveOnly = null;
        [ProtoMember(13, Name = "loginForFees")]
        public long LoginForFees
        {
            get => __pbn__LoginForFees ?? default;
            set => __pbn__LoginForFees = value;
        }
        public bool ShouldSerializeLoginForFees() => __pbn__LoginForFees != null;
        public void ResetLoginForFees() => __pbn__LoginForFees = null;
        /// <summary>
        /// Unset reads as TO_ALL. HideOpenPositions in field 11 is a separate member, and the two
        /// are stored and written independently.
        /// </summary>
        [ProtoMember(14, Name = "showOpenPositions")]
        [DefaultValue(ProtoJMVisibility.TO_ALL)]
        public ProtoJMVisibility ShowOpenPositions
        {
            get => __pbn__ShowOpenPositions ?? ProtoJMVisibility.TO_ALL;
            set => __pbn__ShowOpenPositions = value;
        }
        public bool ShouldSerializeShowOpenPositions() => __pbn__ShowOpenPositions != null;
        public void ResetShowOpenPositions() => __pbn__ShowOpenPositions = null;
        [ProtoMember(15, Name = "newWay")]
        [Obsolete]
        public bool NewWay
        {
            get => __pbn__NewWay ?? default;
            set => __pbn__NewWay = value;
        }
        public bool ShouldSerializeNewWay() => __pbn__NewWay != null;
        public void ResetNewWay() => __pbn__NewWay = null;
        /// <summary>
        /// Field 16 is independent of the obsolete MinInvestment in field 9. Both can be set, and
        /// both are then written.
        /// </summary>
        [ProtoMember(16, Name = "minInvestmentInUsd")]
        public long MinInvestmentInUsd
        {
            get => __pbn__MinInvestmentInUsd ?? default;
            set => __pbn__MinInvestmentInUsd = value;
        }
        public bool ShouldSerializeMinInvestmentInUsd() => __pbn__MinInvestmentInUsd != null;
        public void ResetMinInvestmentInUsd() => __pbn__MinInvestmentInUsd = null;

        /// <summary>
        /// Properties go to the builder in alphabetical order. Required ones are passed without a
        /// flag, and optional ones with their ShouldSerialize result, so each entry carries whether
        /// it was set.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(CommissionRate, "CommissionRate")
                .Property(Description, "Description")
                .Property(HideOpenPositions, ShouldSerializeHideOpenPositions(), "HideOpenPositions")
                .Property(LiveOnly, ShouldSerializeLiveOnly(), "LiveOnly")
                .Property(LoginForFees, ShouldSerializeLoginForFees(), "LoginForFees")
                .Property(ManagementFee, "ManagementFee")
                .Property(MinInvestment, ShouldSerializeMinInvestment(), "MinInvestment")
                .Property(MinInvestmentInUsd, ShouldSerializeMinInvestmentInUsd(), "MinInvestmentInUsd")
                .Property(Name, "Name")
                .Property(NewWay, ShouldSerializeNewWay(), "NewWay")
                .Property(PerformanceFee, "PerformanceFee")
                .Property(PlantId, "PlantId")
                .Property(PrivacySettings, ShouldSerializePrivacySettings(), "PrivacySettings")
                .Property(ShowOpenPositions, ShouldSerializeShowOpenPositions(), "ShowOpenPositions")
                .Property(TraderLogin, "TraderLogin");
        }

        /// <summary>
        /// The checked cast throws OverflowException if PayloadType holds a negative underlying
        /// value, instead of wrapping to a large uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
