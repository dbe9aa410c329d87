#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Core.Connection.Protobuf.CId.Messages
{

    /// <summary>
    ///  A C-ID hub's collection values
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHPreferenceListEntry : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// Holds wire fields whose tags this class does not declare. It stays null until
        /// protobuf-net asks for it with createIfMissing set, so an entry that arrived without
        /// unknown fields allocates nothing extra.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Explicit IExtensible implementation. protobuf-net calls it while reading to stash
        /// unrecognized fields and while writing to emit them again. The field is passed by ref so
        /// Extensible can create and assign the store in place.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        ///  The unique (within a C-ID hub) value's ID
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"entryId", IsRequired = true)]
        public long EntryId { get; set; }
        /// <summary>
        ///  The name of the value
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }
        /// <summary>
        ///  The value stored
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"value", IsRequired = true)]
        public string Value { get; set; }
        /// <summary>
        ///  The time at which the value was stored
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"utcCreateTimestamp", IsRequired = true)]
        public long UtcCreateTimestamp { get; set; }


        /// <summary>
        /// Logs all four members through the overloads that take no presence flag, because these
        /// members are required and have no nullable backing field to report on. The timestamp goes
        /// through TimestampProperty so the builder receives it as a time rather than a plain long.
        /// Calls are ordered alphabetically by property name, not by wire tag.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder) => builder
            .Property(EntryId, nameof(EntryId))
            .Property(Name, nameof(Name))
            .TimestampProperty(UtcCreateTimestamp, nameof(UtcCreateTimestamp))
            .Property(Value, nameof(Value));
    }

    /// <summary>
    ///  A trader's account (e.g. backoffice).
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHCtidTraderAccount : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IProtoMoneyDigits
    {
        /// <summary>
        /// Unknown-field store for this account record, managed exactly as in the preference entry.
        /// Each instance owns its own store, so copying properties to another instance does not
        /// carry unknown fields across.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Called by protobuf-net when reading and writing. It is not meant to be called directly,
        /// since createIfMissing true would allocate an empty store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        ///  Unique trader account identifier (RDBMS-scoped) of the CTID
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"ctidTraderAccountId", IsRequired = true)]
        public long CtidTraderAccountId { get; set; }
        /// <summary>
        ///  Unique plant identifier
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }
        /// <summary>
        ///  External login / number for the cTrader user profile
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }
        /// <summary>
        ///  Shows if the account is a real-account (LIVE) or a demo one (otherwise)
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"live", IsRequired = true)]
        public bool Live { get; set; }
        /// <summary>
        ///  The broker's code name
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"brokerName", IsRequired = true)]
        public string BrokerName { get; set; }
        /// <summary>
        ///  The broker's title
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"brokerTitle", IsRequired = true)]
        public string BrokerTitle { get; set; }
        /// <summary>
        ///  The user deposit asset used with the trader account (name).
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"depositCurrency", IsRequired = true)]
        public string DepositCurrency { get; set; }

        /// <summary>
        ///  Unix timestamp of the registration in milliseconds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = @"traderRegistrationTimestamp")]
        public long TraderRegistrationTimestamp
        {
            // Returns 0 when the field was never set or was reset. A read of 0 therefore cannot
            // tell absence from an explicit 0; ShouldSerializeTraderRegistrationTimestamp makes
            // that distinction.
            get => __pbn__TraderRegistrationTimestamp.GetValueOrDefault();
            set => __pbn__TraderRegistrationTimestamp = value;
        }
        /// <summary>
        /// protobuf-net calls ShouldSerialize{Name} before writing, and false omits tag 8 entirely.
        /// Any assignment, including 0, makes this true.
        /// </summary>
        public bool ShouldSerializeTraderRegistrationTimestamp() => __pbn__TraderRegistrationTimestamp != null;
        /// <summary>
        /// Returns the field to the absent state. The getter reads 0 again, the tag is no longer
        /// written, and Log receives false as its presence flag.
        /// </summary>
        public void ResetTraderRegistrationTimestamp() => __pbn__TraderRegistrationTimestamp = default(long?);
        /// <summary>
        /// Null means absent. This single nullable drives the getter, ShouldSerialize and Reset, so
        /// code must never keep presence anywhere else.
        /// </summary>
        private long? __pbn__TraderRegistrationTimestamp;

        /// <summary>
        /// Marked [Obsolete] but still mapped to tag 9, so it is read, written and logged like any
        /// other optional field. LeverageInCents at tag 26 is a separate field, and nothing in this
        /// class copies values between the two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name = @"leverage")]
        [global::System.Obsolete]
        public int Leverage
        {
            // Unset reads as 0 through GetValueOrDefault, the same as every numeric optional field
            // here.
            get => __pbn__Leverage.GetValueOrDefault();
            set => __pbn__Leverage = value;
        }
        public bool ShouldSerializeLeverage() => __pbn__Leverage != null;
        public void ResetLeverage() => __pbn__Leverage = default(int?);
        private int? __pbn__Leverage;

        /// <summary>
        /// Optional money value. Log hands it to SecureProperty instead of Property, so any special
        /// logging treatment for it is decided by that builder method.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name = @"balance")]
        public long Balance
        {
            get => __pbn__Balance.GetValueOrDefault();
            set => __pbn__Balance = value;
        }
        public bool ShouldSerializeBalance() => __pbn__Balance != null;
        public void ResetBalance() => __pbn__Balance = default(long?);
        private long? __pbn__Balance;

        /// <summary>
        /// Obsolete flag at tag 11, independent of AccountStatus at tag 23. Setting one does not
        /// change the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name = @"deleted")]
        [global::System.Obsolete]
        public bool Deleted
        {
            get => __pbn__Deleted.GetValueOrDefault();
            set => __pbn__Deleted = value;
        }
        public bool ShouldSerializeDeleted() => __pbn__Deleted != null;
        public void ResetDeleted() => __pbn__Deleted = default(bool?);
        private bool? __pbn__Deleted;

        /// <summary>
        /// Unset reads as false, so false alone does not show whether the sender included the
        /// field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, Name = @"online")]
        public bool Online
        {
            get => __pbn__Online.GetValueOrDefault();
            set => __pbn__Online = value;
        }
        public bool ShouldSerializeOnline() => __pbn__Online != null;
        public void ResetOnline() => __pbn__Online = default(bool?);
        private bool? __pbn__Online;

        /// <summary>
        /// DefaultValue names HEDGED, but the getter uses GetValueOrDefault, which returns the enum
        /// member whose numeric value is 0 when the field is unset. The attribute is serializer
        /// metadata and does not feed the getter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, Name = @"traderAccountType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHTraderAccountType.HEDGED)]
        public ProtoCHTraderAccountType TraderAccountType
        {
            // Assigning any member, including the zero one, makes ShouldSerializeTraderAccountType
            // true, so that value is written.
            get => __pbn__TraderAccountType.GetValueOrDefault();
            set => __pbn__TraderAccountType = value;
        }
        public bool ShouldSerializeTraderAccountType() => __pbn__TraderAccountType != null;
        public void ResetTraderAccountType() => __pbn__TraderAccountType = default(ProtoCHTraderAccountType?);
        private ProtoCHTraderAccountType? __pbn__TraderAccountType;

        /// <summary>
        ///  Stop Out threshold (Maintenance Margin level as % of Initial Margin) applicable for this account.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, Name = @"accountSlEquityThreshold")]
        public long AccountSlEquityThreshold
        {
            // Unset reads as 0, which the getter cannot tell apart from a threshold that was
            // really sent as 0.
            get => __pbn__AccountSlEquityThreshold.GetValueOrDefault();
            set => __pbn__AccountSlEquityThreshold = value;
        }
        public bool ShouldSerializeAccountSlEquityThreshold() => __pbn__AccountSlEquityThreshold != null;
        public void ResetAccountSlEquityThreshold() => __pbn__AccountSlEquityThreshold = default(long?);
        private long? __pbn__AccountSlEquityThreshold;

        /// <summary>
        ///  [DEPRECATED] This field is used to store the Deposit Value converted to USD (approximately).
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name = @"balanceInUsd")]
        [global::System.Obsolete]
        public long BalanceInUsd
        {
            // Obsolete like Leverage, yet still round-tripped on tag 15. Log passes it to
            // SecureProperty, the same as Balance.
            get => __pbn__BalanceInUsd.GetValueOrDefault();
            set => __pbn__BalanceInUsd = value;
        }
        public bool ShouldSerializeBalanceInUsd() => __pbn__BalanceInUsd != null;
        public void ResetBalanceInUsd() => __pbn__BalanceInUsd = default(long?);
        private long? __pbn__BalanceInUsd;

        /// <summary>
        /// Obsolete enum field whose getter falls back with ?? instead of GetValueOrDefault. Its
        /// unset value therefore matches the DefaultValue attribute, whatever numeric value
        /// PLANT_STATUS_UNKNOWN has.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, Name = @"plantStatus")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPlantStatus.PLANT_STATUS_UNKNOWN)]
        [global::System.Obsolete]
        public ProtoCHPlantStatus PlantStatus
        {
            // Example: a fresh instance reads PLANT_STATUS_UNKNOWN while
            // ShouldSerializePlantStatus() is false. After any assignment the flag becomes true;
            // after ResetPlantStatus() the getter returns PLANT_STATUS_UNKNOWN again.
            get => __pbn__PlantStatus ?? ProtoCHPlantStatus.PLANT_STATUS_UNKNOWN;
            set => __pbn__PlantStatus = value;
        }
        public bool ShouldSerializePlantStatus() => __pbn__PlantStatus != null;
        public void ResetPlantStatus() => __pbn__PlantStatus = default(ProtoCHPlantStatus?);
        private ProtoCHPlantStatus? __pbn__PlantStatus;

        /// <summary>
        ///  UTC timestamp of the account creation.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, Name = @"utcCreateTimestamp")]
        public long UtcCreateTimestamp
        {
            // This field uses tag 19. Tags 17 and 18 are not declared in this class, so if a peer
            // sends them they are kept in the extension data. Renumbering any tag breaks wire
            // compatibility with peers that use the existing numbers.
            get => __pbn__UtcCreateTimestamp.GetValueOrDefault();
            set => __pbn__UtcCreateTimestamp = value;
        }
        public bool ShouldSerializeUtcCreateTimestamp() => __pbn__UtcCreateTimestamp != null;
        public void ResetUtcCreateTimestamp() => __pbn__UtcCreateTimestamp = default(long?);
        private long? __pbn__UtcCreateTimestamp;

        /// <summary>
        /// Unset reads as false, and presence is tracked separately, as for the other optional
        /// flags.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, Name = @"limitedRisk")]
        public bool LimitedRisk
        {
            get => __pbn__LimitedRisk.GetValueOrDefault();
            set => __pbn__LimitedRisk = value;
        }
        public bool ShouldSerializeLimitedRisk() => __pbn__LimitedRisk != null;
        public void ResetLimitedRisk() => __pbn__LimitedRisk = default(bool?);
        private bool? __pbn__LimitedRisk;

        /// <summary>
        /// The DefaultValue names FULL_ACCESS, but the getter falls back through GetValueOrDefault
        /// to the enum's zero-valued member, exactly as TraderAccountType does.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, Name = @"accountAccessRights")]
        [global::System.ComponentModel.DefaultValue(ProtoCHTraderAccountAccessRights.FULL_ACCESS)]
        public ProtoCHTraderAccountAccessRights AccountAccessRights
        {
            // Check ShouldSerializeAccountAccessRights to know whether rights were actually
            // supplied rather than defaulted.
            get => __pbn__AccountAccessRights.GetValueOrDefault();
            set => __pbn__AccountAccessRights = value;
        }
        public bool ShouldSerializeAccountAccessRights() => __pbn__AccountAccessRights != null;
        public void ResetAccountAccessRights() => __pbn__AccountAccessRights = default(ProtoCHTraderAccountAccessRights?);
        private ProtoCHTraderAccountAccessRights? __pbn__AccountAccessRights;

        /// <summary>
        /// This is the only optional flag here whose unset value is true, so code that checks "not
        /// set" by testing for false will misread it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, Name = @"groupEnabled")]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool GroupEnabled
        {
            // Example: a fresh instance reads true with ShouldSerializeGroupEnabled() false.
            // Assigning false makes the getter return false and the flag true. ResetGroupEnabled()
            // brings back true with the flag false.
            get => __pbn__GroupEnabled ?? true;
            set => __pbn__GroupEnabled = value;
        }
        public bool ShouldSerializeGroupEnabled() => __pbn__GroupEnabled != null;
        public void ResetGroupEnabled() => __pbn__GroupEnabled = default(bool?);
        private bool? __pbn__GroupEnabled;

        /// <summary>
        /// The DefaultValue and the getter fallback agree here: an unset status reads as
        /// CTID_TRADER_ACCOUNT_STATUS_DELETED, not as the enum's zero member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, Name = @"accountStatus")]
        [global::System.ComponentModel.DefaultValue(ProtoCHCtidTraderAccountStatus.CTID_TRADER_ACCOUNT_STATUS_DELETED)]
        public ProtoCHCtidTraderAccountStatus AccountStatus
        {
            // Example: a freshly constructed account reports CTID_TRADER_ACCOUNT_STATUS_DELETED
            // until a status is assigned or read from the wire. Callers that treat this as a real
            // deletion should check ShouldSerializeAccountStatus first.
            get => __pbn__AccountStatus ?? ProtoCHCtidTraderAccountStatus.CTID_TRADER_ACCOUNT_STATUS_DELETED;
            set => __pbn__AccountStatus = value;
        }
        public bool ShouldSerializeAccountStatus() => __pbn__AccountStatus != null;
        public void ResetAccountStatus() => __pbn__AccountStatus = default(ProtoCHCtidTraderAccountStatus?);
        private ProtoCHCtidTraderAccountStatus? __pbn__AccountStatus;

        /// <summary>
        /// Unset reads as false; presence comes from ShouldSerializeSwapFree.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, Name = @"swapFree")]
        public bool SwapFree
        {
            get => __pbn__SwapFree.GetValueOrDefault();
            set => __pbn__SwapFree = value;
        }
        public bool ShouldSerializeSwapFree() => __pbn__SwapFree != null;
        public void ResetSwapFree() => __pbn__SwapFree = default(bool?);
        private bool? __pbn__SwapFree;

        /// <summary>
        /// DefaultValue(false) matches the getter's fallback, so unset and an explicit false read
        /// alike and differ only in the presence flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, Name = @"binaryOptionEnabled")]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool BinaryOptionEnabled
        {
            // ?? false gives the same result as GetValueOrDefault for bool; the explicit fallback
            // mirrors the DefaultValue attribute.
            get => __pbn__BinaryOptionEnabled ?? false;
            set => __pbn__BinaryOptionEnabled = value;
        }
        public bool ShouldSerializeBinaryOptionEnabled() => __pbn__BinaryOptionEnabled != null;
        public void ResetBinaryOptionEnabled() => __pbn__BinaryOptionEnabled = default(bool?);
        private bool? __pbn__BinaryOptionEnabled;

        /// <summary>
        /// Separate optional int at tag 26. It has its own presence and does not fall back to the
        /// obsolete Leverage when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, Name = @"leverageInCents")]
        public int LeverageInCents
        {
            get => __pbn__LeverageInCents.GetValueOrDefault();
            set => __pbn__LeverageInCents = value;
        }
        public bool ShouldSerializeLeverageInCents() => __pbn__LeverageInCents != null;
        public void ResetLeverageInCents() => __pbn__LeverageInCents = default(int?);
        private int? __pbn__LeverageInCents;

        /// <summary>
        /// Unset reads as false, with presence tracked by ShouldSerializeIsVip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, Name = @"isVip")]
        public bool IsVip
        {
            get => __pbn__IsVip.GetValueOrDefault();
            set => __pbn__IsVip = value;
        }
        public bool ShouldSerializeIsVip() => __pbn__IsVip != null;
        public void ResetIsVip() => __pbn__IsVip = default(bool?);
        private bool? __pbn__IsVip;

        /// <summary>
        ///  User unique ID.
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, Name = @"userId")]
        public long UserId
        {
            // Absent reads as 0. The presence flag, not the value, tells whether a user is linked.
            get => __pbn__UserId.GetValueOrDefault();
            set => __pbn__UserId = value;
        }
        public bool ShouldSerializeUserId() => __pbn__UserId != null;
        public void ResetUserId() => __pbn__UserId = default(long?);
        private long? __pbn__UserId;

        /// <summary>
        /// An independent identifier from CtidTraderAccountId and TraderLogin, and optional where
        /// those two are required. Nothing here keeps the three in step.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, Name = @"traderId")]
        public long TraderId
        {
            get => __pbn__TraderId.GetValueOrDefault();
            set => __pbn__TraderId = value;
        }
        public bool ShouldSerializeTraderId() => __pbn__TraderId != null;
        public void ResetTraderId() => __pbn__TraderId = default(long?);
        private long? __pbn__TraderId;

        /// <summary>
        ///  A legacy property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(30, Name = @"isSubaccount")]
        [global::System.Obsolete]
        public bool IsSubaccount
        {
            // Obsolete flag kept on tag 30. Nothing in this class keeps it consistent with
            // SubaccountOf.
            get => __pbn__IsSubaccount.GetValueOrDefault();
            set => __pbn__IsSubaccount = value;
        }
        public bool ShouldSerializeIsSubaccount() => __pbn__IsSubaccount != null;
        public void ResetIsSubaccount() => __pbn__IsSubaccount = default(bool?);
        private bool? __pbn__IsSubaccount;

        /// <summary>
        ///  Links the account to its primary
        /// account in case of subaccounts.
        /// </summary>
        [global::ProtoBuf.ProtoMember(31, Name = @"subaccountOf")]
        public long SubaccountOf
        {
            // Reads as 0 when the account carries no link. Use ShouldSerializeSubaccountOf to tell
            // "no primary" from a primary whose id is 0.
            get => __pbn__SubaccountOf.GetValueOrDefault();
            set => __pbn__SubaccountOf = value;
        }
        public bool ShouldSerializeSubaccountOf() => __pbn__SubaccountOf != null;
        public void ResetSubaccountOf() => __pbn__SubaccountOf = default(long?);
        private long? __pbn__SubaccountOf;

        /// <summary>
        /// Optional strings use a reference-typed backing field, so null itself marks absence and
        /// no nullable wrapper is needed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, Name = @"regulatorName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string RegulatorName
        {
            // Never returns null. Unset reads as "" while ShouldSerializeRegulatorName stays
            // false, but assigning "" explicitly makes it true, so an empty string is written.
            get => __pbn__RegulatorName ?? "";
            set => __pbn__RegulatorName = value;
        }
        /// <summary>
        /// Assigning null through the setter has the same effect as Reset: presence becomes false
        /// and the getter returns "".
        /// </summary>
        public bool ShouldSerializeRegulatorName() => __pbn__RegulatorName != null;
        /// <summary>
        /// Clears by setting null, because for a string field null is the absent marker.
        /// </summary>
        public void ResetRegulatorName() => __pbn__RegulatorName = null;
        private string __pbn__RegulatorName;

        /// <summary>
        ///  Method of calculating the total used margin
        /// sum - sum of the used margins for all opened positions
        /// max - maximum used margin among all opened positions
        /// </summary>
        [global::ProtoBuf.ProtoMember(33, Name = @"totalMarginCalculationType")]
        [global::System.ComponentModel.DefaultValue(ProtoCIDTotalMarginCalculationType.MARGIN_MAX)]
        public ProtoCIDTotalMarginCalculationType TotalMarginCalculationType
        {
            // The DefaultValue names MARGIN_MAX, but an unset field reads as the enum's
            // zero-valued member through GetValueOrDefault. Check
            // ShouldSerializeTotalMarginCalculationType before relying on the value.
            get => __pbn__TotalMarginCalculationType.GetValueOrDefault();
            set => __pbn__TotalMarginCalculationType = value;
        }
        public bool ShouldSerializeTotalMarginCalculationType() => __pbn__TotalMarginCalculationType != null;
        public void ResetTotalMarginCalculationType() => __pbn__TotalMarginCalculationType = default(ProtoCIDTotalMarginCalculationType?);
        private ProtoCIDTotalMarginCalculationType? __pbn__TotalMarginCalculationType;

        /// <summary>
        ///  Specifies that following disabled in particular group
        /// </summary>
        [global::ProtoBuf.ProtoMember(34, Name = @"isFollowingDisabledInGroup")]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool IsFollowingDisabledInGroup
        {
            // Unset and an explicit false read the same; only
            // ShouldSerializeIsFollowingDisabledInGroup tells them apart.
            get => __pbn__IsFollowingDisabledInGroup ?? false;
            set => __pbn__IsFollowingDisabledInGroup = value;
        }
        public bool ShouldSerializeIsFollowingDisabledInGroup() => __pbn__IsFollowingDisabledInGroup != null;
        public void ResetIsFollowingDisabledInGroup() => __pbn__IsFollowingDisabledInGroup = default(bool?);
        private bool? __pbn__IsFollowingDisabledInGroup;

        /// <summary>
        ///  Specifies that providing disabled in particular group
        /// </summary>
        [global::ProtoBuf.ProtoMember(35, Name = @"isProvidingDisabledInGroup")]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool IsProvidingDisabledInGroup
        {
            // Same flag pattern as IsFollowingDisabledInGroup, with its own independent presence.
            get => __pbn__IsProvidingDisabledInGroup ?? false;
            set => __pbn__IsProvidingDisabledInGroup = value;
        }
        public bool ShouldSerializeIsProvidingDisabledInGroup() => __pbn__IsProvidingDisabledInGroup != null;
        public void ResetIsProvidingDisabledInGroup() => __pbn__IsProvidingDisabledInGroup = default(bool?);
        private bool? __pbn__IsProvidingDisabledInGroup;

        [global::ProtoBuf.ProtoMember(36, Name = @"isHidden")]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool IsHidden
        {
            // Unset reads as false, in line with its DefaultValue.
            get => __pbn__IsHidden ?? false;
            set => __pbn__IsHidden = value;
        }
        public bool ShouldSerializeIsHidden() => __pbn__IsHidden != null;
        public void ResetIsHidden() => __pbn__IsHidden = default(bool?);
        private bool? __pbn__IsHidden;

        [global::ProtoBuf.ProtoMember(37, Name = @"isFakeSpreadBetting")]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool IsFakeSpreadBetting
        {
            // Unset reads as false; presence is reported separately.
            get => __pbn__IsFakeSpreadBetting ?? false;
            set => __pbn__IsFakeSpreadBetting = value;
        }
        public bool ShouldSerializeIsFakeSpreadBetting() => __pbn__IsFakeSpreadBetting != null;
        public void ResetIsFakeSpreadBetting() => __pbn__IsFakeSpreadBetting = default(bool?);
        private bool? __pbn__IsFakeSpreadBetting;

        /// <summary>
        ///  A custom string provided by the broker system.
        ///  Used to identify trader inside hub trading system (for example risk management functions).
        /// </summary>
        [global::ProtoBuf.ProtoMember(38, Name = @"accountName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string AccountName
        {
            // The same null-as-absent string pattern as RegulatorName. The getter's "" fallback
            // means Log always receives a non-null string, with presence passed alongside it.
            get => __pbn__AccountName ?? "";
            set => __pbn__AccountName = value;
        }
        public bool ShouldSerializeAccountName() => __pbn__AccountName != null;
        public void ResetAccountName() => __pbn__AccountName = null;
        private string __pbn__AccountName;

        /// <summary>
        ///  The environment of the broker
        /// </summary>
        [global::ProtoBuf.ProtoMember(39, Name = @"environment")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Environment
        {
            // Unset reads as "", and ShouldSerializeEnvironment reports whether a value was really
            // set.
            get => __pbn__Environment ?? "";
            set => __pbn__Environment = value;
        }
        public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
        public void ResetEnvironment() => __pbn__Environment = null;
        private string __pbn__Environment;

        /// <summary>
        ///  Amount of decimal digits applicable for money values in the scope of this account (deposit currency)
        /// </summary>
        [global::ProtoBuf.ProtoMember(40, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            // This property is the class's IProtoMoneyDigits member, and it reads as 0 when unset.
            // Anything that scales money values by this digit count will then apply no scaling.
            get => __pbn__MoneyDigits.GetValueOrDefault();
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = default(uint?);
        private uint? __pbn__MoneyDigits;

        /// <summary>
        ///  Indicates rounding of deposit value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(41, Name = @"depositCurrencyDigits")]
        public uint DepositCurrencyDigits
        {
            // Kept apart from MoneyDigits, with its own tag and presence. Setting one leaves the
            // other unset.
            get => __pbn__DepositCurrencyDigits.GetValueOrDefault();
            set => __pbn__DepositCurrencyDigits = value;
        }
        public bool ShouldSerializeDepositCurrencyDigits() => __pbn__DepositCurrencyDigits != null;
        public void ResetDepositCurrencyDigits() => __pbn__DepositCurrencyDigits = default(uint?);
        private uint? __pbn__DepositCurrencyDigits;

        /// <summary>
        ///  EXTERNAL brokers/applications with which this cTrader account was shared.
        /// </summary>
        [global::ProtoBuf.ProtoMember(42, Name = @"sharedWith")]
        [global::System.ComponentModel.DefaultValue("")]
        public string SharedWith
        {
            // Carried as a single string on tag 42. This class does not split it or give it any
            // structure.
            get => __pbn__SharedWith ?? "";
            set => __pbn__SharedWith = value;
        }
        public bool ShouldSerializeSharedWith() => __pbn__SharedWith != null;
        public void ResetSharedWith() => __pbn__SharedWith = null;
        private string __pbn__SharedWith;

        [global::ProtoBuf.ProtoMember(43, Name = @"temporaryUnavailable")]
        public bool TemporaryUnavailable
        {
            // Unset reads as false, with presence tracked by ShouldSerializeTemporaryUnavailable.
            get => __pbn__TemporaryUnavailable.GetValueOrDefault();
            set => __pbn__TemporaryUnavailable = value;
        }
        public bool ShouldSerializeTemporaryUnavailable() => __pbn__TemporaryUnavailable != null;
        public void ResetTemporaryUnavailable() => __pbn__TemporaryUnavailable = default(bool?);
        private bool? __pbn__TemporaryUnavailable;

        /// <summary>
        /// For each optional member, passes the ShouldSerialize result along with the getter value,
        /// so the builder sees whether the field was set as well as its fallback value. Required
        /// members use the overloads without a flag. Calls are alphabetical by property name, so a
        /// new member belongs in its sorted position. Balance and BalanceInUsd go to
        /// SecureProperty, both timestamps to TimestampProperty, and the enums use explicit generic
        /// overloads. Several of the properties read here are [Obsolete], which is why CS0612 is
        /// suppressed above.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder) => builder
            .Property<ProtoCHTraderAccountAccessRights>(AccountAccessRights, ShouldSerializeAccountAccessRights(), nameof(AccountAccessRights))
            .Property(AccountName, ShouldSerializeAccountName(), nameof(AccountName))
            .Property<long>(AccountSlEquityThreshold, ShouldSerializeAccountSlEquityThreshold(), nameof(AccountSlEquityThreshold))
            .Property<ProtoCHCtidTraderAccountStatus>(AccountStatus, ShouldSerializeAccountStatus(), nameof(AccountStatus))
            .SecureProperty<long>(Balance, ShouldSerializeBalance(), nameof(Balance))
            .SecureProperty<long>(BalanceInUsd, ShouldSerializeBalanceInUsd(), nameof(BalanceInUsd))
            .Property(BinaryOptionEnabled, ShouldSerializeBinaryOptionEnabled(), nameof(BinaryOptionEnabled))
            .Property(BrokerName, nameof(BrokerName))
            .Property(BrokerTitle, nameof(BrokerTitle))
            .Property(CtidTraderAccountId, nameof(CtidTraderAccountId))
            .Property(Deleted, ShouldSerializeDeleted(), nameof(Deleted))
            .Property(DepositCurrency, nameof(DepositCurrency))
            .Property(DepositCurrencyDigits, ShouldSerializeDepositCurrencyDigits(), nameof(DepositCurrencyDigits))
            .Property(Environment, ShouldSerializeEnvironment(), nameof(Environment))
            .Property(GroupEnabled, ShouldSerializeGroupEnabled(), nameof(GroupEnabled))
            .Property(IsFakeSpreadBetting, ShouldSerializeIsFakeSpreadBetting(), nameof(IsFakeSpreadBetting))
            .Property(IsFollowingDisabledInGroup, ShouldSerializeIsFollowingDisabledInGroup(), nameof(IsFollowingDisabledInGroup))
            .Property(IsHidden, ShouldSerializeIsHidden(), nameof(IsHidden))
            .Property(IsProvidingDisabledInGroup, ShouldSerializeIsProvidingDisabledInGroup(), nameof(IsProvidingDisabledInGroup))
            .Property(IsSubaccount, ShouldSerializeIsSubaccount(), nameof(IsSubaccount))
            .Property(IsVip, ShouldSerializeIsVip(), nameof(IsVip))
            .Property(Leverage, ShouldSerializeLeverage(), nameof(Leverage))
            .Property(LeverageInCents, ShouldSerializeLeverageInCents(), nameof(LeverageInCents))
            .Property(LimitedRisk, ShouldSerializeLimitedRisk(), nameof(LimitedRisk))
            .Property(Live, nameof(Live))
            .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
            .Property(Online, ShouldSerializeOnline(), nameof(Online))
            .Property(PlantId, nameof(PlantId))
            .Property<ProtoCHPlantStatus>(PlantStatus, ShouldSerializePlantStatus(), nameof(PlantStatus))
            .Property(RegulatorName, ShouldSerializeRegulatorName(), nameof(RegulatorName))
            .Property(SharedWith, ShouldSerializeSharedWith(), nameof(SharedWith))
            .Property(SubaccountOf, ShouldSerializeSubaccountOf(), nameof(SubaccountOf))
            .Property(SwapFree, ShouldSerializeSwapFree(), nameof(SwapFree))
            .Property(TemporaryUnavailable, ShouldSerializeTemporaryUnavailable(), nameof(TemporaryUnavailable))
            .Property<ProtoCIDTotalMarginCalculationType>(TotalMarginCalculationType, ShouldSerializeTotalMarginCalculationType(), nameof(TotalMarginCalculationType))
            .Property<ProtoCHTraderAccountType>(TraderAccountType, ShouldSerializeTraderAccountType(), nameof(TraderAccountType))
            .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId))
            .Property(TraderLogin, nameof(TraderLogin))
            .TimestampProperty(TraderRegistrationTimestamp, ShouldSerializeTraderRegistrationTimestamp(), nameof(TraderRegistrationTimestamp))
            .Property(UserId, ShouldSerializeUserId(), nameof(UserId))
            .TimestampProperty(UtcCreateTimestamp, ShouldSerializeUtcCreateTimestamp(), nameof(UtcCreateTimestamp));
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
