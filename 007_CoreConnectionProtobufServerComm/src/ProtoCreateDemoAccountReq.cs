/*
 * Models a request to create a demo account as a protobuf-net contract: two required strings
 * (product id and currency) plus optional profile, leverage, margin and deposit settings. Some
 * optional members are marked obsolete but keep their tags. Each optional member pairs a nullable
 * backing field with three pieces: a getter that substitutes a default, a ShouldSerialize method
 * the serializer consults to decide whether to write it, and a Reset method that returns it to
 * absent. Log walks every member except the payload type, passing each optional member's presence
 * flag along with its value.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCreateDemoAccountReq : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoCreateAccountReq
    {
        /// <summary>
        /// Holds fields from the wire that have no member here, so they are kept rather than
        /// dropped. It stays null until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// In every nullable backing field below, null means the field was never received or set.
        /// The public getters hide that by returning a default, so presence must be read through
        /// ShouldSerialize.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        private string __pbn__Name;
        private string __pbn__Country;
        private string __pbn__Email;
        private string __pbn__PhoneNumber;
        private long? __pbn__Deposit;
        private int? __pbn__Leverage;
        private ProtoAccountType? __pbn__AccountType;
        private string __pbn__LastName;
        private bool? __pbn__SwapFree;
        private uint? __pbn__LeverageInCents;
        private ProtoTotalMarginCalculationType? __pbn__TotalMarginCalculationType;
        private string __pbn__BrokerName;
        private bool? __pbn__FrenchRisk;
        private long? __pbn__GroupId;
        private string __pbn__CountryA2Code;
        private bool? __pbn__IsLimitedRisk;
        private ProtoLimitedRiskMarginCalculationStrategy? __pbn__LimitedRiskMarginCalculationStrategy;
        private double? __pbn__DepositAmount;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CREATE_DEMO_ACCOUNT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // An incoming message without tag 1 still reports this request's own payload type.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CREATE_DEMO_ACCOUNT_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net calls ShouldSerialize&lt;Name&gt; by convention, so writing tag 1 depends
        /// on an explicit set, not on the value.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required members are plain auto-properties with no presence tracking and no
        /// ShouldSerialize method, so Log passes them without a flag.
        /// </summary>
        [ProtoMember(2, Name = @"productId", IsRequired = true)]
        public string ProductId { get; set; }

        [ProtoMember(3, Name = @"name")]
        [DefaultValue("")]
        public string Name
        {
            // Setting Name to "" differs from never setting it: the getter returns "" either way,
            // but ShouldSerializeName becomes true only after the assignment.
            get => __pbn__Name ?? "";
            set => __pbn__Name = value;
        }
        public bool ShouldSerializeName() => __pbn__Name != null;
        public void ResetName() => __pbn__Name = null;

        /// <summary>
        /// Obsolete members keep their tag numbers and presence logic, so values on tags 4, 7, 9
        /// and 16 are still read, written and logged.
        /// </summary>
        [ProtoMember(4, Name = @"country")]
        [DefaultValue("")]
        [Obsolete]
        public string Country
        {
            get => __pbn__Country ?? "";
            set => __pbn__Country = value;
        }
        public bool ShouldSerializeCountry() => __pbn__Country != null;
        public void ResetCountry() => __pbn__Country = null;

        [ProtoMember(5, Name = @"email")]
        [DefaultValue("")]
        public string Email
        {
            get => __pbn__Email ?? "";
            set => __pbn__Email = value;
        }
        public bool ShouldSerializeEmail() => __pbn__Email != null;
        public void ResetEmail() => __pbn__Email = null;

        [ProtoMember(6, Name = @"phoneNumber")]
        [DefaultValue("")]
        public string PhoneNumber
        {
            get => __pbn__PhoneNumber ?? "";
            set => __pbn__PhoneNumber = value;
        }
        public bool ShouldSerializePhoneNumber() => __pbn__PhoneNumber != null;
        public void ResetPhoneNumber() => __pbn__PhoneNumber = null;

        [ProtoMember(7, Name = @"deposit")]
        [Obsolete]
        public long Deposit
        {
            get => __pbn__Deposit ?? 0L;
            set => __pbn__Deposit = value;
        }
        public bool ShouldSerializeDeposit() => __pbn__Deposit != null;
        public void ResetDeposit() => __pbn__Deposit = null;

        /// <summary>
        /// Unlike the optional strings, Currency has no ?? fallback, so an unset value reads as
        /// null and reaches Log as null.
        /// </summary>
        [ProtoMember(8, Name = @"currency", IsRequired = true)]
        public string Currency { get; set; }

        [ProtoMember(9, Name = @"leverage")]
        [Obsolete]
        public int Leverage
        {
            get => __pbn__Leverage ?? 0;
            set => __pbn__Leverage = value;
        }
        public bool ShouldSerializeLeverage() => __pbn__Leverage != null;
        public void ResetLeverage() => __pbn__Leverage = null;

        [ProtoMember(10, Name = @"accountType")]
        [DefaultValue(ProtoAccountType.HEDGED)]
        public ProtoAccountType AccountType
        {
            // GetValueOrDefault yields the enum's zero value when unset, whatever that member is;
            // the DefaultValue attribute does not feed this getter.
            get => __pbn__AccountType.GetValueOrDefault();
            set => __pbn__AccountType = value;
        }
        public bool ShouldSerializeAccountType() => __pbn__AccountType != null;
        public void ResetAccountType() => __pbn__AccountType = null;

        [ProtoMember(11, Name = @"lastName")]
        [DefaultValue("")]
        public string LastName
        {
            get => __pbn__LastName ?? "";
            set => __pbn__LastName = value;
        }
        public bool ShouldSerializeLastName() => __pbn__LastName != null;
        public void ResetLastName() => __pbn__LastName = null;

        [ProtoMember(12, Name = @"swapFree")]
        [DefaultValue(false)]
        public bool SwapFree
        {
            get => __pbn__SwapFree ?? false;
            set => __pbn__SwapFree = value;
        }
        public bool ShouldSerializeSwapFree() => __pbn__SwapFree != null;
        public void ResetSwapFree() => __pbn__SwapFree = null;

        /// <summary>
        /// There is no DefaultValue attribute here. An unset value reads as 0u, and
        /// ShouldSerializeLeverageInCents is false.
        /// </summary>
        [ProtoMember(13, Name = @"leverageInCents")]
        public uint LeverageInCents
        {
            get => __pbn__LeverageInCents ?? 0u;
            set => __pbn__LeverageInCents = value;
        }
        public bool ShouldSerializeLeverageInCents() => __pbn__LeverageInCents != null;
        public void ResetLeverageInCents() => __pbn__LeverageInCents = null;

        [ProtoMember(14, Name = @"totalMarginCalculationType")]
        [DefaultValue(ProtoTotalMarginCalculationType.MAX)]
        public ProtoTotalMarginCalculationType TotalMarginCalculationType
        {
            // This follows the same pattern as AccountType: an unset value reads as the enum's
            // zero value.
            get => __pbn__TotalMarginCalculationType.GetValueOrDefault();
            set => __pbn__TotalMarginCalculationType = value;
        }
        public bool ShouldSerializeTotalMarginCalculationType() => __pbn__TotalMarginCalculationType != null;
        public void ResetTotalMarginCalculationType() => __pbn__TotalMarginCalculationType = null;

        [ProtoMember(15, Name = @"brokerName")]
        [DefaultValue("")]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }
        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
        public void ResetBrokerName() => __pbn__BrokerName = null;

        [ProtoMember(16, Name = @"frenchRisk")]
        [Obsolete]
        public bool FrenchRisk
        {
            get => __pbn__FrenchRisk ?? false;
            set => __pbn__FrenchRisk = value;
        }
        public bool ShouldSerializeFrenchRisk() => __pbn__FrenchRisk != null;
        public void ResetFrenchRisk() => __pbn__FrenchRisk = null;

        [ProtoMember(17, Name = @"groupId")]
        public long GroupId
        {
            // An unset GroupId and an explicit 0 both read as 0L; only ShouldSerializeGroupId
            // tells them apart.
            get => __pbn__GroupId ?? 0L;
            set => __pbn__GroupId = value;
        }
        public bool ShouldSerializeGroupId() => __pbn__GroupId != null;
        public void ResetGroupId() => __pbn__GroupId = null;

        [ProtoMember(18, Name = @"countryA2Code")]
        [DefaultValue("")]
        public string CountryA2Code
        {
            get => __pbn__CountryA2Code ?? "";
            set => __pbn__CountryA2Code = value;
        }
        public bool ShouldSerializeCountryA2Code() => __pbn__CountryA2Code != null;
        public void ResetCountryA2Code() => __pbn__CountryA2Code = null;

        [ProtoMember(19, Name = @"isLimitedRisk")]
        public bool IsLimitedRisk
        {
            get => __pbn__IsLimitedRisk ?? false;
            set => __pbn__IsLimitedRisk = value;
        }
        public bool ShouldSerializeIsLimitedRisk() => __pbn__IsLimitedRisk != null;
        public void ResetIsLimitedRisk() => __pbn__IsLimitedRisk = null;

        [ProtoMember(20, Name = @"limitedRiskMarginCalculationStrategy")]
        [DefaultValue(ProtoLimitedRiskMarginCalculationStrategy.ACCORDING_TO_LEVERAGE)]
        public ProtoLimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy
        {
            // An unset value reads as the enum's zero value through GetValueOrDefault, independent
            // of the ACCORDING_TO_LEVERAGE attribute.
            get => __pbn__LimitedRiskMarginCalculationStrategy.GetValueOrDefault();
            set => __pbn__LimitedRiskMarginCalculationStrategy = value;
        }
        public bool ShouldSerializeLimitedRiskMarginCalculationStrategy() => __pbn__LimitedRiskMarginCalculationStrategy != null;
        public void ResetLimitedRiskMarginCalculationStrategy() => __pbn__LimitedRiskMarginCalculationStrategy = null;

        [ProtoMember(21, Name = @"depositAmount")]
        public double DepositAmount
        {
            // A double on tag 21, alongside the obsolete long Deposit on tag 7. Each has its own
            // presence flag, so either, both or neither may be set.
            get => __pbn__DepositAmount ?? 0;
            set => __pbn__DepositAmount = value;
        }
        public bool ShouldSerializeDepositAmount() => __pbn__DepositAmount != null;
        public void ResetDepositAmount() => __pbn__DepositAmount = null;

        public void Log(IProtoLogBuilder builder)
        {
            // Properties are logged in alphabetical order by name, not in tag order. Each optional
            // one passes its ShouldSerialize result, while ProductId and Currency use the overload
            // with no flag. Email goes through SecureProperty rather than Property, so the builder
            // handles it apart from the rest.
            builder
                .Property(AccountType, ShouldSerializeAccountType(), nameof(AccountType))
                .Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
                .Property(Country, ShouldSerializeCountry(), nameof(Country))
                .Property(CountryA2Code, ShouldSerializeCountryA2Code(), nameof(CountryA2Code))
                .Property(Currency, nameof(Currency))
                .Property(Deposit, ShouldSerializeDeposit(), nameof(Deposit))
                .Property(DepositAmount, ShouldSerializeDepositAmount(), nameof(DepositAmount))
                .SecureProperty(Email, ShouldSerializeEmail(), nameof(Email))
                .Property(FrenchRisk, ShouldSerializeFrenchRisk(), nameof(FrenchRisk))
                .Property(GroupId, ShouldSerializeGroupId(), nameof(GroupId))
                .Property(IsLimitedRisk, ShouldSerializeIsLimitedRisk(), nameof(IsLimitedRisk))
                .Property(LastName, ShouldSerializeLastName(), nameof(LastName))
                .Property(Leverage, ShouldSerializeLeverage(), nameof(Leverage))
                .Property(LeverageInCents, ShouldSerializeLeverageInCents(), nameof(LeverageInCents))
                .Property(LimitedRiskMarginCalculationStrategy, ShouldSerializeLimitedRiskMarginCalculationStrategy(), nameof(LimitedRiskMarginCalculationStrategy))
                .Property(Name, ShouldSerializeName(), nameof(Name))
                .Property(PhoneNumber, ShouldSerializePhoneNumber(), nameof(PhoneNumber))
                .Property(ProductId, nameof(ProductId))
                .Property(SwapFree, ShouldSerializeSwapFree(), nameof(SwapFree))
                .Property(TotalMarginCalculationType, ShouldSerializeTotalMarginCalculationType(), nameof(TotalMarginCalculationType));
        }

        /// <summary>
        /// The checked cast makes a negative enum value throw OverflowException rather than wrap to
        /// a large uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
