/*
 * Holds one request message for protobuf-net: optional personal-detail strings, questionnaire
 * enums, flags and one long. Each member keeps its value in a private nullable field. The getter
 * substitutes a fixed default when that field is null, the setter stores what it is given,
 * ShouldSerializeX reports whether a value is held, and ResetX returns the member to unset.
 * protobuf-net consults the ShouldSerialize methods when writing, so only assigned members reach
 * the wire, and unrecognized fields read from the wire are kept in the extension object. Log
 * passes every member except PayloadType to an IProtoLogBuilder, and the explicit IHasPayloadType
 * member exposes the message type as a uint.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// ProtoContract makes the class a protobuf-net message. In each ProtoMember, the Name value is
    /// the schema name only; the binary encoding uses just the number. Renaming a C# property
    /// therefore leaves the wire format alone, while changing a number breaks compatibility with
    /// existing senders and receivers.
    /// </summary>
    [ProtoContract]
    public class ProtoCIDCtidKycUpdateUserReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Stores wire fields that match no member of this class, for example numbers 57 to 110 or
        /// 121 to 131. Keeping them lets those fields be written out again when the message is
        /// re-serialized. The field starts null and is touched only through the Extensible helper
        /// called below.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// The field is passed by ref, so when createIfMissing is true the helper can allocate the
        /// store into this field and later calls get the same object. With false, no store is
        /// created, and the result may be null if no unknown field has been read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null is the only marker of "not set" for every backing field from here on, and the
        /// public properties never expose that null. Presence must therefore be checked through the
        /// ShouldSerialize methods, not by comparing a property with its default.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// For string members, null means unset, but an empty string counts as set. Assigning ""
        /// makes the matching ShouldSerialize method return true and writes a zero-length field,
        /// even though the getter reads "" in both cases.
        /// </summary>
        private string __pbn__PlantId;
        private string __pbn__FirstName;
        private string __pbn__Surname;
        private string __pbn__DateOfBirth;
        private string __pbn__StreetAddress;
        private string __pbn__City;
        private string __pbn__Country;
        private string __pbn__Phone;
        private string __pbn__Email;
        private string __pbn__Nationality;
        private string __pbn__Zip;
        private string __pbn__UsTaxCode;
        /// <summary>
        /// Each nullable bool has three states: null (unset, reads false), false and true. Only the
        /// last two are written to the wire.
        /// </summary>
        private bool? __pbn__UserAgreement;
        private bool? __pbn__RiskWarningAcknowledged;
        /// <summary>
        /// Enum-typed members follow the same rule: null stands for unset, and the getter replaces
        /// it with the type's NOT_SPECIFIED constant.
        /// </summary>
        private ProtoCIDCtidAnnualIncome? __pbn__AnnualIncome;
        private ProtoCIDCtidForexExperienceInYears? __pbn__ForexExperienceInYears;
        private ProtoCIDCtidStocksExperienceInYears? __pbn__StocksExperienceInYears;
        private ProtoCIDCtidObjective? __pbn__Objective;
        private ProtoCIDCtidCommonAnswers? __pbn__IsUsCitizenForTaxPurpose;
        private ProtoCIDCtidLevelOfEducation? __pbn__LevelOfEducation;
        private ProtoCIDCtidTotalEstimatedNetWorth? __pbn__TotalEstimatedNetWorth;
        private ProtoCIDCtidEmploymentStatus? __pbn__EmploymentStatus;
        private ProtoCIDCtidAmountOfForexTradesLast12Months? __pbn__AmountOfForexTradesLast12Months;
        private ProtoCIDCtidAmountOfStocksTradesLast12Months? __pbn__AmountOfStocksTradesLast12Months;
        private ProtoCIDCtidAverageValueSizePerTransaction? __pbn__AverageValueSizePerTransaction;
        private ProtoCIDCtidCommonAnswers? __pbn__AreDerivativeProductsSuitable;
        private ProtoCIDCtidCommonAnswers? __pbn__IsFinancialExperienceDeclared;
        private ProtoCIDCtidCommonAnswers? __pbn__RiskWarning;
        private ProtoCIDCtidSourceOfIncome? __pbn__SourceOfIncome;
        private ProtoCIDCtidCommonAnswers? __pbn__IsForexExperienceDeclared;
        private ProtoCIDCtidCommonAnswers? __pbn__IsStocksExperienceDeclared;
        private ProtoCIDCtidFinancialExperienceDetails? __pbn__FinancialExperienceDetails;
        private ProtoCIDCtidCommonAnswers? __pbn__IsAppropriatenessTestPassed;
        private ProtoCIDCtidEmploymentArea? __pbn__EmploymentArea;
        private string __pbn__EmploymentAreaDetails;
        private string __pbn__DesiredAccountLeverage;
        private ProtoCIDCtidCommonAnswers? __pbn__ExperienceInForex;
        private ProtoCIDCtidCommonAnswers? __pbn__ExperienceDeclared;
        /// <summary>
        /// This is the only integer member. Null means unset, and the getter reads it as 0.
        /// </summary>
        private long? __pbn__DesiredLeverageInCents;
        private ProtoCIDCtidFinancialInstrumentExperience? __pbn__FinancialInstrumentExperience;
        private ProtoCIDCtidCryptoExperience? __pbn__CryptoExperience;
        private ProtoCIDCtidKycMarginQuestion? __pbn__MarginQuestion;
        private ProtoCIDCtidCommonAnswers? __pbn__SOQuestion;
        private ProtoCIDCtidCommonAnswers? __pbn__LeverageQuestion;
        private ProtoCIDCtidCommonAnswers? __pbn__CryptoExchangeQuestion;
        private ProtoCIDCtidKycCryptoUnitQuestion? __pbn__CryptoUnitQuestion;
        private string __pbn__BrokerName;
        private string __pbn__State;
        private string __pbn__DocumentId;
        private string __pbn__Description;
        private string __pbn__DataStatus;
        private bool? __pbn__StateValid;
        private bool? __pbn__DocumentIdValid;
        private bool? __pbn__DescriptionValid;
        private bool? __pbn__DataStatusValid;
        private ProtoCIDCtidKycMaritalStatusQuestion? __pbn__MaritalStatusQuestion;
        private ProtoCIDCtidKycAmountOfTradesQuestion? __pbn__AmountOfTradesQuestion;
        private ProtoCIDCtidKycPeriodOfExecutionQuestion? __pbn__PeriodOfExecutionQuestion;
        private ProtoCIDCtidKycRelevantEducationQuestion? __pbn__RelevantEducationQuestion;
        private ProtoCIDCtidKycMaximumVolumeQuestion? __pbn__MaximumVolumeQuestion;
        private ProtoCIDCtidKycExpectedDepositQuestion? __pbn__ExpectedDepositQuestion;
        private ProtoCIDCtidKycFinancialCommitmentsQuestion? __pbn__FinancialCommitmentsQuestion;
        private ProtoCIDCtidKycTradingPurposeQuestion? __pbn__TradingPurposeQuestion;
        private ProtoCIDCtidKycRiskLosingQuestion? __pbn__RiskLosingQuestion;
        private ProtoCIDCtidKycHoldInvestmentQuestion? __pbn__HoldInvestmentQuestion;
        /// <summary>
        /// The three step flags at 132 to 134 are separate nullable bools. Nothing in the class
        /// ties one step to another.
        /// </summary>
        private bool? __pbn__Step1Done;
        private bool? __pbn__Step2Done;
        private bool? __pbn__Step3Done;

        /// <summary>
        /// Field 1 carries the message type. Its DefaultValue matches the getter's fallback, so an
        /// unset instance and one explicitly set to CID_CTID_KYC_UPDATE_USER_REQ read the same.
        /// They differ only in ShouldSerializePayloadType, and therefore in whether field 1 is
        /// written.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_CTID_KYC_UPDATE_USER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // The getter never returns null. When the backing field is null it returns
            // CID_CTID_KYC_UPDATE_USER_REQ, and that is also the value the IHasPayloadType member
            // at the end converts to uint.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_KYC_UPDATE_USER_REQ;
            // The setter accepts any enum value, including other payload types. Once set, that
            // value replaces the default in both the getter and the uint view.
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net finds this method by its ShouldSerialize{Property} name. When it returns
        /// false, field 1 is left out entirely rather than written with its default.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// After a reset, the getter falls back to the default again and serialization skips field
        /// 1. Nulling the field is all a Reset method does, since there is no other cached state.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// PlantId is field 2 and the first of the string members. Its ShouldSerialize and Reset
        /// methods are matched to the property by name, so all three must be renamed together.
        /// </summary>
        [ProtoMember(2, Name = @"plantId")]
        [DefaultValue("")]
        public string PlantId
        {
            // Example: a new instance reads "" and ShouldSerializePlantId() is false. After
            // PlantId = "a" it reads "a" and returns true. After PlantId = null it reads "" and
            // returns false again, the same result as calling ResetPlantId.
            get => __pbn__PlantId ?? "";
            // The reference is stored as given, with no trimming or length check. Assigning null
            // here has the same effect as calling ResetPlantId.
            set => __pbn__PlantId = value;
        }
        /// <summary>
        /// This returns true for an empty string as well. For every string member, "has a value"
        /// and "is empty" are separate questions.
        /// </summary>
        public bool ShouldSerializePlantId() => __pbn__PlantId != null;
        public void ResetPlantId() => __pbn__PlantId = null;

        /// <summary>
        /// Fields 3 to 13 are optional strings that follow the same null-versus-empty rules as
        /// PlantId. Their numbers follow declaration order here, but only the ProtoMember number
        /// matters on the wire.
        /// </summary>
        [ProtoMember(3, Name = @"firstName")]
        [DefaultValue("")]
        public string FirstName
        {
            get => __pbn__FirstName ?? "";
            set => __pbn__FirstName = value;
        }
        public bool ShouldSerializeFirstName() => __pbn__FirstName != null;
        public void ResetFirstName() => __pbn__FirstName = null;

        /// <summary>
        /// Surname (4) and FirstName (3) are independent fields. The class builds no combined name
        /// from them.
        /// </summary>
        [ProtoMember(4, Name = @"surname")]
        [DefaultValue("")]
        public string Surname
        {
            get => __pbn__Surname ?? "";
            set => __pbn__Surname = value;
        }
        public bool ShouldSerializeSurname() => __pbn__Surname != null;
        public void ResetSurname() => __pbn__Surname = null;

        /// <summary>
        /// The date of birth is kept as plain text. The class does no date parsing or format check,
        /// so the assigned string is sent unchanged as field 5.
        /// </summary>
        [ProtoMember(5, Name = @"dateOfBirth")]
        [DefaultValue("")]
        public string DateOfBirth
        {
            get => __pbn__DateOfBirth ?? "";
            set => __pbn__DateOfBirth = value;
        }
        public bool ShouldSerializeDateOfBirth() => __pbn__DateOfBirth != null;
        public void ResetDateOfBirth() => __pbn__DateOfBirth = null;

        /// <summary>
        /// StreetAddress (6), City (7), Country (8) and Zip (12) are separate strings. The class
        /// assembles no single address and checks none of them against another.
        /// </summary>
        [ProtoMember(6, Name = @"streetAddress")]
        [DefaultValue("")]
        public string StreetAddress
        {
            get => __pbn__StreetAddress ?? "";
            set => __pbn__StreetAddress = value;
        }
        public bool ShouldSerializeStreetAddress() => __pbn__StreetAddress != null;
        public void ResetStreetAddress() => __pbn__StreetAddress = null;

        [ProtoMember(7, Name = @"city")]
        [DefaultValue("")]
        public string City
        {
            get => __pbn__City ?? "";
            set => __pbn__City = value;
        }
        public bool ShouldSerializeCity() => __pbn__City != null;
        public void ResetCity() => __pbn__City = null;

        /// <summary>
        /// Country (8) and Nationality (11) are separate strings. Neither is derived from the
        /// other, and setting one leaves the other as it was.
        /// </summary>
        [ProtoMember(8, Name = @"country")]
        [DefaultValue("")]
        public string Country
        {
            get => __pbn__Country ?? "";
            set => __pbn__Country = value;
        }
        public bool ShouldSerializeCountry() => __pbn__Country != null;
        public void ResetCountry() => __pbn__Country = null;

        /// <summary>
        /// Phone is logged through the ordinary Property call. Only Email gets different handling
        /// in Log.
        /// </summary>
        [ProtoMember(9, Name = @"phone")]
        [DefaultValue("")]
        public string Phone
        {
            get => __pbn__Phone ?? "";
            set => __pbn__Phone = value;
        }
        public bool ShouldSerializePhone() => __pbn__Phone != null;
        public void ResetPhone() => __pbn__Phone = null;

        /// <summary>
        /// Log routes Email alone through SecureProperty instead of Property. On the wire, field 10
        /// is handled like every other string.
        /// </summary>
        [ProtoMember(10, Name = @"email")]
        [DefaultValue("")]
        public string Email
        {
            get => __pbn__Email ?? "";
            set => __pbn__Email = value;
        }
        public bool ShouldSerializeEmail() => __pbn__Email != null;
        public void ResetEmail() => __pbn__Email = null;

        [ProtoMember(11, Name = @"nationality")]
        [DefaultValue("")]
        public string Nationality
        {
            get => __pbn__Nationality ?? "";
            set => __pbn__Nationality = value;
        }
        public bool ShouldSerializeNationality() => __pbn__Nationality != null;
        public void ResetNationality() => __pbn__Nationality = null;

        /// <summary>
        /// The zip is a string, not a number, so values with leading zeros or letters are stored
        /// and sent exactly as assigned.
        /// </summary>
        [ProtoMember(12, Name = @"zip")]
        [DefaultValue("")]
        public string Zip
        {
            get => __pbn__Zip ?? "";
            set => __pbn__Zip = value;
        }
        public bool ShouldSerializeZip() => __pbn__Zip != null;
        public void ResetZip() => __pbn__Zip = null;

        /// <summary>
        /// UsTaxCode (13) is not linked in code to IsUsCitizenForTaxPurpose (20). Each is set,
        /// reset and serialized on its own.
        /// </summary>
        [ProtoMember(13, Name = @"usTaxCode")]
        [DefaultValue("")]
        public string UsTaxCode
        {
            get => __pbn__UsTaxCode ?? "";
            set => __pbn__UsTaxCode = value;
        }
        public bool ShouldSerializeUsTaxCode() => __pbn__UsTaxCode != null;
        public void ResetUsTaxCode() => __pbn__UsTaxCode = null;

        /// <summary>
        /// Unlike the string and enum members, this bool has no DefaultValue attribute, and the
        /// getter falls back to false. Writing depends on ShouldSerializeUserAgreement, so an
        /// explicit false and an unset flag differ on the wire even though both read false here.
        /// </summary>
        [ProtoMember(14, Name = @"userAgreement")]
        public bool UserAgreement
        {
            // The getter cannot report null. Callers that need to know whether field 14 was sent
            // must use ShouldSerializeUserAgreement.
            get => __pbn__UserAgreement ?? default;
            set => __pbn__UserAgreement = value;
        }
        public bool ShouldSerializeUserAgreement() => __pbn__UserAgreement != null;
        public void ResetUserAgreement() => __pbn__UserAgreement = null;

        /// <summary>
        /// RiskWarningAcknowledged is a plain bool, separate from RiskWarning in field 29, which
        /// uses the CommonAnswers enum. Setting one leaves the other untouched.
        /// </summary>
        [ProtoMember(15, Name = @"riskWarningAcknowledged")]
        public bool RiskWarningAcknowledged
        {
            get => __pbn__RiskWarningAcknowledged ?? default;
            set => __pbn__RiskWarningAcknowledged = value;
        }
        public bool ShouldSerializeRiskWarningAcknowledged() => __pbn__RiskWarningAcknowledged != null;
        public void ResetRiskWarningAcknowledged() => __pbn__RiskWarningAcknowledged = null;

        /// <summary>
        /// From here, each enum member uses a NOT_SPECIFIED constant as both its DefaultValue and
        /// its getter fallback. Reading ANNUAL_INCOME_NOT_SPECIFIED therefore means either unset or
        /// explicitly set to that constant, and only ShouldSerializeAnnualIncome tells the two
        /// apart.
        /// </summary>
        [ProtoMember(16, Name = @"annualIncome")]
        [DefaultValue(ProtoCIDCtidAnnualIncome.ANNUAL_INCOME_NOT_SPECIFIED)]
        public ProtoCIDCtidAnnualIncome AnnualIncome
        {
            // Example: a new instance reads ANNUAL_INCOME_NOT_SPECIFIED and ShouldSerialize
            // returns false. After assigning that same constant, the reading is unchanged, but
            // ShouldSerialize returns true and field 16 is written.
            get => __pbn__AnnualIncome ?? ProtoCIDCtidAnnualIncome.ANNUAL_INCOME_NOT_SPECIFIED;
            // The setter stores any value of the enum type, including an integer cast to it that
            // names no constant. No range check happens here.
            set => __pbn__AnnualIncome = value;
        }
        public bool ShouldSerializeAnnualIncome() => __pbn__AnnualIncome != null;
        public void ResetAnnualIncome() => __pbn__AnnualIncome = null;

        /// <summary>
        /// Forex (17) and stocks (18) experience are parallel members with different enum types, so
        /// a value of one cannot be assigned to the other without a cast.
        /// </summary>
        [ProtoMember(17, Name = @"forexExperienceInYears")]
        [DefaultValue(ProtoCIDCtidForexExperienceInYears.FOREX_EXPERIENCE_IN_YEARS_NOT_SPECIFIED)]
        public ProtoCIDCtidForexExperienceInYears ForexExperienceInYears
        {
            get => __pbn__ForexExperienceInYears ?? ProtoCIDCtidForexExperienceInYears.FOREX_EXPERIENCE_IN_YEARS_NOT_SPECIFIED;
            set => __pbn__ForexExperienceInYears = value;
        }
        public bool ShouldSerializeForexExperienceInYears() => __pbn__ForexExperienceInYears != null;
        public void ResetForexExperienceInYears() => __pbn__ForexExperienceInYears = null;

        [ProtoMember(18, Name = @"stocksExperienceInYears")]
        [DefaultValue(ProtoCIDCtidStocksExperienceInYears.STOCKS_EXPERIENCE_IN_YEARS_NOT_SPECIFIED)]
        public ProtoCIDCtidStocksExperienceInYears StocksExperienceInYears
        {
            get => __pbn__StocksExperienceInYears ?? ProtoCIDCtidStocksExperienceInYears.STOCKS_EXPERIENCE_IN_YEARS_NOT_SPECIFIED;
            set => __pbn__StocksExperienceInYears = value;
        }
        public bool ShouldSerializeStocksExperienceInYears() => __pbn__StocksExperienceInYears != null;
        public void ResetStocksExperienceInYears() => __pbn__StocksExperienceInYears = null;

        [ProtoMember(19, Name = @"objective")]
        [DefaultValue(ProtoCIDCtidObjective.OBJECTIVE_NOT_SPECIFIED)]
        public ProtoCIDCtidObjective Objective
        {
            get => __pbn__Objective ?? ProtoCIDCtidObjective.OBJECTIVE_NOT_SPECIFIED;
            set => __pbn__Objective = value;
        }
        public bool ShouldSerializeObjective() => __pbn__Objective != null;
        public void ResetObjective() => __pbn__Objective = null;

        /// <summary>
        /// This is the first of several members typed ProtoCIDCtidCommonAnswers. They share one
        /// enum and one NOT_SPECIFIED fallback, so any value valid for one is valid for all of
        /// them.
        /// </summary>
        [ProtoMember(20, Name = @"isUsCitizenForTaxPurpose")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers IsUsCitizenForTaxPurpose
        {
            get => __pbn__IsUsCitizenForTaxPurpose ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__IsUsCitizenForTaxPurpose = value;
        }
        public bool ShouldSerializeIsUsCitizenForTaxPurpose() => __pbn__IsUsCitizenForTaxPurpose != null;
        public void ResetIsUsCitizenForTaxPurpose() => __pbn__IsUsCitizenForTaxPurpose = null;

        /// <summary>
        /// LevelOfEducation (21) has its own enum. RelevantEducationQuestion in field 114 is a
        /// separate member with a different type, and neither updates the other.
        /// </summary>
        [ProtoMember(21, Name = @"levelOfEducation")]
        [DefaultValue(ProtoCIDCtidLevelOfEducation.EDUCATION_NOT_SPECIFIED)]
        public ProtoCIDCtidLevelOfEducation LevelOfEducation
        {
            get => __pbn__LevelOfEducation ?? ProtoCIDCtidLevelOfEducation.EDUCATION_NOT_SPECIFIED;
            set => __pbn__LevelOfEducation = value;
        }
        public bool ShouldSerializeLevelOfEducation() => __pbn__LevelOfEducation != null;
        public void ResetLevelOfEducation() => __pbn__LevelOfEducation = null;

        [ProtoMember(22, Name = @"totalEstimatedNetWorth")]
        [DefaultValue(ProtoCIDCtidTotalEstimatedNetWorth.NET_WORTH_NOT_SPECIFIED)]
        public ProtoCIDCtidTotalEstimatedNetWorth TotalEstimatedNetWorth
        {
            get => __pbn__TotalEstimatedNetWorth ?? ProtoCIDCtidTotalEstimatedNetWorth.NET_WORTH_NOT_SPECIFIED;
            set => __pbn__TotalEstimatedNetWorth = value;
        }
        public bool ShouldSerializeTotalEstimatedNetWorth() => __pbn__TotalEstimatedNetWorth != null;
        public void ResetTotalEstimatedNetWorth() => __pbn__TotalEstimatedNetWorth = null;

        /// <summary>
        /// EmploymentStatus (23) and EmploymentArea (35) are separate enums. The class enforces no
        /// dependency between them.
        /// </summary>
        [ProtoMember(23, Name = @"employmentStatus")]
        [DefaultValue(ProtoCIDCtidEmploymentStatus.EMPLOYMENT_NOT_SPECIFIED)]
        public ProtoCIDCtidEmploymentStatus EmploymentStatus
        {
            get => __pbn__EmploymentStatus ?? ProtoCIDCtidEmploymentStatus.EMPLOYMENT_NOT_SPECIFIED;
            set => __pbn__EmploymentStatus = value;
        }
        public bool ShouldSerializeEmploymentStatus() => __pbn__EmploymentStatus != null;
        public void ResetEmploymentStatus() => __pbn__EmploymentStatus = null;

        /// <summary>
        /// The forex and stocks trade counts (24, 25) use distinct enum types.
        /// AmountOfTradesQuestion in field 112 is a third, independent member.
        /// </summary>
        [ProtoMember(24, Name = @"amountOfForexTradesLast12Months")]
        [DefaultValue(ProtoCIDCtidAmountOfForexTradesLast12Months.FOREX_TRADES_NOT_SPECIFIED)]
        public ProtoCIDCtidAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months
        {
            get => __pbn__AmountOfForexTradesLast12Months ?? ProtoCIDCtidAmountOfForexTradesLast12Months.FOREX_TRADES_NOT_SPECIFIED;
            set => __pbn__AmountOfForexTradesLast12Months = value;
        }
        public bool ShouldSerializeAmountOfForexTradesLast12Months() => __pbn__AmountOfForexTradesLast12Months != null;
        public void ResetAmountOfForexTradesLast12Months() => __pbn__AmountOfForexTradesLast12Months = null;

        [ProtoMember(25, Name = @"amountOfStocksTradesLast12Months")]
        [DefaultValue(ProtoCIDCtidAmountOfStocksTradesLast12Months.STOCKS_TRADES_NOT_SPECIFIED)]
        public ProtoCIDCtidAmountOfStocksTradesLast12Months AmountOfStocksTradesLast12Months
        {
            get => __pbn__AmountOfStocksTradesLast12Months ?? ProtoCIDCtidAmountOfStocksTradesLast12Months.STOCKS_TRADES_NOT_SPECIFIED;
            set => __pbn__AmountOfStocksTradesLast12Months = value;
        }
        public bool ShouldSerializeAmountOfStocksTradesLast12Months() => __pbn__AmountOfStocksTradesLast12Months != null;
        public void ResetAmountOfStocksTradesLast12Months() => __pbn__AmountOfStocksTradesLast12Months = null;

        [ProtoMember(26, Name = @"averageValueSizePerTransaction")]
        [DefaultValue(ProtoCIDCtidAverageValueSizePerTransaction.AVG_VALUE_NOT_SPECIFIED)]
        public ProtoCIDCtidAverageValueSizePerTransaction AverageValueSizePerTransaction
        {
            get => __pbn__AverageValueSizePerTransaction ?? ProtoCIDCtidAverageValueSizePerTransaction.AVG_VALUE_NOT_SPECIFIED;
            set => __pbn__AverageValueSizePerTransaction = value;
        }
        public bool ShouldSerializeAverageValueSizePerTransaction() => __pbn__AverageValueSizePerTransaction != null;
        public void ResetAverageValueSizePerTransaction() => __pbn__AverageValueSizePerTransaction = null;

        /// <summary>
        /// AreDerivativeProductsSuitable carries whatever CommonAnswers value the caller assigns.
        /// The class computes nothing from the other questionnaire members.
        /// </summary>
        [ProtoMember(27, Name = @"areDerivativeProductsSuitable")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers AreDerivativeProductsSuitable
        {
            get => __pbn__AreDerivativeProductsSuitable ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__AreDerivativeProductsSuitable = value;
        }
        public bool ShouldSerializeAreDerivativeProductsSuitable() => __pbn__AreDerivativeProductsSuitable != null;
        public void ResetAreDerivativeProductsSuitable() => __pbn__AreDerivativeProductsSuitable = null;

        /// <summary>
        /// Four "declared" members exist: IsFinancialExperienceDeclared (28),
        /// IsForexExperienceDeclared (31), IsStocksExperienceDeclared (32) and ExperienceDeclared
        /// (39). The class keeps them independent and checks no consistency between them.
        /// </summary>
        [ProtoMember(28, Name = @"isFinancialExperienceDeclared")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers IsFinancialExperienceDeclared
        {
            get => __pbn__IsFinancialExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__IsFinancialExperienceDeclared = value;
        }
        public bool ShouldSerializeIsFinancialExperienceDeclared() => __pbn__IsFinancialExperienceDeclared != null;
        public void ResetIsFinancialExperienceDeclared() => __pbn__IsFinancialExperienceDeclared = null;

        /// <summary>
        /// RiskWarning reads COMMON_ANSWERS_NOT_SPECIFIED until it is assigned. That holds
        /// regardless of the RiskWarningAcknowledged bool.
        /// </summary>
        [ProtoMember(29, Name = @"riskWarning")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers RiskWarning
        {
            get => __pbn__RiskWarning ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__RiskWarning = value;
        }
        public bool ShouldSerializeRiskWarning() => __pbn__RiskWarning != null;
        public void ResetRiskWarning() => __pbn__RiskWarning = null;

        [ProtoMember(30, Name = @"sourceOfIncome")]
        [DefaultValue(ProtoCIDCtidSourceOfIncome.INCOME_NOT_SPECIFIED)]
        public ProtoCIDCtidSourceOfIncome SourceOfIncome
        {
            get => __pbn__SourceOfIncome ?? ProtoCIDCtidSourceOfIncome.INCOME_NOT_SPECIFIED;
            set => __pbn__SourceOfIncome = value;
        }
        public bool ShouldSerializeSourceOfIncome() => __pbn__SourceOfIncome != null;
        public void ResetSourceOfIncome() => __pbn__SourceOfIncome = null;

        [ProtoMember(31, Name = @"isForexExperienceDeclared")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers IsForexExperienceDeclared
        {
            get => __pbn__IsForexExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__IsForexExperienceDeclared = value;
        }
        public bool ShouldSerializeIsForexExperienceDeclared() => __pbn__IsForexExperienceDeclared != null;
        public void ResetIsForexExperienceDeclared() => __pbn__IsForexExperienceDeclared = null;

        [ProtoMember(32, Name = @"isStocksExperienceDeclared")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers IsStocksExperienceDeclared
        {
            get => __pbn__IsStocksExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__IsStocksExperienceDeclared = value;
        }
        public bool ShouldSerializeIsStocksExperienceDeclared() => __pbn__IsStocksExperienceDeclared != null;
        public void ResetIsStocksExperienceDeclared() => __pbn__IsStocksExperienceDeclared = null;

        [ProtoMember(33, Name = @"financialExperienceDetails")]
        [DefaultValue(ProtoCIDCtidFinancialExperienceDetails.FINANCIAL_EXPERIENCE_DETAILS_NOT_SPECIFIED)]
        public ProtoCIDCtidFinancialExperienceDetails FinancialExperienceDetails
        {
            get => __pbn__FinancialExperienceDetails ?? ProtoCIDCtidFinancialExperienceDetails.FINANCIAL_EXPERIENCE_DETAILS_NOT_SPECIFIED;
            set => __pbn__FinancialExperienceDetails = value;
        }
        public bool ShouldSerializeFinancialExperienceDetails() => __pbn__FinancialExperienceDetails != null;
        public void ResetFinancialExperienceDetails() => __pbn__FinancialExperienceDetails = null;

        /// <summary>
        /// The appropriateness result is stored as assigned and never derived from the answers held
        /// in the other members.
        /// </summary>
        [ProtoMember(34, Name = @"isAppropriatenessTestPassed")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers IsAppropriatenessTestPassed
        {
            get => __pbn__IsAppropriatenessTestPassed ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__IsAppropriatenessTestPassed = value;
        }
        public bool ShouldSerializeIsAppropriatenessTestPassed() => __pbn__IsAppropriatenessTestPassed != null;
        public void ResetIsAppropriatenessTestPassed() => __pbn__IsAppropriatenessTestPassed = null;

        /// <summary>
        /// The EmploymentArea enum (35) and the free-text EmploymentAreaDetails (36) are stored
        /// independently. Setting the details does not change the enum.
        /// </summary>
        [ProtoMember(35, Name = @"employmentArea")]
        [DefaultValue(ProtoCIDCtidEmploymentArea.EMPLOYMENT_AREA_NOT_SPECIFIED)]
        public ProtoCIDCtidEmploymentArea EmploymentArea
        {
            get => __pbn__EmploymentArea ?? ProtoCIDCtidEmploymentArea.EMPLOYMENT_AREA_NOT_SPECIFIED;
            set => __pbn__EmploymentArea = value;
        }
        public bool ShouldSerializeEmploymentArea() => __pbn__EmploymentArea != null;
        public void ResetEmploymentArea() => __pbn__EmploymentArea = null;

        [ProtoMember(36, Name = @"employmentAreaDetails")]
        [DefaultValue("")]
        public string EmploymentAreaDetails
        {
            get => __pbn__EmploymentAreaDetails ?? "";
            set => __pbn__EmploymentAreaDetails = value;
        }
        public bool ShouldSerializeEmploymentAreaDetails() => __pbn__EmploymentAreaDetails != null;
        public void ResetEmploymentAreaDetails() => __pbn__EmploymentAreaDetails = null;

        /// <summary>
        /// This is the string form of the leverage. The long in field 40 is a separate member, and
        /// this class does not convert either one into the other.
        /// </summary>
        [ProtoMember(37, Name = @"desiredAccountLeverage")]
        [DefaultValue("")]
        public string DesiredAccountLeverage
        {
            get => __pbn__DesiredAccountLeverage ?? "";
            set => __pbn__DesiredAccountLeverage = value;
        }
        public bool ShouldSerializeDesiredAccountLeverage() => __pbn__DesiredAccountLeverage != null;
        public void ResetDesiredAccountLeverage() => __pbn__DesiredAccountLeverage = null;

        /// <summary>
        /// ExperienceInForex (38) is a CommonAnswers member, unlike ForexExperienceInYears (17),
        /// which has its own enum. The two are not kept in agreement.
        /// </summary>
        [ProtoMember(38, Name = @"experienceInForex")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers ExperienceInForex
        {
            get => __pbn__ExperienceInForex ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__ExperienceInForex = value;
        }
        public bool ShouldSerializeExperienceInForex() => __pbn__ExperienceInForex != null;
        public void ResetExperienceInForex() => __pbn__ExperienceInForex = null;

        [ProtoMember(39, Name = @"experienceDeclared")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers ExperienceDeclared
        {
            get => __pbn__ExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__ExperienceDeclared = value;
        }
        public bool ShouldSerializeExperienceDeclared() => __pbn__ExperienceDeclared != null;
        public void ResetExperienceDeclared() => __pbn__ExperienceDeclared = null;

        /// <summary>
        /// An unset value reads 0, the same as an explicit 0, so use
        /// ShouldSerializeDesiredLeverageInCents to tell them apart. protobuf-net encodes a plain
        /// long as a varint by default, so a negative value takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(40, Name = @"desiredLeverageInCents")]
        public long DesiredLeverageInCents
        {
            // default here is 0L. The fallback cannot be confused with null, because the property
            // type is the non-nullable long.
            get => __pbn__DesiredLeverageInCents ?? default;
            set => __pbn__DesiredLeverageInCents = value;
        }
        public bool ShouldSerializeDesiredLeverageInCents() => __pbn__DesiredLeverageInCents != null;
        public void ResetDesiredLeverageInCents() => __pbn__DesiredLeverageInCents = null;

        [ProtoMember(41, Name = @"financialInstrumentExperience")]
        [DefaultValue(ProtoCIDCtidFinancialInstrumentExperience.FINANCIAL_INSTRUMENT_NOT_SPECIFIED)]
        public ProtoCIDCtidFinancialInstrumentExperience FinancialInstrumentExperience
        {
            get => __pbn__FinancialInstrumentExperience ?? ProtoCIDCtidFinancialInstrumentExperience.FINANCIAL_INSTRUMENT_NOT_SPECIFIED;
            set => __pbn__FinancialInstrumentExperience = value;
        }
        public bool ShouldSerializeFinancialInstrumentExperience() => __pbn__FinancialInstrumentExperience != null;
        public void ResetFinancialInstrumentExperience() => __pbn__FinancialInstrumentExperience = null;

        /// <summary>
        /// CryptoExperience (42), CryptoExchangeQuestion (46) and CryptoUnitQuestion (47) use three
        /// different types: two dedicated enums and the shared CommonAnswers.
        /// </summary>
        [ProtoMember(42, Name = @"cryptoExperience")]
        [DefaultValue(ProtoCIDCtidCryptoExperience.CRYPTO_EXPERIENCE_NOT_SPECIFIED)]
        public ProtoCIDCtidCryptoExperience CryptoExperience
        {
            get => __pbn__CryptoExperience ?? ProtoCIDCtidCryptoExperience.CRYPTO_EXPERIENCE_NOT_SPECIFIED;
            set => __pbn__CryptoExperience = value;
        }
        public bool ShouldSerializeCryptoExperience() => __pbn__CryptoExperience != null;
        public void ResetCryptoExperience() => __pbn__CryptoExperience = null;

        [ProtoMember(43, Name = @"marginQuestion")]
        [DefaultValue(ProtoCIDCtidKycMarginQuestion.MARGIN_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycMarginQuestion MarginQuestion
        {
            get => __pbn__MarginQuestion ?? ProtoCIDCtidKycMarginQuestion.MARGIN_QUESTION_NOT_SPECIFIED;
            set => __pbn__MarginQuestion = value;
        }
        public bool ShouldSerializeMarginQuestion() => __pbn__MarginQuestion != null;
        public void ResetMarginQuestion() => __pbn__MarginQuestion = null;

        /// <summary>
        /// The schema name is sOQuestion, the C# name with its first letter lower-cased. Like the
        /// other Name values, it does not affect the binary encoding.
        /// </summary>
        [ProtoMember(44, Name = @"sOQuestion")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers SOQuestion
        {
            get => __pbn__SOQuestion ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__SOQuestion = value;
        }
        public bool ShouldSerializeSOQuestion() => __pbn__SOQuestion != null;
        public void ResetSOQuestion() => __pbn__SOQuestion = null;

        [ProtoMember(45, Name = @"leverageQuestion")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers LeverageQuestion
        {
            get => __pbn__LeverageQuestion ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__LeverageQuestion = value;
        }
        public bool ShouldSerializeLeverageQuestion() => __pbn__LeverageQuestion != null;
        public void ResetLeverageQuestion() => __pbn__LeverageQuestion = null;

        [ProtoMember(46, Name = @"cryptoExchangeQuestion")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers CryptoExchangeQuestion
        {
            get => __pbn__CryptoExchangeQuestion ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__CryptoExchangeQuestion = value;
        }
        public bool ShouldSerializeCryptoExchangeQuestion() => __pbn__CryptoExchangeQuestion != null;
        public void ResetCryptoExchangeQuestion() => __pbn__CryptoExchangeQuestion = null;

        [ProtoMember(47, Name = @"cryptoUnitQuestion")]
        [DefaultValue(ProtoCIDCtidKycCryptoUnitQuestion.CRYPTO_UNIT_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycCryptoUnitQuestion CryptoUnitQuestion
        {
            get => __pbn__CryptoUnitQuestion ?? ProtoCIDCtidKycCryptoUnitQuestion.CRYPTO_UNIT_QUESTION_NOT_SPECIFIED;
            set => __pbn__CryptoUnitQuestion = value;
        }
        public bool ShouldSerializeCryptoUnitQuestion() => __pbn__CryptoUnitQuestion != null;
        public void ResetCryptoUnitQuestion() => __pbn__CryptoUnitQuestion = null;

        /// <summary>
        /// BrokerName is field 48, an ordinary optional string. It reads "" until assigned.
        /// </summary>
        [ProtoMember(48, Name = @"brokerName")]
        [DefaultValue("")]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }
        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
        public void ResetBrokerName() => __pbn__BrokerName = null;

        /// <summary>
        /// State, DocumentId, Description and DataStatus (49 to 52) each pair by name with a bool
        /// in 53 to 56 that has a Valid suffix. These are separate fields, so setting a string
        /// never sets or clears its flag.
        /// </summary>
        [ProtoMember(49, Name = @"state")]
        [DefaultValue("")]
        public string State
        {
            get => __pbn__State ?? "";
            set => __pbn__State = value;
        }
        public bool ShouldSerializeState() => __pbn__State != null;
        public void ResetState() => __pbn__State = null;

        [ProtoMember(50, Name = @"documentId")]
        [DefaultValue("")]
        public string DocumentId
        {
            get => __pbn__DocumentId ?? "";
            set => __pbn__DocumentId = value;
        }
        public bool ShouldSerializeDocumentId() => __pbn__DocumentId != null;
        public void ResetDocumentId() => __pbn__DocumentId = null;

        [ProtoMember(51, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        [ProtoMember(52, Name = @"dataStatus")]
        [DefaultValue("")]
        public string DataStatus
        {
            get => __pbn__DataStatus ?? "";
            set => __pbn__DataStatus = value;
        }
        public bool ShouldSerializeDataStatus() => __pbn__DataStatus != null;
        public void ResetDataStatus() => __pbn__DataStatus = null;

        /// <summary>
        /// StateValid reads false both when unset and when explicitly false.
        /// ShouldSerializeStateValid is the only way to tell these cases apart.
        /// </summary>
        [ProtoMember(53, Name = @"stateValid")]
        public bool StateValid
        {
            get => __pbn__StateValid ?? default;
            set => __pbn__StateValid = value;
        }
        public bool ShouldSerializeStateValid() => __pbn__StateValid != null;
        public void ResetStateValid() => __pbn__StateValid = null;

        [ProtoMember(54, Name = @"documentIdValid")]
        public bool DocumentIdValid
        {
            get => __pbn__DocumentIdValid ?? default;
            set => __pbn__DocumentIdValid = value;
        }
        public bool ShouldSerializeDocumentIdValid() => __pbn__DocumentIdValid != null;
        public void ResetDocumentIdValid() => __pbn__DocumentIdValid = null;

        [ProtoMember(55, Name = @"descriptionValid")]
        public bool DescriptionValid
        {
            get => __pbn__DescriptionValid ?? default;
            set => __pbn__DescriptionValid = value;
        }
        public bool ShouldSerializeDescriptionValid() => __pbn__DescriptionValid != null;
        public void ResetDescriptionValid() => __pbn__DescriptionValid = null;

        [ProtoMember(56, Name = @"dataStatusValid")]
        public bool DataStatusValid
        {
            get => __pbn__DataStatusValid ?? default;
            set => __pbn__DataStatusValid = value;
        }
        public bool ShouldSerializeDataStatusValid() => __pbn__DataStatusValid != null;
        public void ResetDataStatusValid() => __pbn__DataStatusValid = null;

        /// <summary>
        /// The numbering jumps from 56 to 111 here. Numbers 57 to 110 belong to no member of this
        /// class, so a field with such a number read from the wire goes into the extension store.
        /// </summary>
        [ProtoMember(111, Name = @"maritalStatusQuestion")]
        [DefaultValue(ProtoCIDCtidKycMaritalStatusQuestion.MARITAL_STATUS_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycMaritalStatusQuestion MaritalStatusQuestion
        {
            get => __pbn__MaritalStatusQuestion ?? ProtoCIDCtidKycMaritalStatusQuestion.MARITAL_STATUS_QUESTION_NOT_SPECIFIED;
            set => __pbn__MaritalStatusQuestion = value;
        }
        public bool ShouldSerializeMaritalStatusQuestion() => __pbn__MaritalStatusQuestion != null;
        public void ResetMaritalStatusQuestion() => __pbn__MaritalStatusQuestion = null;

        /// <summary>
        /// Every enum member keeps its DefaultValue attribute and its getter fallback on the same
        /// constant. A change to one must be mirrored in the other so both describe the same unset
        /// reading.
        /// </summary>
        [ProtoMember(112, Name = @"amountOfTradesQuestion")]
        [DefaultValue(ProtoCIDCtidKycAmountOfTradesQuestion.AMOUNT_OF_TRADES_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycAmountOfTradesQuestion AmountOfTradesQuestion
        {
            get => __pbn__AmountOfTradesQuestion ?? ProtoCIDCtidKycAmountOfTradesQuestion.AMOUNT_OF_TRADES_QUESTION_NOT_SPECIFIED;
            set => __pbn__AmountOfTradesQuestion = value;
        }
        public bool ShouldSerializeAmountOfTradesQuestion() => __pbn__AmountOfTradesQuestion != null;
        public void ResetAmountOfTradesQuestion() => __pbn__AmountOfTradesQuestion = null;

        [ProtoMember(113, Name = @"periodOfExecutionQuestion")]
        [DefaultValue(ProtoCIDCtidKycPeriodOfExecutionQuestion.PERIOD_OF_EXECUTION_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycPeriodOfExecutionQuestion PeriodOfExecutionQuestion
        {
            get => __pbn__PeriodOfExecutionQuestion ?? ProtoCIDCtidKycPeriodOfExecutionQuestion.PERIOD_OF_EXECUTION_QUESTION_NOT_SPECIFIED;
            set => __pbn__PeriodOfExecutionQuestion = value;
        }
        public bool ShouldSerializePeriodOfExecutionQuestion() => __pbn__PeriodOfExecutionQuestion != null;
        public void ResetPeriodOfExecutionQuestion() => __pbn__PeriodOfExecutionQuestion = null;

        [ProtoMember(114, Name = @"relevantEducationQuestion")]
        [DefaultValue(ProtoCIDCtidKycRelevantEducationQuestion.RELEVANT_EDUCATION_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycRelevantEducationQuestion RelevantEducationQuestion
        {
            get => __pbn__RelevantEducationQuestion ?? ProtoCIDCtidKycRelevantEducationQuestion.RELEVANT_EDUCATION_QUESTION_NOT_SPECIFIED;
            set => __pbn__RelevantEducationQuestion = value;
        }
        public bool ShouldSerializeRelevantEducationQuestion() => __pbn__RelevantEducationQuestion != null;
        public void ResetRelevantEducationQuestion() => __pbn__RelevantEducationQuestion = null;

        [ProtoMember(115, Name = @"maximumVolumeQuestion")]
        [DefaultValue(ProtoCIDCtidKycMaximumVolumeQuestion.MAXIMUM_VOLUME_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycMaximumVolumeQuestion MaximumVolumeQuestion
        {
            get => __pbn__MaximumVolumeQuestion ?? ProtoCIDCtidKycMaximumVolumeQuestion.MAXIMUM_VOLUME_QUESTION_NOT_SPECIFIED;
            set => __pbn__MaximumVolumeQuestion = value;
        }
        public bool ShouldSerializeMaximumVolumeQuestion() => __pbn__MaximumVolumeQuestion != null;
        public void ResetMaximumVolumeQuestion() => __pbn__MaximumVolumeQuestion = null;

        [ProtoMember(116, Name = @"expectedDepositQuestion")]
        [DefaultValue(ProtoCIDCtidKycExpectedDepositQuestion.EXPECTED_DEPOSIT_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycExpectedDepositQuestion ExpectedDepositQuestion
        {
            get => __pbn__ExpectedDepositQuestion ?? ProtoCIDCtidKycExpectedDepositQuestion.EXPECTED_DEPOSIT_QUESTION_NOT_SPECIFIED;
            set => __pbn__ExpectedDepositQuestion = value;
        }
        public bool ShouldSerializeExpectedDepositQuestion() => __pbn__ExpectedDepositQuestion != null;
        public void ResetExpectedDepositQuestion() => __pbn__ExpectedDepositQuestion = null;

        [ProtoMember(117, Name = @"financialCommitmentsQuestion")]
        [DefaultValue(ProtoCIDCtidKycFinancialCommitmentsQuestion.FINANCIAL_COMMITMENTS_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycFinancialCommitmentsQuestion FinancialCommitmentsQuestion
        {
            get => __pbn__FinancialCommitmentsQuestion ?? ProtoCIDCtidKycFinancialCommitmentsQuestion.FINANCIAL_COMMITMENTS_QUESTION_NOT_SPECIFIED;
            set => __pbn__FinancialCommitmentsQuestion = value;
        }
        public bool ShouldSerializeFinancialCommitmentsQuestion() => __pbn__FinancialCommitmentsQuestion != null;
        public void ResetFinancialCommitmentsQuestion() => __pbn__FinancialCommitmentsQuestion = null;

        [ProtoMember(118, Name = @"tradingPurposeQuestion")]
        [DefaultValue(ProtoCIDCtidKycTradingPurposeQuestion.TRADING_PURPOSE_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycTradingPurposeQuestion TradingPurposeQuestion
        {
            get => __pbn__TradingPurposeQuestion ?? ProtoCIDCtidKycTradingPurposeQuestion.TRADING_PURPOSE_QUESTION_NOT_SPECIFIED;
            set => __pbn__TradingPurposeQuestion = value;
        }
        public bool ShouldSerializeTradingPurposeQuestion() => __pbn__TradingPurposeQuestion != null;
        public void ResetTradingPurposeQuestion() => __pbn__TradingPurposeQuestion = null;

        [ProtoMember(119, Name = @"riskLosingQuestion")]
        [DefaultValue(ProtoCIDCtidKycRiskLosingQuestion.RISK_LOSING_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycRiskLosingQuestion RiskLosingQuestion
        {
            get => __pbn__RiskLosingQuestion ?? ProtoCIDCtidKycRiskLosingQuestion.RISK_LOSING_QUESTION_NOT_SPECIFIED;
            set => __pbn__RiskLosingQuestion = value;
        }
        public bool ShouldSerializeRiskLosingQuestion() => __pbn__RiskLosingQuestion != null;
        public void ResetRiskLosingQuestion() => __pbn__RiskLosingQuestion = null;

        [ProtoMember(120, Name = @"holdInvestmentQuestion")]
        [DefaultValue(ProtoCIDCtidKycHoldInvestmentQuestion.HOLD_INVESTMENT_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycHoldInvestmentQuestion HoldInvestmentQuestion
        {
            get => __pbn__HoldInvestmentQuestion ?? ProtoCIDCtidKycHoldInvestmentQuestion.HOLD_INVESTMENT_QUESTION_NOT_SPECIFIED;
            set => __pbn__HoldInvestmentQuestion = value;
        }
        public bool ShouldSerializeHoldInvestmentQuestion() => __pbn__HoldInvestmentQuestion != null;
        public void ResetHoldInvestmentQuestion() => __pbn__HoldInvestmentQuestion = null;

        /// <summary>
        /// The numbering jumps again, from 120 to 132. The three step flags are independent:
        /// nothing requires Step1Done before Step2Done or Step3Done, and each flag has its own
        /// presence state.
        /// </summary>
        [ProtoMember(132, Name = @"step1Done")]
        public bool Step1Done
        {
            get => __pbn__Step1Done ?? default;
            set => __pbn__Step1Done = value;
        }
        public bool ShouldSerializeStep1Done() => __pbn__Step1Done != null;
        public void ResetStep1Done() => __pbn__Step1Done = null;

        [ProtoMember(133, Name = @"step2Done")]
        public bool Step2Done
        {
            get => __pbn__Step2Done ?? default;
            set => __pbn__Step2Done = value;
        }
        public bool ShouldSerializeStep2Done() => __pbn__Step2Done != null;
        public void ResetStep2Done() => __pbn__Step2Done = null;

        [ProtoMember(134, Name = @"step3Done")]
        public bool Step3Done
        {
            get => __pbn__Step3Done ?? default;
            set => __pbn__Step3Done = value;
        }
        public bool ShouldSerializeStep3Done() => __pbn__Step3Done != null;
        public void ResetStep3Done() => __pbn__Step3Done = null;

        /// <summary>
        /// Log passes each member to the builder as its value, its presence flag and its display
        /// name. The order is case-insensitive alphabetical, not wire order; for example,
        /// UserAgreement comes before UsTaxCode and SOQuestion before SourceOfIncome. Unset members
        /// still pass their fallback value together with false. PayloadType is the only member left
        /// out.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            // Each builder call must return a builder for the next call in the chain. A member
            // added to the class shows up in the log only if an entry for it is added to this
            // chain.
            builder
                .Property(AmountOfForexTradesLast12Months, ShouldSerializeAmountOfForexTradesLast12Months(), "AmountOfForexTradesLast12Months")
                .Property(AmountOfStocksTradesLast12Months, ShouldSerializeAmountOfStocksTradesLast12Months(), "AmountOfStocksTradesLast12Months")
                .Property(AmountOfTradesQuestion, ShouldSerializeAmountOfTradesQuestion(), "AmountOfTradesQuestion")
                .Property(AnnualIncome, ShouldSerializeAnnualIncome(), "AnnualIncome")
                .Property(AreDerivativeProductsSuitable, ShouldSerializeAreDerivativeProductsSuitable(), "AreDerivativeProductsSuitable")
                .Property(AverageValueSizePerTransaction, ShouldSerializeAverageValueSizePerTransaction(), "AverageValueSizePerTransaction")
                .Property(BrokerName, ShouldSerializeBrokerName(), "BrokerName")
                .Property(City, ShouldSerializeCity(), "City")
                .Property(Country, ShouldSerializeCountry(), "Country")
                .Property(CryptoExchangeQuestion, ShouldSerializeCryptoExchangeQuestion(), "CryptoExchangeQuestion")
                .Property(CryptoExperience, ShouldSerializeCryptoExperience(), "CryptoExperience")
                .Property(CryptoUnitQuestion, ShouldSerializeCryptoUnitQuestion(), "CryptoUnitQuestion")
                .Property(DataStatus, ShouldSerializeDataStatus(), "DataStatus")
                .Property(DataStatusValid, ShouldSerializeDataStatusValid(), "DataStatusValid")
                .Property(DateOfBirth, ShouldSerializeDateOfBirth(), "DateOfBirth")
                .Property(Description, ShouldSerializeDescription(), "Description")
                .Property(DescriptionValid, ShouldSerializeDescriptionValid(), "DescriptionValid")
                .Property(DesiredAccountLeverage, ShouldSerializeDesiredAccountLeverage(), "DesiredAccountLeverage")
                .Property(DesiredLeverageInCents, ShouldSerializeDesiredLeverageInCents(), "DesiredLeverageInCents")
                .Property(DocumentId, ShouldSerializeDocumentId(), "DocumentId")
                .Property(DocumentIdValid, ShouldSerializeDocumentIdValid(), "DocumentIdValid")
                .SecureProperty(Email, ShouldSerializeEmail(), "Email")
                .Property(EmploymentArea, ShouldSerializeEmploymentArea(), "EmploymentArea")
                .Property(EmploymentAreaDetails, ShouldSerializeEmploymentAreaDetails(), "EmploymentAreaDetails")
                .Property(EmploymentStatus, ShouldSerializeEmploymentStatus(), "EmploymentStatus")
                .Property(ExpectedDepositQuestion, ShouldSerializeExpectedDepositQuestion(), "ExpectedDepositQuestion")
                .Property(ExperienceDeclared, ShouldSerializeExperienceDeclared(), "ExperienceDeclared")
                .Property(ExperienceInForex, ShouldSerializeExperienceInForex(), "ExperienceInForex")
                .Property(FinancialCommitmentsQuestion, ShouldSerializeFinancialCommitmentsQuestion(), "FinancialCommitmentsQuestion")
                .Property(FinancialExperienceDetails, ShouldSerializeFinancialExperienceDetails(), "FinancialExperienceDetails")
                .Property(FinancialInstrumentExperience, ShouldSerializeFinancialInstrumentExperience(), "FinancialInstrumentExperience")
                .Property(FirstName, ShouldSerializeFirstName(), "FirstName")
                .Property(ForexExperienceInYears, ShouldSerializeForexExperienceInYears(), "ForexExperienceInYears")
                .Property(HoldInvestmentQuestion, ShouldSerializeHoldInvestmentQuestion(), "HoldInvestmentQuestion")
                .Property(IsAppropriatenessTestPassed, ShouldSerializeIsAppropriatenessTestPassed(), "IsAppropriatenessTestPassed")
                .Property(IsFinancialExperienceDeclared, ShouldSerializeIsFinancialExperienceDeclared(), "IsFinancialExperienceDeclared")
                .Property(IsForexExperienceDeclared, ShouldSerializeIsForexExperienceDeclared(), "IsForexExperienceDeclared")
                .Property(IsStocksExperienceDeclared, ShouldSerializeIsStocksExperienceDeclared(), "IsStocksExperienceDeclared")
                .Property(IsUsCitizenForTaxPurpose, ShouldSerializeIsUsCitizenForTaxPurpose(), "IsUsCitizenForTaxPurpose")
                .Property(LevelOfEducation, ShouldSerializeLevelOfEducation(), "LevelOfEducation")
                .Property(LeverageQuestion, ShouldSerializeLeverageQuestion(), "LeverageQuestion")
                .Property(MarginQuestion, ShouldSerializeMarginQuestion(), "MarginQuestion")
                .Property(MaritalStatusQuestion, ShouldSerializeMaritalStatusQuestion(), "MaritalStatusQuestion")
                .Property(MaximumVolumeQuestion, ShouldSerializeMaximumVolumeQuestion(), "MaximumVolumeQuestion")
                .Property(Nationality, ShouldSerializeNationality(), "Nationality")
                .Property(Objective, ShouldSerializeObjective(), "Objective")
                .Property(PeriodOfExecutionQuestion, ShouldSerializePeriodOfExecutionQuestion(), "PeriodOfExecutionQuestion")
                .Property(Phone, ShouldSerializePhone(), "Phone")
                .Property(PlantId, ShouldSerializePlantId(), "PlantId")
                .Property(RelevantEducationQuestion, ShouldSerializeRelevantEducationQuestion(), "RelevantEducationQuestion")
                .Property(RiskLosingQuestion, ShouldSerializeRiskLosingQuestion(), "RiskLosingQuestion")
                .Property(RiskWarning, ShouldSerializeRiskWarning(), "RiskWarning")
                .Property(RiskWarningAcknowledged, ShouldSerializeRiskWarningAcknowledged(), "RiskWarningAcknowledged")
                .Property(SOQuestion, ShouldSerializeSOQuestion(), "SOQuestion")
                .Property(SourceOfIncome, ShouldSerializeSourceOfIncome(), "SourceOfIncome")
                .Property(State, ShouldSerializeState(), "State")
                .Property(StateValid, ShouldSerializeStateValid(), "StateValid")
                .Property(Step1Done, ShouldSerializeStep1Done(), "Step1Done")
                .Property(Step2Done, ShouldSerializeStep2Done(), "Step2Done")
                .Property(Step3Done, ShouldSerializeStep3Done(), "Step3Done")
                .Property(StocksExperienceInYears, ShouldSerializeStocksExperienceInYears(), "StocksExperienceInYears")
                .Property(StreetAddress, ShouldSerializeStreetAddress(), "StreetAddress")
                .Property(Surname, ShouldSerializeSurname(), "Surname")
                .Property(TotalEstimatedNetWorth, ShouldSerializeTotalEstimatedNetWorth(), "TotalEstimatedNetWorth")
                .Property(TradingPurposeQuestion, ShouldSerializeTradingPurposeQuestion(), "TradingPurposeQuestion")
                .Property(UserAgreement, ShouldSerializeUserAgreement(), "UserAgreement")
                .Property(UsTaxCode, ShouldSerializeUsTaxCode(), "UsTaxCode")
                .Property(Zip, ShouldSerializeZip(), "Zip")
                ;
        }

        /// <summary>
        /// This explicit interface member is visible only through an IHasPayloadType reference. The
        /// cast yields the enum's underlying number, and for a new instance that is the number of
        /// CID_CTID_KYC_UPDATE_USER_REQ, because the getter supplies it when unset.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
