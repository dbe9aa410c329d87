/*
 * Holds one trader account record as a protobuf-net message, so it can be encoded to and decoded
 * from the wire and also written to a log. TraderId, Login, GroupId and Balance are plain required
 * properties. Every other scalar keeps its value in a nullable private field, and its getter falls
 * back to zero, false, an enum default or an empty string while that field is null. Each such
 * property is paired with ShouldSerializeX, which protobuf-net consults to decide whether to emit
 * the field, and ResetX, which returns it to the unset state. Log passes the properties in
 * alphabetical order into an IProtoLogBuilder, and GetCreationStamp turns the registration
 * timestamp into a DateTime.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using Core.Framework.Extension.Connection;
    using Core.Framework.Extension.Time;
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// ProtoContract makes protobuf-net map each ProtoMember to its tag number. The tag identifies
    /// a field on the wire, not the position of the property in this class. Changing a tag
    /// therefore changes what peers built against the same schema read, while reordering
    /// declarations changes nothing.
    /// </summary>
    [ProtoContract]
    public class ProtoTrader : IExtensible, ILoggableProtoObject, IStampable<DateTime>, IProtoMoneyDigits
    {
        /// <summary>
        /// Holds fields read from the wire whose tags match no ProtoMember in this class.
        /// protobuf-net keeps them here so they are written back out when the object is serialized
        /// again instead of being dropped. It starts null and is only allocated through
        /// GetExtensionObject.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Backing stores for the optional fields. Null means the field was never assigned or was
        /// reset, which is distinct from an assigned 0, false or empty string. The public getters
        /// hide that difference, so presence can only be read through the matching ShouldSerialize
        /// method.
        /// </summary>
        private int? __pbn__Leverage;
        private ProtoAccountType? __pbn__AccountType;
        private string __pbn__Name;
        private string __pbn__PasswordHash;
        private string __pbn__Description;
        private string __pbn__Status;
        private long? __pbn__CountryId;
        private string __pbn__State;
        private string __pbn__City;
        private string __pbn__Address;
        private string __pbn__ZipCode;
        private string __pbn__Phone;
        private string __pbn__PhonePassword;
        private string __pbn__Email;
        private string __pbn__DocumentId;
        private string __pbn__IntroducingBroker1;
        private string __pbn__IntroducingBroker2;
        private long? __pbn__RegistrationTimestamp;
        private long? __pbn__LastConnectTimestamp;
        private bool? __pbn__Online;
        private long? __pbn__UtcLastUpdateTimestamp;
        private bool? __pbn__Deleted;
        private long? __pbn__BalanceVersion;
        private bool? __pbn__IntroducingBroker;
        /// <summary>
        /// The IsNull flag and the id it sits beside are separate fields. No setter in this class
        /// writes one from the other, so the two agree only if the caller assigns both.
        /// </summary>
        private bool? __pbn__ParentIntroducingBrokerIdIsNull;
        private long? __pbn__ParentIntroducingBrokerId;
        private int? __pbn__IntroducingBrokerCommissionRate;
        private int? __pbn__PocketCommissionRate;
        private int? __pbn__PocketMarkupRate;
        private int? __pbn__DefaultIntroducingBrokerCommissionRate;
        private int? __pbn__DefaultPocketCommissionRate;
        private int? __pbn__DefaultPocketMarkupRate;
        private int? __pbn__DefaultRebateRate;
        private ProtoCommissionType? __pbn__DefaultIbCommissionsType;
        private ProtoCommissionType? __pbn__IbCommissionsType;
        private long? __pbn__ManagerBonus;
        private long? __pbn__IbBonus;
        private bool? __pbn__ShowPersonalData;
        private bool? __pbn__SplitRevenue;
        private bool? __pbn__RankIdIsNull;
        private int? __pbn__RankId;
        private bool? __pbn__HasRank;
        private string __pbn__LastName;
        private bool? __pbn__DefaultSplitRevenue;
        private bool? __pbn__LimitedRisk;
        private ProtoAccessRights? __pbn__AccessRights;
        private bool? __pbn__SendOwnStatement;
        private long? __pbn__DepositAssetId;
        private long? __pbn__LogoutTimestamp;
        private long? __pbn__Equity;
        private bool? __pbn__SwapFree;
        private long? __pbn__NonWithdrawableBonus;
        private uint? __pbn__LeverageInCents;
        private bool? __pbn__MoveToIBGroup;
        private ProtoTotalMarginCalculationType? __pbn__TotalMarginCalculationType;
        private string __pbn__BrokerName;
        private uint? __pbn__MaxLeverage;
        private bool? __pbn__FreeTrades;
        private long? __pbn__StrategyId;
        private bool? __pbn__FrenchRisk;
        private long? __pbn__Version;
        private long? __pbn__SubAccountOf;
        private uint? __pbn__MaxNOP;
        private bool? __pbn__DisablePasswordLogin;
        private bool? __pbn__IsLimitedRisk;
        private ProtoLimitedRiskMarginCalculationStrategy? __pbn__LimitedRiskMarginCalculationStrategy;
        private uint? __pbn__MoneyDigits;
        private long? __pbn__ManagementFee;
        private bool? __pbn__SendStatementToBroker;

        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls to reach the unknown-field
        /// store. With createIfMissing true it allocates the store and writes it into
        /// __pbn__extensionData through the ref argument. With false it leaves the field as it is
        /// and may hand back null when nothing was kept.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required members are plain auto-properties with no nullable backing and no
        /// ShouldSerialize method, so they are emitted on every serialization, a value of 0
        /// included. Log reports them through the builder overloads that take no presence argument.
        /// </summary>
        [ProtoMember(1, Name="traderId", IsRequired=true)]
        public long TraderId { get; set; }

        [ProtoMember(2, Name="login", IsRequired=true)]
        public long Login { get; set; }

        [ProtoMember(3, Name="groupId", IsRequired=true)]
        public long GroupId { get; set; }

        /// <summary>
        /// Obsolete only raises compiler warnings where other code uses the property. The member
        /// keeps tag 7, is still read and written by protobuf-net, and is still reported by Log.
        /// LeverageInCents is a separate field, and neither property updates the other.
        /// </summary>
        [ProtoMember(7, Name="leverage")]
        [Obsolete]
        public int Leverage
        {
            // An unset field yields 0 here, the same as after Leverage = 0; only
            // ShouldSerializeLeverage tells the two cases apart.
            get => 
                this.__pbn__Leverage.GetValueOrDefault();
            // Any assignment marks the field present, zero included. After Leverage = 0,
            // ShouldSerializeLeverage returns true and tag 7 is written with the value 0.
            set => 
                this.__pbn__Leverage = new int?(value);
        }

        /// <summary>
        /// protobuf-net pairs this method with the property by the ShouldSerialize prefix plus the
        /// property name, and skips the field when it returns false. Renaming the property without
        /// renaming this method leaves the field to protobuf-net's default handling.
        /// </summary>
        public bool ShouldSerializeLeverage() => 
            this.__pbn__Leverage != null;

        /// <summary>
        /// Returns the field to the unset state, so it is left out of the next serialization and
        /// reads back as 0. This is the only way to clear a value-type field, because the setter
        /// takes a non-nullable int.
        /// </summary>
        public void ResetLeverage()
        {
            this.__pbn__Leverage = null;
        }

        /// <summary>
        /// Required, so it is written every time. Log hands it to SecureProperty rather than
        /// Property, and nothing in this class touches BalanceVersion when Balance changes.
        /// </summary>
        [ProtoMember(8, Name="balance", IsRequired=true)]
        public long Balance { get; set; }

        /// <summary>
        /// While unset, the getter returns default(ProtoAccountType), the enum's zero value, and
        /// ShouldSerializeAccountType returns false.
        /// </summary>
        [ProtoMember(9, Name="accountType"), DefaultValue(ProtoAccountType.HEDGED)]
        public ProtoAccountType AccountType
        {
            get => 
                this.__pbn__AccountType.GetValueOrDefault();
            // No range check happens, so any ProtoAccountType value is stored, including one cast
            // from an integer with no named member.
            set => 
                this.__pbn__AccountType = new ProtoAccountType?(value);
        }

        public bool ShouldSerializeAccountType() => 
            this.__pbn__AccountType != null;

        public void ResetAccountType()
        {
            this.__pbn__AccountType = null;
        }

        /// <summary>
        /// String members use a variant of the pattern in which the backing field is the string
        /// itself, with null meaning unset. The getter substitutes an empty string, so readers of
        /// the property never receive null.
        /// </summary>
        [ProtoMember(10, Name="name"), DefaultValue("")]
        public string Name
        {
            get => 
                this.__pbn__Name ?? "";
            // The value is stored as given. Assigning null has the same effect as ResetName, while
            // assigning an empty string marks the field present.
            set => 
                this.__pbn__Name = value;
        }

        /// <summary>
        /// After Name = "" this returns true and an empty string is encoded under tag 10. After
        /// Name = null it returns false and tag 10 is left out, even though the getter reads "" in
        /// both cases.
        /// </summary>
        public bool ShouldSerializeName() => 
            this.__pbn__Name != null;

        public void ResetName()
        {
            this.__pbn__Name = null;
        }

        /// <summary>
        /// Serialized whenever set, like any other string field. Log does not pass it to the
        /// builder, so this value never reaches the log through that method.
        /// </summary>
        [ProtoMember(11, Name="passwordHash"), DefaultValue("")]
        public string PasswordHash
        {
            get => 
                this.__pbn__PasswordHash ?? "";
            set => 
                this.__pbn__PasswordHash = value;
        }

        public bool ShouldSerializePasswordHash() => 
            this.__pbn__PasswordHash != null;

        public void ResetPasswordHash()
        {
            this.__pbn__PasswordHash = null;
        }

        [ProtoMember(12, Name="description"), DefaultValue("")]
        public string Description
        {
            get => 
                this.__pbn__Description ?? "";
            set => 
                this.__pbn__Description = value;
        }

        public bool ShouldSerializeDescription() => 
            this.__pbn__Description != null;

        public void ResetDescription()
        {
            this.__pbn__Description = null;
        }

        [ProtoMember(13, Name="status"), DefaultValue("")]
        public string Status
        {
            get => 
                this.__pbn__Status ?? "";
            set => 
                this.__pbn__Status = value;
        }

        public bool ShouldSerializeStatus() => 
            this.__pbn__Status != null;

        public void ResetStatus()
        {
            this.__pbn__Status = null;
        }

        /// <summary>
        /// Unset reads as 0, so a country id of 0 and a missing country id look the same through
        /// the getter. ShouldSerializeCountryId separates them.
        /// </summary>
        [ProtoMember(14, Name="countryId")]
        public long CountryId
        {
            get => 
                this.__pbn__CountryId.GetValueOrDefault();
            set => 
                this.__pbn__CountryId = new long?(value);
        }

        public bool ShouldSerializeCountryId() => 
            this.__pbn__CountryId != null;

        public void ResetCountryId()
        {
            this.__pbn__CountryId = null;
        }

        [ProtoMember(15, Name="state"), DefaultValue("")]
        public string State
        {
            get => 
                this.__pbn__State ?? "";
            set => 
                this.__pbn__State = value;
        }

        public bool ShouldSerializeState() => 
            this.__pbn__State != null;

        public void ResetState()
        {
            this.__pbn__State = null;
        }

        /// <summary>
        /// Tag 0x10 is 16 and follows 15 on State. protobuf-net treats hex and decimal tags alike,
        /// and this run climbs one by one to 0x1d (29) on Deleted, then 30 on BalanceVersion.
        /// </summary>
        [ProtoMember(0x10, Name="city"), DefaultValue("")]
        public string City
        {
            get => 
                this.__pbn__City ?? "";
            set => 
                this.__pbn__City = value;
        }

        public bool ShouldSerializeCity() => 
            this.__pbn__City != null;

        public void ResetCity()
        {
            this.__pbn__City = null;
        }

        [ProtoMember(0x11, Name="address"), DefaultValue("")]
        public string Address
        {
            get => 
                this.__pbn__Address ?? "";
            set => 
                this.__pbn__Address = value;
        }

        public bool ShouldSerializeAddress() => 
            this.__pbn__Address != null;

        public void ResetAddress()
        {
            this.__pbn__Address = null;
        }

        [ProtoMember(0x12, Name="zipCode"), DefaultValue("")]
        public string ZipCode
        {
            get => 
                this.__pbn__ZipCode ?? "";
            set => 
                this.__pbn__ZipCode = value;
        }

        public bool ShouldSerializeZipCode() => 
            this.__pbn__ZipCode != null;

        public void ResetZipCode()
        {
            this.__pbn__ZipCode = null;
        }

        [ProtoMember(0x13, Name="phone"), DefaultValue("")]
        public string Phone
        {
            get => 
                this.__pbn__Phone ?? "";
            set => 
                this.__pbn__Phone = value;
        }

        public bool ShouldSerializePhone() => 
            this.__pbn__Phone != null;

        public void ResetPhone()
        {
            this.__pbn__Phone = null;
        }

        /// <summary>
        /// Like PasswordHash, this field is encoded when set but is not handed to the log builder
        /// in Log.
        /// </summary>
        [ProtoMember(20, Name="phonePassword"), DefaultValue("")]
        public string PhonePassword
        {
            get => 
                this.__pbn__PhonePassword ?? "";
            set => 
                this.__pbn__PhonePassword = value;
        }

        public bool ShouldSerializePhonePassword() => 
            this.__pbn__PhonePassword != null;

        public void ResetPhonePassword()
        {
            this.__pbn__PhonePassword = null;
        }

        /// <summary>
        /// Log passes Email through SecureProperty together with its presence flag, while the other
        /// string fields go through Property.
        /// </summary>
        [ProtoMember(0x15, Name="email"), DefaultValue("")]
        public string Email
        {
            get => 
                this.__pbn__Email ?? "";
            set => 
                this.__pbn__Email = value;
        }

        public bool ShouldSerializeEmail() => 
            this.__pbn__Email != null;

        public void ResetEmail()
        {
            this.__pbn__Email = null;
        }

        [ProtoMember(0x16, Name="documentId"), DefaultValue("")]
        public string DocumentId
        {
            get => 
                this.__pbn__DocumentId ?? "";
            set => 
                this.__pbn__DocumentId = value;
        }

        public bool ShouldSerializeDocumentId() => 
            this.__pbn__DocumentId != null;

        public void ResetDocumentId()
        {
            this.__pbn__DocumentId = null;
        }

        /// <summary>
        /// Tagged 0x17 (23), with IntroducingBroker2 on 0x18 (24). Although marked obsolete, both
        /// are still encoded and logged. The boolean IntroducingBroker and the numeric
        /// ParentIntroducingBrokerId are separate fields that nothing here links to these strings.
        /// </summary>
        [ProtoMember(0x17, Name="introducingBroker1"), DefaultValue(""), Obsolete]
        public string IntroducingBroker1
        {
            get => 
                this.__pbn__IntroducingBroker1 ?? "";
            set => 
                this.__pbn__IntroducingBroker1 = value;
        }

        public bool ShouldSerializeIntroducingBroker1() => 
            this.__pbn__IntroducingBroker1 != null;

        public void ResetIntroducingBroker1()
        {
            this.__pbn__IntroducingBroker1 = null;
        }

        [ProtoMember(0x18, Name="introducingBroker2"), DefaultValue(""), Obsolete]
        public string IntroducingBroker2
        {
            get => 
                this.__pbn__IntroducingBroker2 ?? "";
            set => 
                this.__pbn__IntroducingBroker2 = value;
        }

        public bool ShouldSerializeIntroducingBroker2() => 
            this.__pbn__IntroducingBroker2 != null;

        public void ResetIntroducingBroker2()
        {
            this.__pbn__IntroducingBroker2 = null;
        }

        /// <summary>
        /// GetCreationStamp reads this value as a millisecond count, and Log reports it through
        /// TimestampProperty, as it does for the other timestamp fields. Unset reads as 0.
        /// </summary>
        [ProtoMember(0x19, Name="registrationTimestamp")]
        public long RegistrationTimestamp
        {
            get => 
                this.__pbn__RegistrationTimestamp.GetValueOrDefault();
            set => 
                this.__pbn__RegistrationTimestamp = new long?(value);
        }

        public bool ShouldSerializeRegistrationTimestamp() => 
            this.__pbn__RegistrationTimestamp != null;

        public void ResetRegistrationTimestamp()
        {
            this.__pbn__RegistrationTimestamp = null;
        }

        [ProtoMember(0x1a, Name="lastConnectTimestamp")]
        public long LastConnectTimestamp
        {
            get => 
                this.__pbn__LastConnectTimestamp.GetValueOrDefault();
            set => 
                this.__pbn__LastConnectTimestamp = new long?(value);
        }

        public bool ShouldSerializeLastConnectTimestamp() => 
            this.__pbn__LastConnectTimestamp != null;

        public void ResetLastConnectTimestamp()
        {
            this.__pbn__LastConnectTimestamp = null;
        }

        /// <summary>
        /// Tag 0x1b is 27. Like every bool? member here, unset and false both read as false through
        /// the getter.
        /// </summary>
        [ProtoMember(0x1b, Name="online")]
        public bool Online
        {
            get => 
                this.__pbn__Online.GetValueOrDefault();
            set => 
                this.__pbn__Online = new bool?(value);
        }

        public bool ShouldSerializeOnline() => 
            this.__pbn__Online != null;

        public void ResetOnline()
        {
            this.__pbn__Online = null;
        }

        /// <summary>
        /// Tag 0x1c is 28. This is the value TimestampProperty receives in Log, and nothing in this
        /// class updates it when other properties change.
        /// </summary>
        [ProtoMember(0x1c, Name="utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get => 
                this.__pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
            set => 
                this.__pbn__UtcLastUpdateTimestamp = new long?(value);
        }

        public bool ShouldSerializeUtcLastUpdateTimestamp() => 
            this.__pbn__UtcLastUpdateTimestamp != null;

        public void ResetUtcLastUpdateTimestamp()
        {
            this.__pbn__UtcLastUpdateTimestamp = null;
        }

        /// <summary>
        /// Tag 0x1d is 29. It is only a stored flag: nothing in this class skips, hides or resets a
        /// record whose Deleted is true.
        /// </summary>
        [ProtoMember(0x1d, Name="deleted")]
        public bool Deleted
        {
            get => 
                this.__pbn__Deleted.GetValueOrDefault();
            set => 
                this.__pbn__Deleted = new bool?(value);
        }

        public bool ShouldSerializeDeleted() => 
            this.__pbn__Deleted != null;

        public void ResetDeleted()
        {
            this.__pbn__Deleted = null;
        }

        /// <summary>
        /// Tag 30, written in decimal. Log passes it to SecureProperty with its presence flag, as
        /// it does Balance, but the two are independent fields. Version (0x4a) is another counter
        /// with no link to this one.
        /// </summary>
        [ProtoMember(30, Name="balanceVersion")]
        public long BalanceVersion
        {
            get => 
                this.__pbn__BalanceVersion.GetValueOrDefault();
            set => 
                this.__pbn__BalanceVersion = new long?(value);
        }

        public bool ShouldSerializeBalanceVersion() => 
            this.__pbn__BalanceVersion != null;

        public void ResetBalanceVersion()
        {
            this.__pbn__BalanceVersion = null;
        }

        /// <summary>
        /// Tag 0x20 is 32. This bool is unrelated to the obsolete string fields IntroducingBroker1
        /// and IntroducingBroker2.
        /// </summary>
        [ProtoMember(0x20, Name="introducingBroker")]
        public bool IntroducingBroker
        {
            get => 
                this.__pbn__IntroducingBroker.GetValueOrDefault();
            set => 
                this.__pbn__IntroducingBroker = new bool?(value);
        }

        public bool ShouldSerializeIntroducingBroker() => 
            this.__pbn__IntroducingBroker != null;

        public void ResetIntroducingBroker()
        {
            this.__pbn__IntroducingBroker = null;
        }

        /// <summary>
        /// Declared here but tagged 0x37 (55), well after ParentIntroducingBrokerId's 0x21 (33),
        /// which has no effect on encoding. DefaultValue(false) agrees with the getter, which
        /// returns false when unset.
        /// </summary>
        [ProtoMember(0x37, Name="parentIntroducingBrokerIdIsNull"), DefaultValue(false)]
        public bool ParentIntroducingBrokerIdIsNull
        {
            get => 
                this.__pbn__ParentIntroducingBrokerIdIsNull.GetValueOrDefault();
            set => 
                this.__pbn__ParentIntroducingBrokerIdIsNull = new bool?(value);
        }

        public bool ShouldSerializeParentIntroducingBrokerIdIsNull() => 
            this.__pbn__ParentIntroducingBrokerIdIsNull != null;

        public void ResetParentIntroducingBrokerIdIsNull()
        {
            this.__pbn__ParentIntroducingBrokerIdIsNull = null;
        }

        /// <summary>
        /// Unset reads as 0. A zero id, an unset id and a true ParentIntroducingBrokerIdIsNull are
        /// separate states, and a reader must check ShouldSerializeParentIntroducingBrokerId and
        /// the flag to tell them apart.
        /// </summary>
        [ProtoMember(0x21, Name="parentIntroducingBrokerId")]
        public long ParentIntroducingBrokerId
        {
            get => 
                this.__pbn__ParentIntroducingBrokerId.GetValueOrDefault();
            set => 
                this.__pbn__ParentIntroducingBrokerId = new long?(value);
        }

        public bool ShouldSerializeParentIntroducingBrokerId() => 
            this.__pbn__ParentIntroducingBrokerId != null;

        public void ResetParentIntroducingBrokerId()
        {
            this.__pbn__ParentIntroducingBrokerId = null;
        }

        /// <summary>
        /// Tag 0x22 is 34, and the rate members continue through 0x24 (36). Values are plain ints
        /// with no scaling or bounds check here, so a negative rate is stored and written as given.
        /// </summary>
        [ProtoMember(0x22, Name="introducingBrokerCommissionRate")]
        public int IntroducingBrokerCommissionRate
        {
            get => 
                this.__pbn__IntroducingBrokerCommissionRate.GetValueOrDefault();
            set => 
                this.__pbn__IntroducingBrokerCommissionRate = new int?(value);
        }

        public bool ShouldSerializeIntroducingBrokerCommissionRate() => 
            this.__pbn__IntroducingBrokerCommissionRate != null;

        public void ResetIntroducingBrokerCommissionRate()
        {
            this.__pbn__IntroducingBrokerCommissionRate = null;
        }

        [ProtoMember(0x23, Name="pocketCommissionRate")]
        public int PocketCommissionRate
        {
            get => 
                this.__pbn__PocketCommissionRate.GetValueOrDefault();
            set => 
                this.__pbn__PocketCommissionRate = new int?(value);
        }

        public bool ShouldSerializePocketCommissionRate() => 
            this.__pbn__PocketCommissionRate != null;

        public void ResetPocketCommissionRate()
        {
            this.__pbn__PocketCommissionRate = null;
        }

        [ProtoMember(0x24, Name="pocketMarkupRate")]
        public int PocketMarkupRate
        {
            get => 
                this.__pbn__PocketMarkupRate.GetValueOrDefault();
            set => 
                this.__pbn__PocketMarkupRate = new int?(value);
        }

        public bool ShouldSerializePocketMarkupRate() => 
            this.__pbn__PocketMarkupRate != null;

        public void ResetPocketMarkupRate()
        {
            this.__pbn__PocketMarkupRate = null;
        }

        /// <summary>
        /// The default-rate members take tags 0x25 to 0x27 (37 to 39) and are independent of the
        /// rates above. Setting a default does not change IntroducingBrokerCommissionRate,
        /// PocketCommissionRate or PocketMarkupRate.
        /// </summary>
        [ProtoMember(0x25, Name="defaultIntroducingBrokerCommissionRate")]
        public int DefaultIntroducingBrokerCommissionRate
        {
            get => 
                this.__pbn__DefaultIntroducingBrokerCommissionRate.GetValueOrDefault();
            set => 
                this.__pbn__DefaultIntroducingBrokerCommissionRate = new int?(value);
        }

        public bool ShouldSerializeDefaultIntroducingBrokerCommissionRate() => 
            this.__pbn__DefaultIntroducingBrokerCommissionRate != null;

        public void ResetDefaultIntroducingBrokerCommissionRate()
        {
            this.__pbn__DefaultIntroducingBrokerCommissionRate = null;
        }

        [ProtoMember(0x26, Name="defaultPocketCommissionRate")]
        public int DefaultPocketCommissionRate
        {
            get => 
                this.__pbn__DefaultPocketCommissionRate.GetValueOrDefault();
            set => 
                this.__pbn__DefaultPocketCommissionRate = new int?(value);
        }

        public bool ShouldSerializeDefaultPocketCommissionRate() => 
            this.__pbn__DefaultPocketCommissionRate != null;

        public void ResetDefaultPocketCommissionRate()
        {
            this.__pbn__DefaultPocketCommissionRate = null;
        }

        [ProtoMember(0x27, Name="defaultPocketMarkupRate")]
        public int DefaultPocketMarkupRate
        {
            get => 
                this.__pbn__DefaultPocketMarkupRate.GetValueOrDefault();
            set => 
                this.__pbn__DefaultPocketMarkupRate = new int?(value);
        }

        public bool ShouldSerializeDefaultPocketMarkupRate() => 
            this.__pbn__DefaultPocketMarkupRate != null;

        public void ResetDefaultPocketMarkupRate()
        {
            this.__pbn__DefaultPocketMarkupRate = null;
        }

        /// <summary>
        /// Tag 0x2b is 43. Like the other rates, an unset value reads as 0 and is not written.
        /// </summary>
        [ProtoMember(0x2b, Name="defaultRebateRate")]
        public int DefaultRebateRate
        {
            get => 
                this.__pbn__DefaultRebateRate.GetValueOrDefault();
            set => 
                this.__pbn__DefaultRebateRate = new int?(value);
        }

        public bool ShouldSerializeDefaultRebateRate() => 
            this.__pbn__DefaultRebateRate != null;

        public void ResetDefaultRebateRate()
        {
            this.__pbn__DefaultRebateRate = null;
        }

        /// <summary>
        /// Unlike the other enum members, the getter passes an explicit fallback of
        /// USD_PER_MILLION_USD, matching its DefaultValue attribute. An unset field therefore reads
        /// as that member while ShouldSerializeDefaultIbCommissionsType still returns false.
        /// </summary>
        [ProtoMember(0x2c, Name="defaultIbCommissionsType"), DefaultValue(ProtoCommissionType.USD_PER_MILLION_USD)]
        public ProtoCommissionType DefaultIbCommissionsType
        {
            get => 
                this.__pbn__DefaultIbCommissionsType.GetValueOrDefault(ProtoCommissionType.USD_PER_MILLION_USD);
            set => 
                this.__pbn__DefaultIbCommissionsType = new ProtoCommissionType?(value);
        }

        public bool ShouldSerializeDefaultIbCommissionsType() => 
            this.__pbn__DefaultIbCommissionsType != null;

        public void ResetDefaultIbCommissionsType()
        {
            this.__pbn__DefaultIbCommissionsType = null;
        }

        /// <summary>
        /// Tag 0x2d is 45. It uses the same USD_PER_MILLION_USD fallback as
        /// DefaultIbCommissionsType but is stored separately, so changing one leaves the other as
        /// it was.
        /// </summary>
        [ProtoMember(0x2d, Name="ibCommissionsType"), DefaultValue(ProtoCommissionType.USD_PER_MILLION_USD)]
        public ProtoCommissionType IbCommissionsType
        {
            get => 
                this.__pbn__IbCommissionsType.GetValueOrDefault(ProtoCommissionType.USD_PER_MILLION_USD);
            set => 
                this.__pbn__IbCommissionsType = new ProtoCommissionType?(value);
        }

        public bool ShouldSerializeIbCommissionsType() => 
            this.__pbn__IbCommissionsType != null;

        public void ResetIbCommissionsType()
        {
            this.__pbn__IbCommissionsType = null;
        }

        /// <summary>
        /// Tag 0x2f is 47, and IbBonus follows on 0x30 (48). Both are plain longs with no sign
        /// check, and an unset value reads as 0.
        /// </summary>
        [ProtoMember(0x2f, Name="managerBonus")]
        public long ManagerBonus
        {
            get => 
                this.__pbn__ManagerBonus.GetValueOrDefault();
            set => 
                this.__pbn__ManagerBonus = new long?(value);
        }

        public bool ShouldSerializeManagerBonus() => 
            this.__pbn__ManagerBonus != null;

        public void ResetManagerBonus()
        {
            this.__pbn__ManagerBonus = null;
        }

        [ProtoMember(0x30, Name="ibBonus")]
        public long IbBonus
        {
            get => 
                this.__pbn__IbBonus.GetValueOrDefault();
            set => 
                this.__pbn__IbBonus = new long?(value);
        }

        public bool ShouldSerializeIbBonus() => 
            this.__pbn__IbBonus != null;

        public void ResetIbBonus()
        {
            this.__pbn__IbBonus = null;
        }

        /// <summary>
        /// Tag 0x31 is 49. Only a stored flag: Log still reports the personal-data fields whatever
        /// this holds.
        /// </summary>
        [ProtoMember(0x31, Name="showPersonalData")]
        public bool ShowPersonalData
        {
            get => 
                this.__pbn__ShowPersonalData.GetValueOrDefault();
            set => 
                this.__pbn__ShowPersonalData = new bool?(value);
        }

        public bool ShouldSerializeShowPersonalData() => 
            this.__pbn__ShowPersonalData != null;

        public void ResetShowPersonalData()
        {
            this.__pbn__ShowPersonalData = null;
        }

        /// <summary>
        /// Tag 50, written in decimal. DefaultSplitRevenue (0x39) is a separate flag that this
        /// setter does not touch.
        /// </summary>
        [ProtoMember(50, Name="splitRevenue")]
        public bool SplitRevenue
        {
            get => 
                this.__pbn__SplitRevenue.GetValueOrDefault();
            set => 
                this.__pbn__SplitRevenue = new bool?(value);
        }

        public bool ShouldSerializeSplitRevenue() => 
            this.__pbn__SplitRevenue != null;

        public void ResetSplitRevenue()
        {
            this.__pbn__SplitRevenue = null;
        }

        /// <summary>
        /// Tag 0x33 is 51. This flag, RankId (0x34, 52), HasRank (0x35, 53) and the Rank list
        /// (0x36, 54) are four separate members. No setter updates another, so a reader sees
        /// whatever combination the sender assigned.
        /// </summary>
        [ProtoMember(0x33, Name="rankIdIsNull"), DefaultValue(false)]
        public bool RankIdIsNull
        {
            get => 
                this.__pbn__RankIdIsNull.GetValueOrDefault();
            set => 
                this.__pbn__RankIdIsNull = new bool?(value);
        }

        public bool ShouldSerializeRankIdIsNull() => 
            this.__pbn__RankIdIsNull != null;

        public void ResetRankIdIsNull()
        {
            this.__pbn__RankIdIsNull = null;
        }

        /// <summary>
        /// Unset reads as 0. Only ShouldSerializeRankId shows whether a rank id was sent at all,
        /// independent of RankIdIsNull and HasRank.
        /// </summary>
        [ProtoMember(0x34, Name="rankId")]
        public int RankId
        {
            get => 
                this.__pbn__RankId.GetValueOrDefault();
            set => 
                this.__pbn__RankId = new int?(value);
        }

        public bool ShouldSerializeRankId() => 
            this.__pbn__RankId != null;

        public void ResetRankId()
        {
            this.__pbn__RankId = null;
        }

        [ProtoMember(0x35, Name="hasRank"), DefaultValue(false)]
        public bool HasRank
        {
            get => 
                this.__pbn__HasRank.GetValueOrDefault();
            set => 
                this.__pbn__HasRank = new bool?(value);
        }

        public bool ShouldSerializeHasRank() => 
            this.__pbn__HasRank != null;

        public void ResetHasRank()
        {
            this.__pbn__HasRank = null;
        }

        /// <summary>
        /// Tag 0x38 is 56. It follows the string pattern: null means unset, and the getter returns
        /// an empty string in that case.
        /// </summary>
        [ProtoMember(0x38, Name="lastName"), DefaultValue("")]
        public string LastName
        {
            get => 
                this.__pbn__LastName ?? "";
            set => 
                this.__pbn__LastName = value;
        }

        public bool ShouldSerializeLastName() => 
            this.__pbn__LastName != null;

        public void ResetLastName()
        {
            this.__pbn__LastName = null;
        }

        /// <summary>
        /// Tag 0x39 is 57. Unset reads as false, the same as an explicit false, so presence comes
        /// only from ShouldSerializeDefaultSplitRevenue.
        /// </summary>
        [ProtoMember(0x39, Name="defaultSplitRevenue")]
        public bool DefaultSplitRevenue
        {
            get => 
                this.__pbn__DefaultSplitRevenue.GetValueOrDefault();
            set => 
                this.__pbn__DefaultSplitRevenue = new bool?(value);
        }

        public bool ShouldSerializeDefaultSplitRevenue() => 
            this.__pbn__DefaultSplitRevenue != null;

        public void ResetDefaultSplitRevenue()
        {
            this.__pbn__DefaultSplitRevenue = null;
        }

        /// <summary>
        /// Obsolete but still encoded under 0x3a (58) and logged. IsLimitedRisk (0x4e, 78) is a
        /// separate field, and setting either one leaves the other unchanged.
        /// </summary>
        [ProtoMember(0x3a, Name="limitedRisk"), Obsolete]
        public bool LimitedRisk
        {
            get => 
                this.__pbn__LimitedRisk.GetValueOrDefault();
            set => 
                this.__pbn__LimitedRisk = new bool?(value);
        }

        public bool ShouldSerializeLimitedRisk() => 
            this.__pbn__LimitedRisk != null;

        public void ResetLimitedRisk()
        {
            this.__pbn__LimitedRisk = null;
        }

        /// <summary>
        /// Tag 0x3b is 59. While unset, the getter returns default(ProtoAccessRights), the enum's
        /// zero value. This property is the first entry in the Log chain.
        /// </summary>
        [ProtoMember(0x3b, Name="accessRights"), DefaultValue(ProtoAccessRights.FULL_ACCESS)]
        public ProtoAccessRights AccessRights
        {
            get => 
                this.__pbn__AccessRights.GetValueOrDefault();
            set => 
                this.__pbn__AccessRights = new ProtoAccessRights?(value);
        }

        public bool ShouldSerializeAccessRights() => 
            this.__pbn__AccessRights != null;

        public void ResetAccessRights()
        {
            this.__pbn__AccessRights = null;
        }

        /// <summary>
        /// Tag 60, written in decimal. SendStatementToBroker (0x52) is an independent flag.
        /// </summary>
        [ProtoMember(60, Name="sendOwnStatement")]
        public bool SendOwnStatement
        {
            get => 
                this.__pbn__SendOwnStatement.GetValueOrDefault();
            set => 
                this.__pbn__SendOwnStatement = new bool?(value);
        }

        public bool ShouldSerializeSendOwnStatement() => 
            this.__pbn__SendOwnStatement != null;

        public void ResetSendOwnStatement()
        {
            this.__pbn__SendOwnStatement = null;
        }

        /// <summary>
        /// Tag 0x3d is 61. Unset reads as 0, and no lookup or check of the id happens in this
        /// class.
        /// </summary>
        [ProtoMember(0x3d, Name="depositAssetId")]
        public long DepositAssetId
        {
            get => 
                this.__pbn__DepositAssetId.GetValueOrDefault();
            set => 
                this.__pbn__DepositAssetId = new long?(value);
        }

        public bool ShouldSerializeDepositAssetId() => 
            this.__pbn__DepositAssetId != null;

        public void ResetDepositAssetId()
        {
            this.__pbn__DepositAssetId = null;
        }

        /// <summary>
        /// Obsolete but still mapped to 0x3e (62), and still passed to TimestampProperty in Log
        /// with its presence flag.
        /// </summary>
        [ProtoMember(0x3e, Name="logoutTimestamp"), Obsolete]
        public long LogoutTimestamp
        {
            get => 
                this.__pbn__LogoutTimestamp.GetValueOrDefault();
            set => 
                this.__pbn__LogoutTimestamp = new long?(value);
        }

        public bool ShouldSerializeLogoutTimestamp() => 
            this.__pbn__LogoutTimestamp != null;

        public void ResetLogoutTimestamp()
        {
            this.__pbn__LogoutTimestamp = null;
        }

        /// <summary>
        /// Obsolete, tag 0x3f (63). Log reports it with Property, while Balance goes through
        /// SecureProperty. No value is derived from Balance here.
        /// </summary>
        [ProtoMember(0x3f, Name="equity"), Obsolete]
        public long Equity
        {
            get => 
                this.__pbn__Equity.GetValueOrDefault();
            set => 
                this.__pbn__Equity = new long?(value);
        }

        public bool ShouldSerializeEquity() => 
            this.__pbn__Equity != null;

        public void ResetEquity()
        {
            this.__pbn__Equity = null;
        }

        /// <summary>
        /// Tag 0x40 is 64. Unset and false read the same through the getter.
        /// </summary>
        [ProtoMember(0x40, Name="swapFree")]
        public bool SwapFree
        {
            get => 
                this.__pbn__SwapFree.GetValueOrDefault();
            set => 
                this.__pbn__SwapFree = new bool?(value);
        }

        public bool ShouldSerializeSwapFree() => 
            this.__pbn__SwapFree != null;

        public void ResetSwapFree()
        {
            this.__pbn__SwapFree = null;
        }

        /// <summary>
        /// Tag 0x41 is 65. Balance does not change when this is set, since the two fields are
        /// independent.
        /// </summary>
        [ProtoMember(0x41, Name="nonWithdrawableBonus")]
        public long NonWithdrawableBonus
        {
            get => 
                this.__pbn__NonWithdrawableBonus.GetValueOrDefault();
            set => 
                this.__pbn__NonWithdrawableBonus = new long?(value);
        }

        public bool ShouldSerializeNonWithdrawableBonus() => 
            this.__pbn__NonWithdrawableBonus != null;

        public void ResetNonWithdrawableBonus()
        {
            this.__pbn__NonWithdrawableBonus = null;
        }

        /// <summary>
        /// Tag 0x42 is 66. The uint type rules out negative values, and an unset value reads as 0.
        /// It is stored independently of the obsolete int Leverage.
        /// </summary>
        [ProtoMember(0x42, Name="leverageInCents")]
        public uint LeverageInCents
        {
            get => 
                this.__pbn__LeverageInCents.GetValueOrDefault();
            set => 
                this.__pbn__LeverageInCents = new uint?(value);
        }

        public bool ShouldSerializeLeverageInCents() => 
            this.__pbn__LeverageInCents != null;

        public void ResetLeverageInCents()
        {
            this.__pbn__LeverageInCents = null;
        }

        /// <summary>
        /// Tag 0x43 is 67. Only a stored flag: setting it does not change GroupId in this class.
        /// </summary>
        [ProtoMember(0x43, Name="moveToIBGroup")]
        public bool MoveToIBGroup
        {
            get => 
                this.__pbn__MoveToIBGroup.GetValueOrDefault();
            set => 
                this.__pbn__MoveToIBGroup = new bool?(value);
        }

        public bool ShouldSerializeMoveToIBGroup() => 
            this.__pbn__MoveToIBGroup != null;

        public void ResetMoveToIBGroup()
        {
            this.__pbn__MoveToIBGroup = null;
        }

        /// <summary>
        /// Tag 0x44 is 68. While unset, the getter returns
        /// default(ProtoTotalMarginCalculationType), the enum's zero value.
        /// </summary>
        [ProtoMember(0x44, Name="totalMarginCalculationType"), DefaultValue(ProtoTotalMarginCalculationType.MAX)]
        public ProtoTotalMarginCalculationType TotalMarginCalculationType
        {
            get => 
                this.__pbn__TotalMarginCalculationType.GetValueOrDefault();
            set => 
                this.__pbn__TotalMarginCalculationType = new ProtoTotalMarginCalculationType?(value);
        }

        public bool ShouldSerializeTotalMarginCalculationType() => 
            this.__pbn__TotalMarginCalculationType != null;

        public void ResetTotalMarginCalculationType()
        {
            this.__pbn__TotalMarginCalculationType = null;
        }

        /// <summary>
        /// Tag 0x45 is 69. It follows the string pattern, with null meaning unset and the getter
        /// returning an empty string.
        /// </summary>
        [ProtoMember(0x45, Name="brokerName"), DefaultValue("")]
        public string BrokerName
        {
            get => 
                this.__pbn__BrokerName ?? "";
            set => 
                this.__pbn__BrokerName = value;
        }

        public bool ShouldSerializeBrokerName() => 
            this.__pbn__BrokerName != null;

        public void ResetBrokerName()
        {
            this.__pbn__BrokerName = null;
        }

        /// <summary>
        /// Tag 70, written in decimal. No comparison with LeverageInCents or Leverage happens here,
        /// so any uint is kept as given.
        /// </summary>
        [ProtoMember(70, Name="maxLeverage")]
        public uint MaxLeverage
        {
            get => 
                this.__pbn__MaxLeverage.GetValueOrDefault();
            set => 
                this.__pbn__MaxLeverage = new uint?(value);
        }

        public bool ShouldSerializeMaxLeverage() => 
            this.__pbn__MaxLeverage != null;

        public void ResetMaxLeverage()
        {
            this.__pbn__MaxLeverage = null;
        }

        /// <summary>
        /// Tag 0x47 is 71. Unset reads as false.
        /// </summary>
        [ProtoMember(0x47, Name="freeTrades")]
        public bool FreeTrades
        {
            get => 
                this.__pbn__FreeTrades.GetValueOrDefault();
            set => 
                this.__pbn__FreeTrades = new bool?(value);
        }

        public bool ShouldSerializeFreeTrades() => 
            this.__pbn__FreeTrades != null;

        public void ResetFreeTrades()
        {
            this.__pbn__FreeTrades = null;
        }

        /// <summary>
        /// Obsolete, tag 0x48 (72), still encoded and logged. FrenchRisk on 0x49 (73) is in the
        /// same state.
        /// </summary>
        [ProtoMember(0x48, Name="strategyId"), Obsolete]
        public long StrategyId
        {
            get => 
                this.__pbn__StrategyId.GetValueOrDefault();
            set => 
                this.__pbn__StrategyId = new long?(value);
        }

        public bool ShouldSerializeStrategyId() => 
            this.__pbn__StrategyId != null;

        public void ResetStrategyId()
        {
            this.__pbn__StrategyId = null;
        }

        [ProtoMember(0x49, Name="frenchRisk"), Obsolete]
        public bool FrenchRisk
        {
            get => 
                this.__pbn__FrenchRisk.GetValueOrDefault();
            set => 
                this.__pbn__FrenchRisk = new bool?(value);
        }

        public bool ShouldSerializeFrenchRisk() => 
            this.__pbn__FrenchRisk != null;

        public void ResetFrenchRisk()
        {
            this.__pbn__FrenchRisk = null;
        }

        /// <summary>
        /// Tag 0x4a is 74. Nothing in this class increments Version when another property is
        /// assigned, so any versioning is up to callers.
        /// </summary>
        [ProtoMember(0x4a, Name="version")]
        public long Version
        {
            get => 
                this.__pbn__Version.GetValueOrDefault();
            set => 
                this.__pbn__Version = new long?(value);
        }

        public bool ShouldSerializeVersion() => 
            this.__pbn__Version != null;

        public void ResetVersion()
        {
            this.__pbn__Version = null;
        }

        /// <summary>
        /// Tag 0x4b is 75. Unset reads as 0, so only ShouldSerializeSubAccountOf shows whether a
        /// parent account was sent.
        /// </summary>
        [ProtoMember(0x4b, Name="subAccountOf")]
        public long SubAccountOf
        {
            get => 
                this.__pbn__SubAccountOf.GetValueOrDefault();
            set => 
                this.__pbn__SubAccountOf = new long?(value);
        }

        public bool ShouldSerializeSubAccountOf() => 
            this.__pbn__SubAccountOf != null;

        public void ResetSubAccountOf()
        {
            this.__pbn__SubAccountOf = null;
        }

        /// <summary>
        /// Tag 0x4c is 76. It is a uint, unset reads as 0, and no bound is applied here.
        /// </summary>
        [ProtoMember(0x4c, Name="maxNOP")]
        public uint MaxNOP
        {
            get => 
                this.__pbn__MaxNOP.GetValueOrDefault();
            set => 
                this.__pbn__MaxNOP = new uint?(value);
        }

        public bool ShouldSerializeMaxNOP() => 
            this.__pbn__MaxNOP != null;

        public void ResetMaxNOP()
        {
            this.__pbn__MaxNOP = null;
        }

        /// <summary>
        /// Tag 0x4d is 77. Only a stored flag: nothing in this class consults it, including
        /// PasswordHash handling.
        /// </summary>
        [ProtoMember(0x4d, Name="disablePasswordLogin")]
        public bool DisablePasswordLogin
        {
            get => 
                this.__pbn__DisablePasswordLogin.GetValueOrDefault();
            set => 
                this.__pbn__DisablePasswordLogin = new bool?(value);
        }

        public bool ShouldSerializeDisablePasswordLogin() => 
            this.__pbn__DisablePasswordLogin != null;

        public void ResetDisablePasswordLogin()
        {
            this.__pbn__DisablePasswordLogin = null;
        }

        /// <summary>
        /// Tag 0x4e is 78. It is independent of the obsolete LimitedRisk on 0x3a.
        /// </summary>
        [ProtoMember(0x4e, Name="isLimitedRisk")]
        public bool IsLimitedRisk
        {
            get => 
                this.__pbn__IsLimitedRisk.GetValueOrDefault();
            set => 
                this.__pbn__IsLimitedRisk = new bool?(value);
        }

        public bool ShouldSerializeIsLimitedRisk() => 
            this.__pbn__IsLimitedRisk != null;

        public void ResetIsLimitedRisk()
        {
            this.__pbn__IsLimitedRisk = null;
        }

        /// <summary>
        /// Tag 0x4f is 79. While unset, the getter returns
        /// default(ProtoLimitedRiskMarginCalculationStrategy), the enum's zero value.
        /// </summary>
        [ProtoMember(0x4f, Name="limitedRiskMarginCalculationStrategy"), DefaultValue(ProtoLimitedRiskMarginCalculationStrategy.ACCORDING_TO_LEVERAGE)]
        public ProtoLimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy
        {
            get => 
                this.__pbn__LimitedRiskMarginCalculationStrategy.GetValueOrDefault();
            set => 
                this.__pbn__LimitedRiskMarginCalculationStrategy = new ProtoLimitedRiskMarginCalculationStrategy?(value);
        }

        public bool ShouldSerializeLimitedRiskMarginCalculationStrategy() => 
            this.__pbn__LimitedRiskMarginCalculationStrategy != null;

        public void ResetLimitedRiskMarginCalculationStrategy()
        {
            this.__pbn__LimitedRiskMarginCalculationStrategy = null;
        }

        /// <summary>
        /// Tag 80, written in decimal. It is a uint that reads as 0 when unset, and no amount in
        /// this class is rescaled by it.
        /// </summary>
        [ProtoMember(80, Name="moneyDigits")]
        public uint MoneyDigits
        {
            get => 
                this.__pbn__MoneyDigits.GetValueOrDefault();
            set => 
                this.__pbn__MoneyDigits = new uint?(value);
        }

        public bool ShouldSerializeMoneyDigits() => 
            this.__pbn__MoneyDigits != null;

        public void ResetMoneyDigits()
        {
            this.__pbn__MoneyDigits = null;
        }

        /// <summary>
        /// Tag 0x51 is 81. It is a plain long with no sign or range check, and unset reads as 0.
        /// </summary>
        [ProtoMember(0x51, Name="managementFee")]
        public long ManagementFee
        {
            get => 
                this.__pbn__ManagementFee.GetValueOrDefault();
            set => 
                this.__pbn__ManagementFee = new long?(value);
        }

        public bool ShouldSerializeManagementFee() => 
            this.__pbn__ManagementFee != null;

        public void ResetManagementFee()
        {
            this.__pbn__ManagementFee = null;
        }

        /// <summary>
        /// Tag 0x52 is 82, the highest scalar tag. The two list members that follow take 0x53 and
        /// 0x54.
        /// </summary>
        [ProtoMember(0x52, Name="sendStatementToBroker")]
        public bool SendStatementToBroker
        {
            get => 
                this.__pbn__SendStatementToBroker.GetValueOrDefault();
            set => 
                this.__pbn__SendStatementToBroker = new bool?(value);
        }

        public bool ShouldSerializeSendStatementToBroker() => 
            this.__pbn__SendStatementToBroker != null;

        public void ResetSendStatementToBroker()
        {
            this.__pbn__SendStatementToBroker = null;
        }

        /// <summary>
        /// Repeated fields are get-only lists created empty along with the object, and protobuf-net
        /// adds decoded items to them. They are never null and can only be cleared or filled, not
        /// replaced. With no ShouldSerialize method, an empty list simply writes no entries.
        /// </summary>
        [ProtoMember(0x36, Name="rank")]
        public List<ProtoTraderRank> Rank { get; } = new List<ProtoTraderRank>();

        /// <summary>
        /// Tag 0x53 is 83. It shares its element type with IbCommissionSymbolCategory (0x54, 84),
        /// but the two are distinct lists, and items added to one do not appear in the other.
        /// </summary>
        [ProtoMember(0x53, Name="defaultIbCommissionSymbolCategory")]
        public List<ProtoIbCommissionSymbolCategory> DefaultIbCommissionSymbolCategory { get; } = new List<ProtoIbCommissionSymbolCategory>();

        [ProtoMember(0x54, Name="ibCommissionSymbolCategory")]
        public List<ProtoIbCommissionSymbolCategory> IbCommissionSymbolCategory { get; } = new List<ProtoIbCommissionSymbolCategory>();

        /// <summary>
        /// Sends one fluent builder call per property, each returning the builder for the next, in
        /// case-insensitive alphabetical order of property name. Optional fields pass their
        /// ShouldSerialize result, so the builder receives presence even though the getters have
        /// already substituted defaults. The four required fields and the three lists pass no
        /// presence argument. Balance, BalanceVersion and Email go through SecureProperty,
        /// timestamps through TimestampProperty, and lists through ListProperty with
        /// ListPropertyOptions.NONE.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            // A property added to the class is not logged until a call for it is inserted here.
            // Because the chain depends on each call returning the builder, an inserted call must
            // keep that return shape.
            builder.Property<ProtoAccessRights>(this.AccessRights, this.ShouldSerializeAccessRights(), "AccessRights").Property<ProtoAccountType>(this.AccountType, this.ShouldSerializeAccountType(), "AccountType").Property<string>(this.Address, this.ShouldSerializeAddress(), "Address").SecureProperty<long>(this.Balance, "Balance").SecureProperty<long>(this.BalanceVersion, this.ShouldSerializeBalanceVersion(), "BalanceVersion").Property<string>(this.BrokerName, this.ShouldSerializeBrokerName(), "BrokerName").Property<string>(this.City, this.ShouldSerializeCity(), "City").Property<long>(this.CountryId, this.ShouldSerializeCountryId(), "CountryId").Property<ProtoCommissionType>(this.DefaultIbCommissionsType, this.ShouldSerializeDefaultIbCommissionsType(), "DefaultIbCommissionsType").ListProperty<ProtoIbCommissionSymbolCategory>(this.DefaultIbCommissionSymbolCategory, "DefaultIbCommissionSymbolCategory", ListPropertyOptions.NONE).Property<int>(this.DefaultIntroducingBrokerCommissionRate, this.ShouldSerializeDefaultIntroducingBrokerCommissionRate(), "DefaultIntroducingBrokerCommissionRate").Property<int>(this.DefaultPocketCommissionRate, this.ShouldSerializeDefaultPocketCommissionRate(), "DefaultPocketCommissionRate").Property<int>(this.DefaultPocketMarkupRate, this.ShouldSerializeDefaultPocketMarkupRate(), "DefaultPocketMarkupRate").Property<int>(this.DefaultRebateRate, this.ShouldSerializeDefaultRebateRate(), "DefaultRebateRate").Property<bool>(this.DefaultSplitRevenue, this.ShouldSerializeDefaultSplitRevenue(), "DefaultSplitRevenue").Property<bool>(this.Deleted, this.ShouldSerializeDeleted(), "Deleted").Property<long>(this.DepositAssetId, this.ShouldSerializeDepositAssetId(), "DepositAssetId").Property<string>(this.Description, this.ShouldSerializeDescription(), "Description").Property<string>(this.DocumentId, this.ShouldSerializeDocumentId(), "DocumentId").SecureProperty(this.Email, this.ShouldSerializeEmail(), "Email").Property<long>(this.Equity, this.ShouldSerializeEquity(), "Equity").Property<bool>(this.FreeTrades, this.ShouldSerializeFreeTrades(), "FreeTrades").Property<bool>(this.FrenchRisk, this.ShouldSerializeFrenchRisk(), "FrenchRisk").Property<long>(this.GroupId, "GroupId").Property<bool>(this.HasRank, this.ShouldSerializeHasRank(), "HasRank").Property<long>(this.IbBonus, this.ShouldSerializeIbBonus(), "IbBonus").Property<ProtoCommissionType>(this.IbCommissionsType, this.ShouldSerializeIbCommissionsType(), "IbCommissionsType").ListProperty<ProtoIbCommissionSymbolCategory>(this.IbCommissionSymbolCategory, "IbCommissionSymbolCategory", ListPropertyOptions.NONE).Property<bool>(this.IntroducingBroker, this.ShouldSerializeIntroducingBroker(), "IntroducingBroker").Property<string>(this.IntroducingBroker1, this.ShouldSerializeIntroducingBroker1(), "IntroducingBroker1").Property<string>(this.IntroducingBroker2, this.ShouldSerializeIntroducingBroker2(), "IntroducingBroker2").Property<int>(this.IntroducingBrokerCommissionRate, this.ShouldSerializeIntroducingBrokerCommissionRate(), "IntroducingBrokerCommissionRate").Property<bool>(this.IsLimitedRisk, this.ShouldSerializeIsLimitedRisk(), "IsLimitedRisk").TimestampProperty(this.LastConnectTimestamp, this.ShouldSerializeLastConnectTimestamp(), "LastConnectTimestamp").Property<string>(this.LastName, this.ShouldSerializeLastName(), "LastName").Property<int>(this.Leverage, this.ShouldSerializeLeverage(), "Leverage").Property<uint>(this.LeverageInCents, this.ShouldSerializeLeverageInCents(), "LeverageInCents").Property<bool>(this.LimitedRisk, this.ShouldSerializeLimitedRisk(), "LimitedRisk").Property<ProtoLimitedRiskMarginCalculationStrategy>(this.LimitedRiskMarginCalculationStrategy, this.ShouldSerializeLimitedRiskMarginCalculationStrategy(), "LimitedRiskMarginCalculationStrategy").Property<long>(this.Login, "Login").TimestampProperty(this.LogoutTimestamp, this.ShouldSerializeLogoutTimestamp(), "LogoutTimestamp").Property<long>(this.ManagementFee, this.ShouldSerializeManagementFee(), "ManagementFee").Property<long>(this.ManagerBonus, this.ShouldSerializeManagerBonus(), "ManagerBonus").Property<uint>(this.MaxLeverage, this.ShouldSerializeMaxLeverage(), "MaxLeverage").Property<uint>(this.MaxNOP, this.ShouldSerializeMaxNOP(), "MaxNOP").Property<uint>(this.MoneyDigits, this.ShouldSerializeMoneyDigits(), "MoneyDigits").Property<bool>(this.MoveToIBGroup, this.ShouldSerializeMoveToIBGroup(), "MoveToIBGroup").Property<string>(this.Name, this.ShouldSerializeName(), "Name").Property<long>(this.NonWithdrawableBonus, this.ShouldSerializeNonWithdrawableBonus(), "NonWithdrawableBonus").Property<bool>(this.Online, this.ShouldSerializeOnline(), "Online").Property<long>(this.ParentIntroducingBrokerId, this.ShouldSerializeParentIntroducingBrokerId(), "ParentIntroducingBrokerId").Property<bool>(this.ParentIntroducingBrokerIdIsNull, this.ShouldSerializeParentIntroducingBrokerIdIsNull(), "ParentIntroducingBrokerIdIsNull").Property<string>(this.Phone, this.ShouldSerializePhone(), "Phone").Property<int>(this.PocketCommissionRate, this.ShouldSerializePocketCommissionRate(), "PocketCommissionRate").Property<int>(this.PocketMarkupRate, this.ShouldSerializePocketMarkupRate(), "PocketMarkupRate").ListProperty<ProtoTraderRank>(this.Rank, "Rank", ListPropertyOptions.NONE).Property<int>(this.RankId, this.ShouldSerializeRankId(), "RankId").Property<bool>(this.RankIdIsNull, this.ShouldSerializeRankIdIsNull(), "RankIdIsNull").TimestampProperty(this.RegistrationTimestamp, this.ShouldSerializeRegistrationTimestamp(), "RegistrationTimestamp").Property<bool>(this.SendOwnStatement, this.ShouldSerializeSendOwnStatement(), "SendOwnStatement").Property<bool>(this.SendStatementToBroker, this.ShouldSerializeSendStatementToBroker(), "SendStatementToBroker").Property<bool>(this.ShowPersonalData, this.ShouldSerializeShowPersonalData(), "ShowPersonalData").Property<bool>(this.SplitRevenue, this.ShouldSerializeSplitRevenue(), "SplitRevenue").Property<string>(this.State, this.ShouldSerializeState(), "State").Property<string>(this.Status, this.ShouldSerializeStatus(), "Status").Property<long>(this.StrategyId, this.ShouldSerializeStrategyId(), "StrategyId").Property<long>(this.SubAccountOf, this.ShouldSerializeSubAccountOf(), "SubAccountOf").Property<bool>(this.SwapFree, this.ShouldSerializeSwapFree(), "SwapFree").Property<ProtoTotalMarginCalculationType>(this.TotalMarginCalculationType, this.ShouldSerializeTotalMarginCalculationType(), "TotalMarginCalculationType").Property<long>(this.TraderId, "TraderId").TimestampProperty(this.UtcLastUpdateTimestamp, this.ShouldSerializeUtcLastUpdateTimestamp(), "UtcLastUpdateTimestamp").Property<long>(this.Version, this.ShouldSerializeVersion(), "Version").Property<string>(this.ZipCode, this.ShouldSerializeZipCode(), "ZipCode");
        }

        /// <summary>
        /// Supplies the IStampable&lt;DateTime&gt; stamp by handing RegistrationTimestamp to
        /// UnixTimeFormatHelper.GetDateTimeFromMilliseconds as a millisecond count. It does not
        /// consult ShouldSerializeRegistrationTimestamp, so an unset timestamp is converted as 0
        /// rather than reported as missing.
        /// </summary>
        public DateTime GetCreationStamp() => 
            UnixTimeFormatHelper.GetDateTimeFromMilliseconds(this.RegistrationTimestamp);
    }
}
