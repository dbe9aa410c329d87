/*
 * Declares protobuf-net message contracts for followers, mirroring statistics, accounts,
 * positions, deals, registration data, questionnaires and trade signals. Each one is a settable
 * property bag that protobuf-net reads and writes by the tag numbers in its ProtoMember
 * attributes. Required members are plain auto-properties. Optional members keep a nullable or
 * null-able backing field, so whether a value is present is tracked apart from the value itself,
 * and protobuf-net asks the paired ShouldSerialize method before writing them. Every class keeps
 * unknown wire fields in an extension slot and reports its members to an IProtoLogBuilder chain
 * through Log.
 */
using System;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Tag numbers, not the order of declaration, decide the wire layout. FollowerStatus has tag 8
    /// and is declared last in this class, yet on the wire it sits between tags 7 and 9. Of the
    /// classes here, this is the only one that also implements IProtoMoneyDigits.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMFollower : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IProtoMoneyDigits
    {
        /// <summary>
        /// Holds any fields read from the wire whose tag matches no ProtoMember in this class. It
        /// stays null until protobuf-net asks for it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// This is an explicit interface implementation, so the store can only be reached through
        /// IExtensible. Extensible.GetExtensionObject creates the store and assigns it through the
        /// ref argument only when createIfMissing is true. Otherwise it returns whatever is already
        /// there, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired makes protobuf-net write this member even when it holds 0. As a result, the
        /// ids at tags 1 to 3 appear in every serialized follower message, zeros included.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        [global::ProtoBuf.ProtoMember(2, Name = @"followerTraderId", IsRequired = true)]
        public long FollowerTraderId { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// This optional string reads as "" when unset, so reading Nickname cannot tell an absent
        /// nickname from an empty one. Only ShouldSerializeNickname shows the difference.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"nickname")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Nickname
        {
            get => __pbn__Nickname ?? "";
            // Assigning null has the same effect as ResetNickname. Assigning "" marks the field
            // present, and it is then written as an empty string.
            set => __pbn__Nickname = value;
        }
        /// <summary>
        /// protobuf-net calls ShouldSerialize{Name} before writing a member and skips the member
        /// when this returns false. It returns true only after a non-null value has been assigned.
        /// </summary>
        public bool ShouldSerializeNickname() => __pbn__Nickname != null;
        /// <summary>
        /// Reset{Name} is the protobuf-net hook for returning a member to absent. After the call,
        /// the getter returns its default and the member is not written.
        /// </summary>
        public void ResetNickname() => __pbn__Nickname = null;
        private string __pbn__Nickname;

        /// <summary>
        /// This required string has no initializer, so a new instance holds null here. Nickname
        /// differs because it reads as "" when unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"strategyProviderName", IsRequired = true)]
        public string StrategyProviderName { get; set; }

        [global::ProtoBuf.ProtoMember(6, Name = @"strategyProviderTraderId", IsRequired = true)]
        public long StrategyProviderTraderId { get; set; }

        [global::ProtoBuf.ProtoMember(7, Name = @"externalProvider", IsRequired = true)]
        public bool ExternalProvider { get; set; }

        /// <summary>
        /// Optional numbers use a nullable backing field. Example: after AccountSlEquityThreshold =
        /// 0, the getter returns 0 and ShouldSerialize returns true, so 0 is written. After
        /// ResetAccountSlEquityThreshold, the getter still returns 0 but nothing is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name = @"accountSlEquityThreshold")]
        public long AccountSlEquityThreshold
        {
            get => __pbn__AccountSlEquityThreshold.GetValueOrDefault();
            set => __pbn__AccountSlEquityThreshold = value;
        }
        public bool ShouldSerializeAccountSlEquityThreshold() => __pbn__AccountSlEquityThreshold != null;
        public void ResetAccountSlEquityThreshold() => __pbn__AccountSlEquityThreshold = null;
        private long? __pbn__AccountSlEquityThreshold;

        /// <summary>
        /// The Obsolete attribute flags this member to callers at compile time. protobuf-net still
        /// maps tag 10, and Log still passes the member with its presence flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name = @"forceMirroringMinVolume")]
        [global::System.Obsolete]
        public bool ForceMirroringMinVolume
        {
            get => __pbn__ForceMirroringMinVolume.GetValueOrDefault();
            set => __pbn__ForceMirroringMinVolume = value;
        }
        public bool ShouldSerializeForceMirroringMinVolume() => __pbn__ForceMirroringMinVolume != null;
        public void ResetForceMirroringMinVolume() => __pbn__ForceMirroringMinVolume = null;
        private bool? __pbn__ForceMirroringMinVolume;

        /// <summary>
        /// This follows the same nullable pattern as AccountSlEquityThreshold. An unset value and
        /// an explicit 0 read alike and differ only in ShouldSerializeHighWaterMark.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name = @"highWaterMark")]
        public long HighWaterMark
        {
            get => __pbn__HighWaterMark.GetValueOrDefault();
            set => __pbn__HighWaterMark = value;
        }
        public bool ShouldSerializeHighWaterMark() => __pbn__HighWaterMark != null;
        public void ResetHighWaterMark() => __pbn__HighWaterMark = null;
        private long? __pbn__HighWaterMark;

        /// <summary>
        /// Both PlantId and TraderLogin are required, so they are written on every message. PlantId
        /// starts as null because nothing initializes it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [global::ProtoBuf.ProtoMember(13, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [global::ProtoBuf.ProtoMember(14, Name = @"collateralOver")]
        public bool CollateralOver
        {
            get => __pbn__CollateralOver.GetValueOrDefault();
            set => __pbn__CollateralOver = value;
        }
        public bool ShouldSerializeCollateralOver() => __pbn__CollateralOver != null;
        public void ResetCollateralOver() => __pbn__CollateralOver = null;
        private bool? __pbn__CollateralOver;

        /// <summary>
        /// Unset reads as 0. Log sends this member through TimestampProperty rather than Property,
        /// together with its presence flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name = @"startCopingTimestamp")]
        public long StartCopingTimestamp
        {
            get => __pbn__StartCopingTimestamp.GetValueOrDefault();
            set => __pbn__StartCopingTimestamp = value;
        }
        public bool ShouldSerializeStartCopingTimestamp() => __pbn__StartCopingTimestamp != null;
        public void ResetStartCopingTimestamp() => __pbn__StartCopingTimestamp = null;
        private long? __pbn__StartCopingTimestamp;

        [global::ProtoBuf.ProtoMember(16, Name = @"strategyProviderTraderLogin")]
        public long StrategyProviderTraderLogin
        {
            get => __pbn__StrategyProviderTraderLogin.GetValueOrDefault();
            set => __pbn__StrategyProviderTraderLogin = value;
        }
        public bool ShouldSerializeStrategyProviderTraderLogin() => __pbn__StrategyProviderTraderLogin != null;
        public void ResetStrategyProviderTraderLogin() => __pbn__StrategyProviderTraderLogin = null;
        private long? __pbn__StrategyProviderTraderLogin;

        /// <summary>
        /// An unset MoneyDigits reads as 0, exactly like an explicit 0. ShouldSerializeMoneyDigits
        /// is the only way to see whether digits were actually supplied.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits.GetValueOrDefault();
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// This optional bool reads false both when unset and when explicitly set false. Its
        /// nullable backing field keeps the two cases apart for serialization.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, Name = @"sendOwnStatement")]
        public bool SendOwnStatement
        {
            get => __pbn__SendOwnStatement.GetValueOrDefault();
            set => __pbn__SendOwnStatement = value;
        }
        public bool ShouldSerializeSendOwnStatement() => __pbn__SendOwnStatement != null;
        public void ResetSendOwnStatement() => __pbn__SendOwnStatement = null;
        private bool? __pbn__SendOwnStatement;

        /// <summary>
        /// This follows the same optional-string pattern as Nickname: "" when unset, and null
        /// assignment clears presence. Unlike Nickname, Log hands it to Property, not
        /// SecureProperty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, Name = @"environment")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Environment
        {
            get => __pbn__Environment ?? "";
            set => __pbn__Environment = value;
        }
        public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
        public void ResetEnvironment() => __pbn__Environment = null;
        private string __pbn__Environment;

        /// <summary>
        /// The initializer gives new instances FOLLOWING_STARTED instead of the enum's zero value.
        /// Because the member is required, that value is written even if the caller never sets it.
        /// By default protobuf-net builds the object through its constructor on read, so a message
        /// missing tag 8 keeps FOLLOWING_STARTED.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = @"followerStatus", IsRequired = true)]
        public ProtoCHStrategyFollowerStatus FollowerStatus { get; set; } = ProtoCHStrategyFollowerStatus.FOLLOWING_STARTED;

        /// <summary>
        /// Passes every member to the builder, in alphabetical order of name. Optional members go
        /// through the overloads that also take their ShouldSerialize flag, and required members
        /// through the overloads without it. Values come from the getters, so an absent optional
        /// member reaches the builder as 0, false or "" with a false flag. Nickname goes to
        /// SecureProperty and StartCopingTimestamp to TimestampProperty.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
            => builder.Property(AccountSlEquityThreshold, ShouldSerializeAccountSlEquityThreshold(), nameof(AccountSlEquityThreshold))
                .Property(CollateralOver, ShouldSerializeCollateralOver(), nameof(CollateralOver))
                .Property(Environment, ShouldSerializeEnvironment(), nameof(Environment))
                .Property(ExternalProvider, nameof(ExternalProvider))
                .Property(FollowerStatus, nameof(FollowerStatus))
                .Property(FollowerTraderId, nameof(FollowerTraderId))
                .Property(ForceMirroringMinVolume, ShouldSerializeForceMirroringMinVolume(), nameof(ForceMirroringMinVolume))
                .Property(HighWaterMark, ShouldSerializeHighWaterMark(), nameof(HighWaterMark))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .SecureProperty(Nickname, ShouldSerializeNickname(), nameof(Nickname))
                .Property(PlantId, nameof(PlantId))
                .Property(SendOwnStatement, ShouldSerializeSendOwnStatement(), nameof(SendOwnStatement))
                .TimestampProperty(StartCopingTimestamp, ShouldSerializeStartCopingTimestamp(), nameof(StartCopingTimestamp))
                .Property(StrategyFollowerId, nameof(StrategyFollowerId))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .Property(StrategyProviderTraderId, nameof(StrategyProviderTraderId))
                .Property(StrategyProviderTraderLogin, ShouldSerializeStrategyProviderTraderLogin(), nameof(StrategyProviderTraderLogin))
                .Property(TraderLogin, nameof(TraderLogin));
    }

    /// <summary>
    /// All four counters are required, so every message carries all of them, even when they are 0.
    /// This class has no optional members, and it does not implement IProtoMoneyDigits, so nothing
    /// on this type states how many digits the InUsd values use.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHManagerMirroringStats : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// This is the same unknown-field store as in ProtoJMFollower. It is created lazily through
        /// GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"accountsCount", IsRequired = true)]
        public int AccountsCount { get; set; }

        /// <summary>
        /// The three InUsd members are long while AccountsCount is int. Changing any of these types
        /// changes how protobuf-net encodes the tag, so both ends must agree.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"mirroredLiveVolumeInUsd", IsRequired = true)]
        public long MirroredLiveVolumeInUsd { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"realizedMirroringCommissionInUsd", IsRequired = true)]
        public long RealizedMirroringCommissionInUsd { get; set; }

        [global::ProtoBuf.ProtoMember(4, Name = @"unrealizedMirroringCommissionInUsd", IsRequired = true)]
        public long UnrealizedMirroringCommissionInUsd { get; set; }

        /// <summary>
        /// Every member is required, so each Property call takes only the value and its name, with
        /// no presence flag.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
            => protoLogger.Property(AccountsCount, nameof(AccountsCount))
                .Property(MirroredLiveVolumeInUsd, nameof(MirroredLiveVolumeInUsd))
                .Property(RealizedMirroringCommissionInUsd, nameof(RealizedMirroringCommissionInUsd))
                .Property(UnrealizedMirroringCommissionInUsd, nameof(UnrealizedMirroringCommissionInUsd));
    }

    /// <summary>
    /// The account, position and deal messages all type their Status as
    /// ProtoCHManagerMirroringAccountType. A change to that enum therefore affects all three
    /// contracts.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHManagerMirroringAccount : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// Unknown-field store, handled as in the classes above.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [global::ProtoBuf.ProtoMember(2, Name = @"userId", IsRequired = true)]
        public long UserId { get; set; }

        /// <summary>
        /// Status has no initializer, so a new instance holds the enum's zero value. That value is
        /// written because the member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"status", IsRequired = true)]
        public ProtoCHManagerMirroringAccountType Status { get; set; }

        [global::ProtoBuf.ProtoMember(4, Name = @"strategyId", IsRequired = true)]
        public long StrategyId { get; set; }

        /// <summary>
        /// Logs all four required members in alphabetical order of name, with no presence flags.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
            => builder.Property(Status, nameof(Status))
                .Property(StrategyId, nameof(StrategyId))
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(UserId, nameof(UserId));
    }

    /// <summary>
    /// Uses the same identity pair as ProtoCHManagerMirroringAccount, TraderLogin at tag 1 and
    /// UserId at tag 2. Tag 3 holds PositionId instead of StrategyId.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHManagerMirroringPosition : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// Unknown-field store, handled as in the classes above.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [global::ProtoBuf.ProtoMember(2, Name = @"userId", IsRequired = true)]
        public long UserId { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        /// <summary>
        /// Status here uses the account enum, not a separate position enum. It starts at the enum's
        /// zero value and is always written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"status", IsRequired = true)]
        public ProtoCHManagerMirroringAccountType Status { get; set; }

        /// <summary>
        /// PositionId is logged first only because the calls follow alphabetical order of name, not
        /// tag order.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
            => builder.Property(PositionId, nameof(PositionId))
                .Property(Status, nameof(Status))
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(UserId, nameof(UserId));
    }

    /// <summary>
    /// Unlike the account and position messages, a deal carries no TraderLogin or UserId. It is
    /// identified by DealId and StrategyId alone.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHManagerMirroringDeal : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// Unknown-field store, handled as in the classes above.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        [global::ProtoBuf.ProtoMember(2, Name = @"status", IsRequired = true)]
        public ProtoCHManagerMirroringAccountType Status { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"strategyId", IsRequired = true)]
        public long StrategyId { get; set; }

        /// <summary>
        /// This required timestamp is always written, 0 included. Log passes it to the two-argument
        /// TimestampProperty overload, since no presence flag applies.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
            => builder.Property(DealId, nameof(DealId))
                .Property(Status, nameof(Status))
                .Property(StrategyId, nameof(StrategyId))
                .TimestampProperty(Timestamp, nameof(Timestamp));
    }

    /// <summary>
    /// All nine members are required strings with no initializers, so each one starts as null until
    /// assigned.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHRegistrationData : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// Unknown-field store, handled as in the classes above.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"firstName", IsRequired = true)]
        public string FirstName { get; set; }

        [global::ProtoBuf.ProtoMember(2, Name = @"surname", IsRequired = true)]
        public string Surname { get; set; }

        /// <summary>
        /// DateOfBirth is carried as a string, so this contract imposes no date format. Any parsing
        /// happens outside this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"dateOfBirth", IsRequired = true)]
        public string DateOfBirth { get; set; }

        [global::ProtoBuf.ProtoMember(4, Name = @"streetAddress", IsRequired = true)]
        public string StreetAddress { get; set; }

        [global::ProtoBuf.ProtoMember(5, Name = @"city", IsRequired = true)]
        public string City { get; set; }

        [global::ProtoBuf.ProtoMember(6, Name = @"postalCode", IsRequired = true)]
        public string PostalCode { get; set; }

        [global::ProtoBuf.ProtoMember(7, Name = @"country", IsRequired = true)]
        public string Country { get; set; }

        [global::ProtoBuf.ProtoMember(8, Name = @"phone", IsRequired = true)]
        public string Phone { get; set; }

        [global::ProtoBuf.ProtoMember(9, Name = @"email", IsRequired = true)]
        public string Email { get; set; }

        /// <summary>
        /// Email, phone, date of birth, names and street address are passed to SecureProperty. The
        /// remaining fields are handed to Property and logged as given.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
            => builder.Property(City, nameof(City))
                .Property(Country, nameof(Country))
                .SecureProperty(DateOfBirth, nameof(DateOfBirth))
                .SecureProperty(Email, nameof(Email))
                .SecureProperty(FirstName, nameof(FirstName))
                .SecureProperty(Phone, nameof(Phone))
                .Property(PostalCode, nameof(PostalCode))
                .SecureProperty(StreetAddress, nameof(StreetAddress))
                .SecureProperty(Surname, nameof(Surname));
    }

    /// <summary>
    /// Required answers sit beside optional detail strings, such as FxTradingExperience with
    /// FxYearsTraded and FxTimesTraded. Nothing here makes a detail depend on its flag, so any
    /// combination, including details with the flag false, serializes exactly as set.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHQuestionnaire : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// Unknown-field store, handled as in the classes above.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"employment", IsRequired = true)]
        public string Employment { get; set; }

        [global::ProtoBuf.ProtoMember(2, Name = @"employmentArea", IsRequired = true)]
        public string EmploymentArea { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"incomeSource", IsRequired = true)]
        public string IncomeSource { get; set; }

        /// <summary>
        /// Like every optional string in this class, this reads "" when unset. Log passes its
        /// presence flag alongside, so an unset answer and an explicit "" reach the builder
        /// differently.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"customEmploymentArea")]
        [global::System.ComponentModel.DefaultValue("")]
        public string CustomEmploymentArea
        {
            get => __pbn__CustomEmploymentArea ?? "";
            set => __pbn__CustomEmploymentArea = value;
        }
        public bool ShouldSerializeCustomEmploymentArea() => __pbn__CustomEmploymentArea != null;
        public void ResetCustomEmploymentArea() => __pbn__CustomEmploymentArea = null;
        private string __pbn__CustomEmploymentArea;

        [global::ProtoBuf.ProtoMember(5, Name = @"financialExperience", IsRequired = true)]
        public bool FinancialExperience { get; set; }

        [global::ProtoBuf.ProtoMember(6, Name = @"financialExperienceType")]
        [global::System.ComponentModel.DefaultValue("")]
        public string FinancialExperienceType
        {
            get => __pbn__FinancialExperienceType ?? "";
            set => __pbn__FinancialExperienceType = value;
        }
        public bool ShouldSerializeFinancialExperienceType() => __pbn__FinancialExperienceType != null;
        public void ResetFinancialExperienceType() => __pbn__FinancialExperienceType = null;
        private string __pbn__FinancialExperienceType;

        /// <summary>
        /// TotalEstimateNetWorth and AnnualIncome are required strings, not numbers. Their content
        /// is never checked or converted here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"totalEstimateNetWorth", IsRequired = true)]
        public string TotalEstimateNetWorth { get; set; }

        [global::ProtoBuf.ProtoMember(8, Name = @"annualIncome", IsRequired = true)]
        public string AnnualIncome { get; set; }

        [global::ProtoBuf.ProtoMember(9, Name = @"usCitizenForTaxPurpose", IsRequired = true)]
        public bool UsCitizenForTaxPurpose { get; set; }

        /// <summary>
        /// UsTaxCode is optional whatever UsCitizenForTaxPurpose holds. Reading it without
        /// ShouldSerializeUsTaxCode cannot tell a missing code from an empty one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name = @"usTaxCode")]
        [global::System.ComponentModel.DefaultValue("")]
        public string UsTaxCode
        {
            get => __pbn__UsTaxCode ?? "";
            set => __pbn__UsTaxCode = value;
        }
        public bool ShouldSerializeUsTaxCode() => __pbn__UsTaxCode != null;
        public void ResetUsTaxCode() => __pbn__UsTaxCode = null;
        private string __pbn__UsTaxCode;

        [global::ProtoBuf.ProtoMember(11, Name = @"fxTradingExperience", IsRequired = true)]
        public bool FxTradingExperience { get; set; }

        [global::ProtoBuf.ProtoMember(12, Name = @"fxYearsTraded")]
        [global::System.ComponentModel.DefaultValue("")]
        public string FxYearsTraded
        {
            get => __pbn__FxYearsTraded ?? "";
            set => __pbn__FxYearsTraded = value;
        }
        public bool ShouldSerializeFxYearsTraded() => __pbn__FxYearsTraded != null;
        public void ResetFxYearsTraded() => __pbn__FxYearsTraded = null;
        private string __pbn__FxYearsTraded;

        [global::ProtoBuf.ProtoMember(13, Name = @"fxTimesTraded")]
        [global::System.ComponentModel.DefaultValue("")]
        public string FxTimesTraded
        {
            get => __pbn__FxTimesTraded ?? "";
            set => __pbn__FxTimesTraded = value;
        }
        public bool ShouldSerializeFxTimesTraded() => __pbn__FxTimesTraded != null;
        public void ResetFxTimesTraded() => __pbn__FxTimesTraded = null;
        private string __pbn__FxTimesTraded;

        [global::ProtoBuf.ProtoMember(14, Name = @"otherTradingExperience", IsRequired = true)]
        public bool OtherTradingExperience { get; set; }

        [global::ProtoBuf.ProtoMember(15, Name = @"otherYearsTraded")]
        [global::System.ComponentModel.DefaultValue("")]
        public string OtherYearsTraded
        {
            get => __pbn__OtherYearsTraded ?? "";
            set => __pbn__OtherYearsTraded = value;
        }
        public bool ShouldSerializeOtherYearsTraded() => __pbn__OtherYearsTraded != null;
        public void ResetOtherYearsTraded() => __pbn__OtherYearsTraded = null;
        private string __pbn__OtherYearsTraded;

        [global::ProtoBuf.ProtoMember(16, Name = @"otherTimesTraded")]
        [global::System.ComponentModel.DefaultValue("")]
        public string OtherTimesTraded
        {
            get => __pbn__OtherTimesTraded ?? "";
            set => __pbn__OtherTimesTraded = value;
        }
        public bool ShouldSerializeOtherTimesTraded() => __pbn__OtherTimesTraded != null;
        public void ResetOtherTimesTraded() => __pbn__OtherTimesTraded = null;
        private string __pbn__OtherTimesTraded;

        /// <summary>
        /// This is the only optional bool in the class. Unset reads false, the same as an explicit
        /// false, unless ShouldSerializeRiskWarningAcknowledged is checked.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, Name = @"riskWarningAcknowledged")]
        public bool RiskWarningAcknowledged
        {
            get => __pbn__RiskWarningAcknowledged.GetValueOrDefault();
            set => __pbn__RiskWarningAcknowledged = value;
        }
        public bool ShouldSerializeRiskWarningAcknowledged() => __pbn__RiskWarningAcknowledged != null;
        public void ResetRiskWarningAcknowledged() => __pbn__RiskWarningAcknowledged = null;
        private bool? __pbn__RiskWarningAcknowledged;

        /// <summary>
        /// Language and Nationality are required and sit at tags 18 and 19, after the optional
        /// answers. Both start as null until assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, Name = @"language", IsRequired = true)]
        public string Language { get; set; }

        [global::ProtoBuf.ProtoMember(19, Name = @"nationality", IsRequired = true)]
        public string Nationality { get; set; }

        /// <summary>
        /// Every answer, UsTaxCode included, goes through Property. Unlike
        /// ProtoCHRegistrationData.Log, this method calls SecureProperty for none of its members.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
            => builder.Property(AnnualIncome, nameof(AnnualIncome))
                .Property(CustomEmploymentArea, ShouldSerializeCustomEmploymentArea(), nameof(CustomEmploymentArea))
                .Property(Employment, nameof(Employment))
                .Property(EmploymentArea, nameof(EmploymentArea))
                .Property(FinancialExperience, nameof(FinancialExperience))
                .Property(FinancialExperienceType, ShouldSerializeFinancialExperienceType(), nameof(FinancialExperienceType))
                .Property(FxTimesTraded, ShouldSerializeFxTimesTraded(), nameof(FxTimesTraded))
                .Property(FxTradingExperience, nameof(FxTradingExperience))
                .Property(FxYearsTraded, ShouldSerializeFxYearsTraded(), nameof(FxYearsTraded))
                .Property(IncomeSource, nameof(IncomeSource))
                .Property(Language, nameof(Language))
                .Property(Nationality, nameof(Nationality))
                .Property(OtherTimesTraded, ShouldSerializeOtherTimesTraded(), nameof(OtherTimesTraded))
                .Property(OtherTradingExperience, nameof(OtherTradingExperience))
                .Property(OtherYearsTraded, ShouldSerializeOtherYearsTraded(), nameof(OtherYearsTraded))
                .Property(RiskWarningAcknowledged, ShouldSerializeRiskWarningAcknowledged(), nameof(RiskWarningAcknowledged))
                .Property(TotalEstimateNetWorth, nameof(TotalEstimateNetWorth))
                .Property(UsCitizenForTaxPurpose, nameof(UsCitizenForTaxPurpose))
                .Property(UsTaxCode, ShouldSerializeUsTaxCode(), nameof(UsTaxCode));
    }

    /// <summary>
    /// Five of the seven members are required. BaseToUsdConversionRate is optional, and TradeSide
    /// carries a non-zero starting value.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHTradeSignal : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// Unknown-field store, handled as in the classes above.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"tradeSignalId", IsRequired = true)]
        public long TradeSignalId { get; set; }

        [global::ProtoBuf.ProtoMember(2, Name = @"symbol", IsRequired = true)]
        public ProtoCHSymbol Symbol { get; set; }

        /// <summary>
        /// The initializer makes a new signal a BUY. Because the member is required, a signal built
        /// without setting a side is written as BUY. On read, a message missing tag 3 also keeps
        /// BUY.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"tradeSide", IsRequired = true)]
        public ProtoCMTradeSide TradeSide { get; set; } = ProtoCMTradeSide.BUY;

        [global::ProtoBuf.ProtoMember(4, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        /// <summary>
        /// This required timestamp is always written, 0 included. Log sends it through
        /// TimestampProperty without a flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"utcTradeTimestamp", IsRequired = true)]
        public long UtcTradeTimestamp { get; set; }

        [global::ProtoBuf.ProtoMember(6, Name = @"strategyProvider", IsRequired = true)]
        public ProtoCHStrategyProvider StrategyProvider { get; set; }

        /// <summary>
        /// This optional double reads 0.0 when unset. Before using it as a rate, check
        /// ShouldSerializeBaseToUsdConversionRate, so an absent value is not taken as a rate of
        /// 0.0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"baseToUsdConversionRate")]
        public double BaseToUsdConversionRate
        {
            get => __pbn__BaseToUsdConversionRate.GetValueOrDefault();
            set => __pbn__BaseToUsdConversionRate = value;
        }
        public bool ShouldSerializeBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate != null;
        public void ResetBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate = null;
        private double? __pbn__BaseToUsdConversionRate;

        /// <summary>
        /// Symbol and StrategyProvider are handed to Property as whole values, and the builder
        /// decides how they appear. BaseToUsdConversionRate is the only member passed with a
        /// presence flag.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
            => builder.Property(BaseToUsdConversionRate, ShouldSerializeBaseToUsdConversionRate(), nameof(BaseToUsdConversionRate))
                .Property(StrategyProvider, nameof(StrategyProvider))
                .Property(Symbol, nameof(Symbol))
                .Property(TradeSide, nameof(TradeSide))
                .Property(TradeSignalId, nameof(TradeSignalId))
                .TimestampProperty(UtcTradeTimestamp, nameof(UtcTradeTimestamp))
                .Property(Volume, nameof(Volume));
    }

}
