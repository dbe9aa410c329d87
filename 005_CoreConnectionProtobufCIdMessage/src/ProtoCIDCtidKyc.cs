/*
 * Holds one user's record as a protobuf-net message: personal text fields, multiple-choice answers
 * stored as enums, a validity flag beside most of them, progress flags, timestamps and a list of
 * attached document messages. Apart from UserId and the Document list, each member sits on a
 * nullable backing field, so the class can tell a value that was never assigned from one that was
 * assigned its fallback value. The getter substitutes the fallback, ShouldSerializeX reports
 * whether anything was assigned, and ResetX returns the member to the unassigned state.
 * protobuf-net maps members by their ProtoMember tags and consults the ShouldSerialize methods
 * when writing. Log walks the same members and hands each value and its presence result to an
 * IProtoLogBuilder. Data for fields this class does not declare is kept in the extension object
 * behind IExtensible.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// ProtoContract lets protobuf-net map this class, and each ProtoMember number below is that
    /// field's identity on the wire. Renumbering a member or giving two members one number changes
    /// how existing encoded messages are read, so a new member needs a number that no attribute in
    /// this class already carries. The Name values set textual field names and play no part in the
    /// binary tag encoding.
    /// </summary>
    [ProtoContract]
    public class ProtoCIDCtidKyc : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds whatever the serializer keeps for fields this class does not declare. It stays
        /// null until the helper below is asked to create it, and no other member of the class
        /// reads or writes it.
        /// </summary>
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference and not
        /// as a public method of the class. The field is passed by ref so
        /// Extensible.GetExtensionObject can store a newly created object back into it; with
        /// createIfMissing false and nothing stored yet, nothing is created and the field stays
        /// null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required member on a plain auto-property: there is no nullable backing field, no
        /// ShouldSerialize method and no Reset method, so 0 cannot be told apart from never
        /// assigned, and protobuf-net writes it even when it is 0. Log uses the Property overload
        /// without a presence argument for it.
        /// </summary>
        [ProtoMember(1, Name = "userId", IsRequired = true)]
        public long UserId { get; set; }

        /// <summary>
        /// Null here means never assigned or reset; that state, not the text, decides what
        /// ShouldSerializePlantId returns.
        /// </summary>
        private string __pbn__PlantId;

        /// <summary>
        /// The empty-string DefaultValue matches the getter's fallback below, so the declared
        /// default and what callers read for an unset field agree; if either is edited, both have
        /// to name the same value.
        /// </summary>
        [ProtoMember(2, Name = "plantId")]
        [DefaultValue("")]
        public string PlantId
        {
            // Callers never get null back: an unset or reset PlantId reads as an empty string, so
            // code that needs to know whether the field was actually sent has to ask
            // ShouldSerializePlantId instead of comparing the text.
            get => __pbn__PlantId ?? "";
            // Stores the value unchanged. Assigning null has the same effect as ResetPlantId,
            // because the getter then falls back to empty and the presence check reports false.
            set => __pbn__PlantId = value;
        }

        /// <summary>
        /// Presence test on the backing field, not on the text. Example: after PlantId = "" this
        /// returns true and the empty string counts as sent, while on a fresh instance it returns
        /// false. protobuf-net looks up methods named ShouldSerialize plus the property name when
        /// it decides whether to write a member.
        /// </summary>
        public bool ShouldSerializePlantId() => __pbn__PlantId != null;

        /// <summary>
        /// Clears the backing field; afterwards the getter reads empty and the presence check reads
        /// false, the same state as a new instance.
        /// </summary>
        public void ResetPlantId() => __pbn__PlantId = null;

        /// <summary>
        /// Same null-means-unset pattern as PlantId, under tag 3. Its validity flag,
        /// FirstNameValid, is a separate member under tag 36, and neither setter touches the other,
        /// so assigning a new FirstName leaves whatever flag value was there before.
        /// </summary>
        private string __pbn__FirstName;

        [ProtoMember(3, Name = "firstName")]
        [DefaultValue("")]
        public string FirstName
        {
            get => __pbn__FirstName ?? "";
            set => __pbn__FirstName = value;
        }

        public bool ShouldSerializeFirstName() => __pbn__FirstName != null;

        public void ResetFirstName() => __pbn__FirstName = null;

        /// <summary>
        /// Surname follows the same pattern under tag 4 and pairs with SurnameValid under tag 37;
        /// an untouched instance reads an empty surname that is flagged valid, because the flag
        /// falls back to true.
        /// </summary>
        private string __pbn__Surname;

        [ProtoMember(4, Name = "surname")]
        [DefaultValue("")]
        public string Surname
        {
            get => __pbn__Surname ?? "";
            set => __pbn__Surname = value;
        }

        public bool ShouldSerializeSurname() => __pbn__Surname != null;

        public void ResetSurname() => __pbn__Surname = null;

        /// <summary>
        /// Date of birth is kept as free text with an empty fallback. Nothing in this class parses
        /// it or checks its format; within the class, the only state that speaks to its correctness
        /// is DateOfBirthValid under tag 38.
        /// </summary>
        private string __pbn__DateOfBirth;

        [ProtoMember(5, Name = "dateOfBirth")]
        [DefaultValue("")]
        public string DateOfBirth
        {
            get => __pbn__DateOfBirth ?? "";
            set => __pbn__DateOfBirth = value;
        }

        public bool ShouldSerializeDateOfBirth() => __pbn__DateOfBirth != null;

        public void ResetDateOfBirth() => __pbn__DateOfBirth = null;

        /// <summary>
        /// StreetAddress, City, Country and Zip (tags 6, 7, 8 and 12) are independent strings, each
        /// with its own presence state and its own validity flag falling back to true; State, added
        /// under tag 102, pairs instead with a flag that falls back to false.
        /// </summary>
        private string __pbn__StreetAddress;

        [ProtoMember(6, Name = "streetAddress")]
        [DefaultValue("")]
        public string StreetAddress
        {
            get => __pbn__StreetAddress ?? "";
            set => __pbn__StreetAddress = value;
        }

        public bool ShouldSerializeStreetAddress() => __pbn__StreetAddress != null;

        public void ResetStreetAddress() => __pbn__StreetAddress = null;

        private string __pbn__City;

        [ProtoMember(7, Name = "city")]
        [DefaultValue("")]
        public string City
        {
            get => __pbn__City ?? "";
            set => __pbn__City = value;
        }

        public bool ShouldSerializeCity() => __pbn__City != null;

        public void ResetCity() => __pbn__City = null;

        /// <summary>
        /// Country and Nationality (tag 11) are separate members; setting one never fills or clears
        /// the other, and each is sent only when it has been assigned.
        /// </summary>
        private string __pbn__Country;

        [ProtoMember(8, Name = "country")]
        [DefaultValue("")]
        public string Country
        {
            get => __pbn__Country ?? "";
            set => __pbn__Country = value;
        }

        public bool ShouldSerializeCountry() => __pbn__Country != null;

        public void ResetCountry() => __pbn__Country = null;

        /// <summary>
        /// Phone reaches Log through plain Property, whereas Email and EmailValid go through
        /// SecureProperty; moving a member between the two changes only which builder method
        /// receives it.
        /// </summary>
        private string __pbn__Phone;

        [ProtoMember(9, Name = "phone")]
        [DefaultValue("")]
        public string Phone
        {
            get => __pbn__Phone ?? "";
            set => __pbn__Phone = value;
        }

        public bool ShouldSerializePhone() => __pbn__Phone != null;

        public void ResetPhone() => __pbn__Phone = null;

        /// <summary>
        /// Email and its flag are the two members Log passes to SecureProperty rather than
        /// Property. On the wire it behaves like the other strings: tag 10, empty fallback, and
        /// written only when assigned.
        /// </summary>
        private string __pbn__Email;

        [ProtoMember(10, Name = "email")]
        [DefaultValue("")]
        public string Email
        {
            get => __pbn__Email ?? "";
            set => __pbn__Email = value;
        }

        public bool ShouldSerializeEmail() => __pbn__Email != null;

        public void ResetEmail() => __pbn__Email = null;

        private string __pbn__Nationality;

        [ProtoMember(11, Name = "nationality")]
        [DefaultValue("")]
        public string Nationality
        {
            get => __pbn__Nationality ?? "";
            set => __pbn__Nationality = value;
        }

        public bool ShouldSerializeNationality() => __pbn__Nationality != null;

        public void ResetNationality() => __pbn__Nationality = null;

        /// <summary>
        /// Zip is stored as text, so leading zeros or letters survive unchanged; an unset Zip and
        /// an explicit "" both read empty and differ only in ShouldSerializeZip.
        /// </summary>
        private string __pbn__Zip;

        [ProtoMember(12, Name = "zip")]
        [DefaultValue("")]
        public string Zip
        {
            get => __pbn__Zip ?? "";
            set => __pbn__Zip = value;
        }

        public bool ShouldSerializeZip() => __pbn__Zip != null;

        public void ResetZip() => __pbn__Zip = null;

        /// <summary>
        /// The tax code text is not tied by any code here to the IsUsCitizenForTaxPurpose answer
        /// under tag 20; each is set, reset and serialized on its own.
        /// </summary>
        private string __pbn__UsTaxCode;

        [ProtoMember(13, Name = "usTaxCode")]
        [DefaultValue("")]
        public string UsTaxCode
        {
            get => __pbn__UsTaxCode ?? "";
            set => __pbn__UsTaxCode = value;
        }

        public bool ShouldSerializeUsTaxCode() => __pbn__UsTaxCode != null;

        public void ResetUsTaxCode() => __pbn__UsTaxCode = null;

        /// <summary>
        /// A nullable bool gives three states: unset, explicit false and explicit true. The public
        /// property takes a plain bool, so callers cannot assign null, and ResetUserAgreement is
        /// the only way back to unset.
        /// </summary>
        private bool? __pbn__UserAgreement;

        [ProtoMember(14, Name = "userAgreement")]
        [DefaultValue(default(bool))]
        public bool UserAgreement
        {
            // Unset reads as false. Example: a fresh instance and one with UserAgreement = false
            // both read false, but ShouldSerializeUserAgreement returns false for the first and
            // true for the second.
            get => __pbn__UserAgreement ?? default(bool);
            set => __pbn__UserAgreement = value;
        }

        public bool ShouldSerializeUserAgreement() => __pbn__UserAgreement != null;

        public void ResetUserAgreement() => __pbn__UserAgreement = null;

        /// <summary>
        /// Distinct from RiskWarning under tag 29: this one is a bool falling back to false, while
        /// RiskWarning holds a ProtoCIDCtidCommonAnswers value falling back to
        /// COMMON_ANSWERS_NOT_SPECIFIED, and each has its own validity flag (tags 48 and 62).
        /// </summary>
        private bool? __pbn__RiskWarningAcknowledged;

        [ProtoMember(15, Name = "riskWarningAcknowledged")]
        [DefaultValue(default(bool))]
        public bool RiskWarningAcknowledged
        {
            get => __pbn__RiskWarningAcknowledged ?? default(bool);
            set => __pbn__RiskWarningAcknowledged = value;
        }

        public bool ShouldSerializeRiskWarningAcknowledged() => __pbn__RiskWarningAcknowledged != null;

        public void ResetRiskWarningAcknowledged() => __pbn__RiskWarningAcknowledged = null;

        /// <summary>
        /// Enum answers use a nullable enum backing field, so unset stays distinct from the
        /// NOT_SPECIFIED member. Example: after AnnualIncome = ANNUAL_INCOME_NOT_SPECIFIED the
        /// getter returns the same value as on a fresh instance, yet ShouldSerializeAnnualIncome
        /// returns true instead of false.
        /// </summary>
        private ProtoCIDCtidAnnualIncome? __pbn__AnnualIncome;

        /// <summary>
        /// The DefaultValue names the same member the getter falls back to; when either is edited,
        /// both need to name the same member again.
        /// </summary>
        [ProtoMember(16, Name = "annualIncome")]
        [DefaultValue(ProtoCIDCtidAnnualIncome.ANNUAL_INCOME_NOT_SPECIFIED)]
        public ProtoCIDCtidAnnualIncome AnnualIncome
        {
            // Any stored value is returned unchanged, including a number outside the declared
            // members if a cast produced it; the fallback applies only while the field is null.
            get => __pbn__AnnualIncome ?? ProtoCIDCtidAnnualIncome.ANNUAL_INCOME_NOT_SPECIFIED;
            set => __pbn__AnnualIncome = value;
        }

        public bool ShouldSerializeAnnualIncome() => __pbn__AnnualIncome != null;

        public void ResetAnnualIncome() => __pbn__AnnualIncome = null;

        /// <summary>
        /// Forex and stocks experience use separate enum types (tags 17 and 18), each with its own
        /// NOT_SPECIFIED fallback, so a value of one cannot be assigned to the other without a
        /// cast.
        /// </summary>
        private ProtoCIDCtidForexExperienceInYears? __pbn__ForexExperienceInYears;

        [ProtoMember(17, Name = "forexExperienceInYears")]
        [DefaultValue(ProtoCIDCtidForexExperienceInYears.FOREX_EXPERIENCE_IN_YEARS_NOT_SPECIFIED)]
        public ProtoCIDCtidForexExperienceInYears ForexExperienceInYears
        {
            get => __pbn__ForexExperienceInYears ?? ProtoCIDCtidForexExperienceInYears.FOREX_EXPERIENCE_IN_YEARS_NOT_SPECIFIED;
            set => __pbn__ForexExperienceInYears = value;
        }

        public bool ShouldSerializeForexExperienceInYears() => __pbn__ForexExperienceInYears != null;

        public void ResetForexExperienceInYears() => __pbn__ForexExperienceInYears = null;

        private ProtoCIDCtidStocksExperienceInYears? __pbn__StocksExperienceInYears;

        [ProtoMember(18, Name = "stocksExperienceInYears")]
        [DefaultValue(ProtoCIDCtidStocksExperienceInYears.STOCKS_EXPERIENCE_IN_YEARS_NOT_SPECIFIED)]
        public ProtoCIDCtidStocksExperienceInYears StocksExperienceInYears
        {
            get => __pbn__StocksExperienceInYears ?? ProtoCIDCtidStocksExperienceInYears.STOCKS_EXPERIENCE_IN_YEARS_NOT_SPECIFIED;
            set => __pbn__StocksExperienceInYears = value;
        }

        public bool ShouldSerializeStocksExperienceInYears() => __pbn__StocksExperienceInYears != null;

        public void ResetStocksExperienceInYears() => __pbn__StocksExperienceInYears = null;

        /// <summary>
        /// Objective is a single enum answer under tag 19 with ObjectiveValid under tag 52; an
        /// unset objective reads OBJECTIVE_NOT_SPECIFIED and is flagged valid.
        /// </summary>
        private ProtoCIDCtidObjective? __pbn__Objective;

        [ProtoMember(19, Name = "objective")]
        [DefaultValue(ProtoCIDCtidObjective.OBJECTIVE_NOT_SPECIFIED)]
        public ProtoCIDCtidObjective Objective
        {
            get => __pbn__Objective ?? ProtoCIDCtidObjective.OBJECTIVE_NOT_SPECIFIED;
            set => __pbn__Objective = value;
        }

        public bool ShouldSerializeObjective() => __pbn__Objective != null;

        public void ResetObjective() => __pbn__Objective = null;

        /// <summary>
        /// ProtoCIDCtidCommonAnswers is shared by several questions in this class, among them tags
        /// 20, 27, 28, 29, 34, 76, 78 and 89 to 91, and all of them fall back to
        /// COMMON_ANSWERS_NOT_SPECIFIED while unset; each still keeps its own backing field,
        /// presence check and validity flag.
        /// </summary>
        private ProtoCIDCtidCommonAnswers? __pbn__IsUsCitizenForTaxPurpose;

        [ProtoMember(20, Name = "isUsCitizenForTaxPurpose")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers IsUsCitizenForTaxPurpose
        {
            get => __pbn__IsUsCitizenForTaxPurpose ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__IsUsCitizenForTaxPurpose = value;
        }

        public bool ShouldSerializeIsUsCitizenForTaxPurpose() => __pbn__IsUsCitizenForTaxPurpose != null;

        public void ResetIsUsCitizenForTaxPurpose() => __pbn__IsUsCitizenForTaxPurpose = null;

        /// <summary>
        /// Education level (tag 21) and RelevantEducationQuestion (tag 114) are separate members
        /// with separate enum types, and their flags fall back differently: true for
        /// LevelOfEducationValid, false for RelevantEducationValid.
        /// </summary>
        private ProtoCIDCtidLevelOfEducation? __pbn__LevelOfEducation;

        [ProtoMember(21, Name = "levelOfEducation")]
        [DefaultValue(ProtoCIDCtidLevelOfEducation.EDUCATION_NOT_SPECIFIED)]
        public ProtoCIDCtidLevelOfEducation LevelOfEducation
        {
            get => __pbn__LevelOfEducation ?? ProtoCIDCtidLevelOfEducation.EDUCATION_NOT_SPECIFIED;
            set => __pbn__LevelOfEducation = value;
        }

        public bool ShouldSerializeLevelOfEducation() => __pbn__LevelOfEducation != null;

        public void ResetLevelOfEducation() => __pbn__LevelOfEducation = null;

        /// <summary>
        /// Net worth is an enum bucket rather than an amount, so there is no numeric range to check
        /// here; unset reads NET_WORTH_NOT_SPECIFIED.
        /// </summary>
        private ProtoCIDCtidTotalEstimatedNetWorth? __pbn__TotalEstimatedNetWorth;

        [ProtoMember(22, Name = "totalEstimatedNetWorth")]
        [DefaultValue(ProtoCIDCtidTotalEstimatedNetWorth.NET_WORTH_NOT_SPECIFIED)]
        public ProtoCIDCtidTotalEstimatedNetWorth TotalEstimatedNetWorth
        {
            get => __pbn__TotalEstimatedNetWorth ?? ProtoCIDCtidTotalEstimatedNetWorth.NET_WORTH_NOT_SPECIFIED;
            set => __pbn__TotalEstimatedNetWorth = value;
        }

        public bool ShouldSerializeTotalEstimatedNetWorth() => __pbn__TotalEstimatedNetWorth != null;

        public void ResetTotalEstimatedNetWorth() => __pbn__TotalEstimatedNetWorth = null;

        /// <summary>
        /// EmploymentStatus (tag 23) and EmploymentArea (tag 35) are independent answers; nothing
        /// here clears one when the other changes.
        /// </summary>
        private ProtoCIDCtidEmploymentStatus? __pbn__EmploymentStatus;

        [ProtoMember(23, Name = "employmentStatus")]
        [DefaultValue(ProtoCIDCtidEmploymentStatus.EMPLOYMENT_NOT_SPECIFIED)]
        public ProtoCIDCtidEmploymentStatus EmploymentStatus
        {
            get => __pbn__EmploymentStatus ?? ProtoCIDCtidEmploymentStatus.EMPLOYMENT_NOT_SPECIFIED;
            set => __pbn__EmploymentStatus = value;
        }

        public bool ShouldSerializeEmploymentStatus() => __pbn__EmploymentStatus != null;

        public void ResetEmploymentStatus() => __pbn__EmploymentStatus = null;

        /// <summary>
        /// Not the same as AmountOfTradesQuestion under tag 112, which uses a different enum and
        /// pairs with AmountOfTradesValid (tag 122, falling back to false) instead of a flag that
        /// falls back to true.
        /// </summary>
        private ProtoCIDCtidAmountOfForexTradesLast12Months? __pbn__AmountOfForexTradesLast12Months;

        [ProtoMember(24, Name = "amountOfForexTradesLast12Months")]
        [DefaultValue(ProtoCIDCtidAmountOfForexTradesLast12Months.FOREX_TRADES_NOT_SPECIFIED)]
        public ProtoCIDCtidAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months
        {
            get => __pbn__AmountOfForexTradesLast12Months ?? ProtoCIDCtidAmountOfForexTradesLast12Months.FOREX_TRADES_NOT_SPECIFIED;
            set => __pbn__AmountOfForexTradesLast12Months = value;
        }

        public bool ShouldSerializeAmountOfForexTradesLast12Months() => __pbn__AmountOfForexTradesLast12Months != null;

        public void ResetAmountOfForexTradesLast12Months() => __pbn__AmountOfForexTradesLast12Months = null;

        private ProtoCIDCtidAmountOfStocksTradesLast12Months? __pbn__AmountOfStocksTradesLast12Months;

        [ProtoMember(25, Name = "amountOfStocksTradesLast12Months")]
        [DefaultValue(ProtoCIDCtidAmountOfStocksTradesLast12Months.STOCKS_TRADES_NOT_SPECIFIED)]
        public ProtoCIDCtidAmountOfStocksTradesLast12Months AmountOfStocksTradesLast12Months
        {
            get => __pbn__AmountOfStocksTradesLast12Months ?? ProtoCIDCtidAmountOfStocksTradesLast12Months.STOCKS_TRADES_NOT_SPECIFIED;
            set => __pbn__AmountOfStocksTradesLast12Months = value;
        }

        public bool ShouldSerializeAmountOfStocksTradesLast12Months() => __pbn__AmountOfStocksTradesLast12Months != null;

        public void ResetAmountOfStocksTradesLast12Months() => __pbn__AmountOfStocksTradesLast12Months = null;

        /// <summary>
        /// Average transaction size is held as an enum bucket under tag 26; an unset answer reads
        /// AVG_VALUE_NOT_SPECIFIED and ShouldSerializeAverageValueSizePerTransaction returns false.
        /// </summary>
        private ProtoCIDCtidAverageValueSizePerTransaction? __pbn__AverageValueSizePerTransaction;

        [ProtoMember(26, Name = "averageValueSizePerTransaction")]
        [DefaultValue(ProtoCIDCtidAverageValueSizePerTransaction.AVG_VALUE_NOT_SPECIFIED)]
        public ProtoCIDCtidAverageValueSizePerTransaction AverageValueSizePerTransaction
        {
            get => __pbn__AverageValueSizePerTransaction ?? ProtoCIDCtidAverageValueSizePerTransaction.AVG_VALUE_NOT_SPECIFIED;
            set => __pbn__AverageValueSizePerTransaction = value;
        }

        public bool ShouldSerializeAverageValueSizePerTransaction() => __pbn__AverageValueSizePerTransaction != null;

        public void ResetAverageValueSizePerTransaction() => __pbn__AverageValueSizePerTransaction = null;

        /// <summary>
        /// Uses the shared answer enum; reading COMMON_ANSWERS_NOT_SPECIFIED does not by itself say
        /// whether the user skipped the question or never saw it, since only the presence check
        /// separates unset from an explicit NOT_SPECIFIED.
        /// </summary>
        private ProtoCIDCtidCommonAnswers? __pbn__AreDerivativeProductsSuitable;

        [ProtoMember(27, Name = "areDerivativeProductsSuitable")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers AreDerivativeProductsSuitable
        {
            get => __pbn__AreDerivativeProductsSuitable ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__AreDerivativeProductsSuitable = value;
        }

        public bool ShouldSerializeAreDerivativeProductsSuitable() => __pbn__AreDerivativeProductsSuitable != null;

        public void ResetAreDerivativeProductsSuitable() => __pbn__AreDerivativeProductsSuitable = null;

        private ProtoCIDCtidCommonAnswers? __pbn__IsFinancialExperienceDeclared;

        [ProtoMember(28, Name = "isFinancialExperienceDeclared")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers IsFinancialExperienceDeclared
        {
            get => __pbn__IsFinancialExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__IsFinancialExperienceDeclared = value;
        }

        public bool ShouldSerializeIsFinancialExperienceDeclared() => __pbn__IsFinancialExperienceDeclared != null;

        public void ResetIsFinancialExperienceDeclared() => __pbn__IsFinancialExperienceDeclared = null;

        private ProtoCIDCtidCommonAnswers? __pbn__RiskWarning;

        [ProtoMember(29, Name = "riskWarning")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers RiskWarning
        {
            get => __pbn__RiskWarning ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__RiskWarning = value;
        }

        public bool ShouldSerializeRiskWarning() => __pbn__RiskWarning != null;

        public void ResetRiskWarning() => __pbn__RiskWarning = null;

        /// <summary>
        /// SourceOfIncome has its own enum type and fallback INCOME_NOT_SPECIFIED, distinct from
        /// the shared answer enum used by the yes/no-style questions around it.
        /// </summary>
        private ProtoCIDCtidSourceOfIncome? __pbn__SourceOfIncome;

        [ProtoMember(30, Name = "sourceOfIncome")]
        [DefaultValue(ProtoCIDCtidSourceOfIncome.INCOME_NOT_SPECIFIED)]
        public ProtoCIDCtidSourceOfIncome SourceOfIncome
        {
            get => __pbn__SourceOfIncome ?? ProtoCIDCtidSourceOfIncome.INCOME_NOT_SPECIFIED;
            set => __pbn__SourceOfIncome = value;
        }

        public bool ShouldSerializeSourceOfIncome() => __pbn__SourceOfIncome != null;

        public void ResetSourceOfIncome() => __pbn__SourceOfIncome = null;

        /// <summary>
        /// Marked obsolete, yet it is still written under tag 31 when assigned and still read by
        /// Log, so leaving it unset is what keeps it off the wire; referencing it elsewhere draws
        /// an obsolete-member warning.
        /// </summary>
        private ProtoCIDCtidCommonAnswers? __pbn__IsForexExperienceDeclared;

        [ProtoMember(31, Name = "isForexExperienceDeclared")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        [System.Obsolete]
        public ProtoCIDCtidCommonAnswers IsForexExperienceDeclared
        {
            get => __pbn__IsForexExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__IsForexExperienceDeclared = value;
        }

        public bool ShouldSerializeIsForexExperienceDeclared() => __pbn__IsForexExperienceDeclared != null;

        public void ResetIsForexExperienceDeclared() => __pbn__IsForexExperienceDeclared = null;

        /// <summary>
        /// The stocks counterpart under tag 32 carries no obsolete mark, although the forex member
        /// beside it does.
        /// </summary>
        private ProtoCIDCtidCommonAnswers? __pbn__IsStocksExperienceDeclared;

        [ProtoMember(32, Name = "isStocksExperienceDeclared")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers IsStocksExperienceDeclared
        {
            get => __pbn__IsStocksExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__IsStocksExperienceDeclared = value;
        }

        public bool ShouldSerializeIsStocksExperienceDeclared() => __pbn__IsStocksExperienceDeclared != null;

        public void ResetIsStocksExperienceDeclared() => __pbn__IsStocksExperienceDeclared = null;

        /// <summary>
        /// FinancialExperienceDetails uses its own enum with fallback
        /// FINANCIAL_EXPERIENCE_DETAILS_NOT_SPECIFIED and pairs with the flag under tag 66.
        /// </summary>
        private ProtoCIDCtidFinancialExperienceDetails? __pbn__FinancialExperienceDetails;

        [ProtoMember(33, Name = "financialExperienceDetails")]
        [DefaultValue(ProtoCIDCtidFinancialExperienceDetails.FINANCIAL_EXPERIENCE_DETAILS_NOT_SPECIFIED)]
        public ProtoCIDCtidFinancialExperienceDetails FinancialExperienceDetails
        {
            get => __pbn__FinancialExperienceDetails ?? ProtoCIDCtidFinancialExperienceDetails.FINANCIAL_EXPERIENCE_DETAILS_NOT_SPECIFIED;
            set => __pbn__FinancialExperienceDetails = value;
        }

        public bool ShouldSerializeFinancialExperienceDetails() => __pbn__FinancialExperienceDetails != null;

        public void ResetFinancialExperienceDetails() => __pbn__FinancialExperienceDetails = null;

        /// <summary>
        /// The class derives nothing: this answer is stored exactly as assigned and is not computed
        /// from the experience or questionnaire members around it.
        /// </summary>
        private ProtoCIDCtidCommonAnswers? __pbn__IsAppropriatenessTestPassed;

        [ProtoMember(34, Name = "isAppropriatenessTestPassed")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers IsAppropriatenessTestPassed
        {
            get => __pbn__IsAppropriatenessTestPassed ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__IsAppropriatenessTestPassed = value;
        }

        public bool ShouldSerializeIsAppropriatenessTestPassed() => __pbn__IsAppropriatenessTestPassed != null;

        public void ResetIsAppropriatenessTestPassed() => __pbn__IsAppropriatenessTestPassed = null;

        /// <summary>
        /// EmploymentArea (tag 35) is an enum; its free-text companion EmploymentAreaDetails sits
        /// under tag 71 with its own flag under tag 72, and the two are set and reset separately.
        /// </summary>
        private ProtoCIDCtidEmploymentArea? __pbn__EmploymentArea;

        [ProtoMember(35, Name = "employmentArea")]
        [DefaultValue(ProtoCIDCtidEmploymentArea.EMPLOYMENT_AREA_NOT_SPECIFIED)]
        public ProtoCIDCtidEmploymentArea EmploymentArea
        {
            get => __pbn__EmploymentArea ?? ProtoCIDCtidEmploymentArea.EMPLOYMENT_AREA_NOT_SPECIFIED;
            set => __pbn__EmploymentArea = value;
        }

        public bool ShouldSerializeEmploymentArea() => __pbn__EmploymentArea != null;

        public void ResetEmploymentArea() => __pbn__EmploymentArea = null;

        /// <summary>
        /// Validity flags begin here. Every flag from tag 36 through 82, and again from 93 to 99,
        /// carries DefaultValue(true) and reads true while unset, so a flag nobody has written
        /// reports its paired field as valid.
        /// </summary>
        private bool? __pbn__FirstNameValid;

        [ProtoMember(36, Name = "firstNameValid")]
        [DefaultValue(true)]
        public bool FirstNameValid
        {
            // Example: on a fresh instance FirstNameValid reads true and
            // ShouldSerializeFirstNameValid returns false; after FirstNameValid = false it reads
            // false with presence true; after ResetFirstNameValid it reads true again with
            // presence false.
            get => __pbn__FirstNameValid ?? true;
            set => __pbn__FirstNameValid = value;
        }

        public bool ShouldSerializeFirstNameValid() => __pbn__FirstNameValid != null;

        public void ResetFirstNameValid() => __pbn__FirstNameValid = null;

        private bool? __pbn__SurnameValid;

        [ProtoMember(37, Name = "surnameValid")]
        [DefaultValue(true)]
        public bool SurnameValid
        {
            get => __pbn__SurnameValid ?? true;
            set => __pbn__SurnameValid = value;
        }

        public bool ShouldSerializeSurnameValid() => __pbn__SurnameValid != null;

        public void ResetSurnameValid() => __pbn__SurnameValid = null;

        /// <summary>
        /// Tags 36 to 68 follow the order of the data members under tags 3 to 35, so each flag's
        /// tag is its field's tag plus 33; for example DateOfBirth is 5 and DateOfBirthValid is 38.
        /// </summary>
        private bool? __pbn__DateOfBirthValid;

        [ProtoMember(38, Name = "dateOfBirthValid")]
        [DefaultValue(true)]
        public bool DateOfBirthValid
        {
            get => __pbn__DateOfBirthValid ?? true;
            set => __pbn__DateOfBirthValid = value;
        }

        public bool ShouldSerializeDateOfBirthValid() => __pbn__DateOfBirthValid != null;

        public void ResetDateOfBirthValid() => __pbn__DateOfBirthValid = null;

        private bool? __pbn__StreetAddressValid;

        [ProtoMember(39, Name = "streetAddressValid")]
        [DefaultValue(true)]
        public bool StreetAddressValid
        {
            get => __pbn__StreetAddressValid ?? true;
            set => __pbn__StreetAddressValid = value;
        }

        public bool ShouldSerializeStreetAddressValid() => __pbn__StreetAddressValid != null;

        public void ResetStreetAddressValid() => __pbn__StreetAddressValid = null;

        private bool? __pbn__CityValid;

        [ProtoMember(40, Name = "cityValid")]
        [DefaultValue(true)]
        public bool CityValid
        {
            get => __pbn__CityValid ?? true;
            set => __pbn__CityValid = value;
        }

        public bool ShouldSerializeCityValid() => __pbn__CityValid != null;

        public void ResetCityValid() => __pbn__CityValid = null;

        private bool? __pbn__CountryValid;

        [ProtoMember(41, Name = "countryValid")]
        [DefaultValue(true)]
        public bool CountryValid
        {
            get => __pbn__CountryValid ?? true;
            set => __pbn__CountryValid = value;
        }

        public bool ShouldSerializeCountryValid() => __pbn__CountryValid != null;

        public void ResetCountryValid() => __pbn__CountryValid = null;

        private bool? __pbn__PhoneValid;

        [ProtoMember(42, Name = "phoneValid")]
        [DefaultValue(true)]
        public bool PhoneValid
        {
            get => __pbn__PhoneValid ?? true;
            set => __pbn__PhoneValid = value;
        }

        public bool ShouldSerializePhoneValid() => __pbn__PhoneValid != null;

        public void ResetPhoneValid() => __pbn__PhoneValid = null;

        /// <summary>
        /// Because Log routes this flag through SecureProperty along with Email, it is the only
        /// validity flag handled differently by the log builder.
        /// </summary>
        private bool? __pbn__EmailValid;

        [ProtoMember(43, Name = "emailValid")]
        [DefaultValue(true)]
        public bool EmailValid
        {
            get => __pbn__EmailValid ?? true;
            set => __pbn__EmailValid = value;
        }

        public bool ShouldSerializeEmailValid() => __pbn__EmailValid != null;

        public void ResetEmailValid() => __pbn__EmailValid = null;

        private bool? __pbn__NationalityValid;

        [ProtoMember(44, Name = "nationalityValid")]
        [DefaultValue(true)]
        public bool NationalityValid
        {
            get => __pbn__NationalityValid ?? true;
            set => __pbn__NationalityValid = value;
        }

        public bool ShouldSerializeNationalityValid() => __pbn__NationalityValid != null;

        public void ResetNationalityValid() => __pbn__NationalityValid = null;

        private bool? __pbn__ZipValid;

        [ProtoMember(45, Name = "zipValid")]
        [DefaultValue(true)]
        public bool ZipValid
        {
            get => __pbn__ZipValid ?? true;
            set => __pbn__ZipValid = value;
        }

        public bool ShouldSerializeZipValid() => __pbn__ZipValid != null;

        public void ResetZipValid() => __pbn__ZipValid = null;

        private bool? __pbn__UsTaxCodeValid;

        [ProtoMember(46, Name = "usTaxCodeValid")]
        [DefaultValue(true)]
        public bool UsTaxCodeValid
        {
            get => __pbn__UsTaxCodeValid ?? true;
            set => __pbn__UsTaxCodeValid = value;
        }

        public bool ShouldSerializeUsTaxCodeValid() => __pbn__UsTaxCodeValid != null;

        public void ResetUsTaxCodeValid() => __pbn__UsTaxCodeValid = null;

        /// <summary>
        /// Two booleans describe the agreement: UserAgreement (tag 14) falls back to false and this
        /// flag (tag 47) falls back to true, so an untouched instance reads as not agreed yet
        /// valid.
        /// </summary>
        private bool? __pbn__UserAgreementValid;

        [ProtoMember(47, Name = "userAgreementValid")]
        [DefaultValue(true)]
        public bool UserAgreementValid
        {
            get => __pbn__UserAgreementValid ?? true;
            set => __pbn__UserAgreementValid = value;
        }

        public bool ShouldSerializeUserAgreementValid() => __pbn__UserAgreementValid != null;

        public void ResetUserAgreementValid() => __pbn__UserAgreementValid = null;

        private bool? __pbn__RiskWarningAcknowledgedValid;

        [ProtoMember(48, Name = "riskWarningAcknowledgedValid")]
        [DefaultValue(true)]
        public bool RiskWarningAcknowledgedValid
        {
            get => __pbn__RiskWarningAcknowledgedValid ?? true;
            set => __pbn__RiskWarningAcknowledgedValid = value;
        }

        public bool ShouldSerializeRiskWarningAcknowledgedValid() => __pbn__RiskWarningAcknowledgedValid != null;

        public void ResetRiskWarningAcknowledgedValid() => __pbn__RiskWarningAcknowledgedValid = null;

        private bool? __pbn__AnnualIncomeValid;

        [ProtoMember(49, Name = "annualIncomeValid")]
        [DefaultValue(true)]
        public bool AnnualIncomeValid
        {
            get => __pbn__AnnualIncomeValid ?? true;
            set => __pbn__AnnualIncomeValid = value;
        }

        public bool ShouldSerializeAnnualIncomeValid() => __pbn__AnnualIncomeValid != null;

        public void ResetAnnualIncomeValid() => __pbn__AnnualIncomeValid = null;

        private bool? __pbn__ForexExperienceInYearsValid;

        [ProtoMember(50, Name = "forexExperienceInYearsValid")]
        [DefaultValue(true)]
        public bool ForexExperienceInYearsValid
        {
            get => __pbn__ForexExperienceInYearsValid ?? true;
            set => __pbn__ForexExperienceInYearsValid = value;
        }

        public bool ShouldSerializeForexExperienceInYearsValid() => __pbn__ForexExperienceInYearsValid != null;

        public void ResetForexExperienceInYearsValid() => __pbn__ForexExperienceInYearsValid = null;

        private bool? __pbn__StocksExperienceInYearsValid;

        [ProtoMember(51, Name = "stocksExperienceInYearsValid")]
        [DefaultValue(true)]
        public bool StocksExperienceInYearsValid
        {
            get => __pbn__StocksExperienceInYearsValid ?? true;
            set => __pbn__StocksExperienceInYearsValid = value;
        }

        public bool ShouldSerializeStocksExperienceInYearsValid() => __pbn__StocksExperienceInYearsValid != null;

        public void ResetStocksExperienceInYearsValid() => __pbn__StocksExperienceInYearsValid = null;

        private bool? __pbn__ObjectiveValid;

        [ProtoMember(52, Name = "objectiveValid")]
        [DefaultValue(true)]
        public bool ObjectiveValid
        {
            get => __pbn__ObjectiveValid ?? true;
            set => __pbn__ObjectiveValid = value;
        }

        public bool ShouldSerializeObjectiveValid() => __pbn__ObjectiveValid != null;

        public void ResetObjectiveValid() => __pbn__ObjectiveValid = null;

        /// <summary>
        /// Flag for the tax-purpose answer under tag 20; it falls back to true and is independent
        /// of UsTaxCodeValid under tag 46.
        /// </summary>
        private bool? __pbn__IsUsCitizenForTaxPurposeValid;

        [ProtoMember(53, Name = "isUsCitizenForTaxPurposeValid")]
        [DefaultValue(true)]
        public bool IsUsCitizenForTaxPurposeValid
        {
            get => __pbn__IsUsCitizenForTaxPurposeValid ?? true;
            set => __pbn__IsUsCitizenForTaxPurposeValid = value;
        }

        public bool ShouldSerializeIsUsCitizenForTaxPurposeValid() => __pbn__IsUsCitizenForTaxPurposeValid != null;

        public void ResetIsUsCitizenForTaxPurposeValid() => __pbn__IsUsCitizenForTaxPurposeValid = null;

        private bool? __pbn__LevelOfEducationValid;

        [ProtoMember(54, Name = "levelOfEducationValid")]
        [DefaultValue(true)]
        public bool LevelOfEducationValid
        {
            get => __pbn__LevelOfEducationValid ?? true;
            set => __pbn__LevelOfEducationValid = value;
        }

        public bool ShouldSerializeLevelOfEducationValid() => __pbn__LevelOfEducationValid != null;

        public void ResetLevelOfEducationValid() => __pbn__LevelOfEducationValid = null;

        private bool? __pbn__TotalEstimatedNetWorthValid;

        [ProtoMember(55, Name = "totalEstimatedNetWorthValid")]
        [DefaultValue(true)]
        public bool TotalEstimatedNetWorthValid
        {
            get => __pbn__TotalEstimatedNetWorthValid ?? true;
            set => __pbn__TotalEstimatedNetWorthValid = value;
        }

        public bool ShouldSerializeTotalEstimatedNetWorthValid() => __pbn__TotalEstimatedNetWorthValid != null;

        public void ResetTotalEstimatedNetWorthValid() => __pbn__TotalEstimatedNetWorthValid = null;

        private bool? __pbn__EmploymentStatusValid;

        [ProtoMember(56, Name = "employmentStatusValid")]
        [DefaultValue(true)]
        public bool EmploymentStatusValid
        {
            get => __pbn__EmploymentStatusValid ?? true;
            set => __pbn__EmploymentStatusValid = value;
        }

        public bool ShouldSerializeEmploymentStatusValid() => __pbn__EmploymentStatusValid != null;

        public void ResetEmploymentStatusValid() => __pbn__EmploymentStatusValid = null;

        private bool? __pbn__AmountOfForexTradesLast12MonthsValid;

        [ProtoMember(57, Name = "amountOfForexTradesLast12MonthsValid")]
        [DefaultValue(true)]
        public bool AmountOfForexTradesLast12MonthsValid
        {
            get => __pbn__AmountOfForexTradesLast12MonthsValid ?? true;
            set => __pbn__AmountOfForexTradesLast12MonthsValid = value;
        }

        public bool ShouldSerializeAmountOfForexTradesLast12MonthsValid() => __pbn__AmountOfForexTradesLast12MonthsValid != null;

        public void ResetAmountOfForexTradesLast12MonthsValid() => __pbn__AmountOfForexTradesLast12MonthsValid = null;

        private bool? __pbn__AmountOfStocksTradesLast12MonthsValid;

        [ProtoMember(58, Name = "amountOfStocksTradesLast12MonthsValid")]
        [DefaultValue(true)]
        public bool AmountOfStocksTradesLast12MonthsValid
        {
            get => __pbn__AmountOfStocksTradesLast12MonthsValid ?? true;
            set => __pbn__AmountOfStocksTradesLast12MonthsValid = value;
        }

        public bool ShouldSerializeAmountOfStocksTradesLast12MonthsValid() => __pbn__AmountOfStocksTradesLast12MonthsValid != null;

        public void ResetAmountOfStocksTradesLast12MonthsValid() => __pbn__AmountOfStocksTradesLast12MonthsValid = null;

        private bool? __pbn__AverageValueSizePerTransactionValid;

        [ProtoMember(59, Name = "averageValueSizePerTransactionValid")]
        [DefaultValue(true)]
        public bool AverageValueSizePerTransactionValid
        {
            get => __pbn__AverageValueSizePerTransactionValid ?? true;
            set => __pbn__AverageValueSizePerTransactionValid = value;
        }

        public bool ShouldSerializeAverageValueSizePerTransactionValid() => __pbn__AverageValueSizePerTransactionValid != null;

        public void ResetAverageValueSizePerTransactionValid() => __pbn__AverageValueSizePerTransactionValid = null;

        private bool? __pbn__AreDerivativeProductsSuitableValid;

        [ProtoMember(60, Name = "areDerivativeProductsSuitableValid")]
        [DefaultValue(true)]
        public bool AreDerivativeProductsSuitableValid
        {
            get => __pbn__AreDerivativeProductsSuitableValid ?? true;
            set => __pbn__AreDerivativeProductsSuitableValid = value;
        }

        public bool ShouldSerializeAreDerivativeProductsSuitableValid() => __pbn__AreDerivativeProductsSuitableValid != null;

        public void ResetAreDerivativeProductsSuitableValid() => __pbn__AreDerivativeProductsSuitableValid = null;

        private bool? __pbn__IsFinancialExperienceDeclaredValid;

        [ProtoMember(61, Name = "isFinancialExperienceDeclaredValid")]
        [DefaultValue(true)]
        public bool IsFinancialExperienceDeclaredValid
        {
            get => __pbn__IsFinancialExperienceDeclaredValid ?? true;
            set => __pbn__IsFinancialExperienceDeclaredValid = value;
        }

        public bool ShouldSerializeIsFinancialExperienceDeclaredValid() => __pbn__IsFinancialExperienceDeclaredValid != null;

        public void ResetIsFinancialExperienceDeclaredValid() => __pbn__IsFinancialExperienceDeclaredValid = null;

        private bool? __pbn__RiskWarningValid;

        [ProtoMember(62, Name = "riskWarningValid")]
        [DefaultValue(true)]
        public bool RiskWarningValid
        {
            get => __pbn__RiskWarningValid ?? true;
            set => __pbn__RiskWarningValid = value;
        }

        public bool ShouldSerializeRiskWarningValid() => __pbn__RiskWarningValid != null;

        public void ResetRiskWarningValid() => __pbn__RiskWarningValid = null;

        private bool? __pbn__SourceOfIncomeValid;

        [ProtoMember(63, Name = "sourceOfIncomeValid")]
        [DefaultValue(true)]
        public bool SourceOfIncomeValid
        {
            get => __pbn__SourceOfIncomeValid ?? true;
            set => __pbn__SourceOfIncomeValid = value;
        }

        public bool ShouldSerializeSourceOfIncomeValid() => __pbn__SourceOfIncomeValid != null;

        public void ResetSourceOfIncomeValid() => __pbn__SourceOfIncomeValid = null;

        /// <summary>
        /// Unlike IsForexExperienceDeclared, this flag under tag 64 carries no obsolete mark, so it
        /// can be set and read without warnings while its data member draws them.
        /// </summary>
        private bool? __pbn__IsForexExperienceDeclaredValid;

        [ProtoMember(64, Name = "isForexExperienceDeclaredValid")]
        [DefaultValue(true)]
        public bool IsForexExperienceDeclaredValid
        {
            get => __pbn__IsForexExperienceDeclaredValid ?? true;
            set => __pbn__IsForexExperienceDeclaredValid = value;
        }

        public bool ShouldSerializeIsForexExperienceDeclaredValid() => __pbn__IsForexExperienceDeclaredValid != null;

        public void ResetIsForexExperienceDeclaredValid() => __pbn__IsForexExperienceDeclaredValid = null;

        private bool? __pbn__IsStocksExperienceDeclaredValid;

        [ProtoMember(65, Name = "isStocksExperienceDeclaredValid")]
        [DefaultValue(true)]
        public bool IsStocksExperienceDeclaredValid
        {
            get => __pbn__IsStocksExperienceDeclaredValid ?? true;
            set => __pbn__IsStocksExperienceDeclaredValid = value;
        }

        public bool ShouldSerializeIsStocksExperienceDeclaredValid() => __pbn__IsStocksExperienceDeclaredValid != null;

        public void ResetIsStocksExperienceDeclaredValid() => __pbn__IsStocksExperienceDeclaredValid = null;

        private bool? __pbn__FinancialExperienceDetailsValid;

        [ProtoMember(66, Name = "financialExperienceDetailsValid")]
        [DefaultValue(true)]
        public bool FinancialExperienceDetailsValid
        {
            get => __pbn__FinancialExperienceDetailsValid ?? true;
            set => __pbn__FinancialExperienceDetailsValid = value;
        }

        public bool ShouldSerializeFinancialExperienceDetailsValid() => __pbn__FinancialExperienceDetailsValid != null;

        public void ResetFinancialExperienceDetailsValid() => __pbn__FinancialExperienceDetailsValid = null;

        private bool? __pbn__IsAppropriatenessTestPassedValid;

        [ProtoMember(67, Name = "isAppropriatenessTestPassedValid")]
        [DefaultValue(true)]
        public bool IsAppropriatenessTestPassedValid
        {
            get => __pbn__IsAppropriatenessTestPassedValid ?? true;
            set => __pbn__IsAppropriatenessTestPassedValid = value;
        }

        public bool ShouldSerializeIsAppropriatenessTestPassedValid() => __pbn__IsAppropriatenessTestPassedValid != null;

        public void ResetIsAppropriatenessTestPassedValid() => __pbn__IsAppropriatenessTestPassedValid = null;

        /// <summary>
        /// EmploymentAreaValid under tag 68 covers the enum answer only; the text companion has its
        /// own flag, EmploymentAreaDetailsValid, under tag 72.
        /// </summary>
        private bool? __pbn__EmploymentAreaValid;

        [ProtoMember(68, Name = "employmentAreaValid")]
        [DefaultValue(true)]
        public bool EmploymentAreaValid
        {
            get => __pbn__EmploymentAreaValid ?? true;
            set => __pbn__EmploymentAreaValid = value;
        }

        public bool ShouldSerializeEmploymentAreaValid() => __pbn__EmploymentAreaValid != null;

        public void ResetEmploymentAreaValid() => __pbn__EmploymentAreaValid = null;
        /// <summary>
        /// Status falls back to KYC_STATUS_DRAFT, so a record whose status was never assigned reads
        /// as a draft; only ShouldSerializeStatus shows whether that value was actually set.
        /// Nothing in this class changes the status when the step flags or other fields change.
        /// </summary>
        private ProtoCIDCtidKYCStatus? __pbn__Status;

        [ProtoMember(69, Name = "status")]
        [DefaultValue(ProtoCIDCtidKYCStatus.KYC_STATUS_DRAFT)]
        public ProtoCIDCtidKYCStatus Status
        {
            get => __pbn__Status ?? ProtoCIDCtidKYCStatus.KYC_STATUS_DRAFT;
            set => __pbn__Status = value;
        }

        public bool ShouldSerializeStatus() => __pbn__Status != null;
        /// <summary>
        /// After ResetStatus the record again reads KYC_STATUS_DRAFT, the same as a fresh instance.
        /// </summary>
        public void ResetStatus() => __pbn__Status = null;

        /// <summary>
        /// Getter-only list created with the instance, so it is never null and reads as empty when
        /// no documents are attached; callers add or clear items instead of assigning a new list.
        /// It has no presence method, and Log hands it to ListProperty.
        /// </summary>
        [ProtoMember(70, Name = "document")]
        public List<ProtoCIDCtidKycDocument> Document { get; } = new List<ProtoCIDCtidKycDocument>();
        /// <summary>
        /// Free text beside the EmploymentArea enum; it falls back to empty and is written only
        /// when assigned.
        /// </summary>
        private string __pbn__EmploymentAreaDetails;

        [ProtoMember(71, Name = "employmentAreaDetails")]
        [DefaultValue("")]
        public string EmploymentAreaDetails
        {
            get => __pbn__EmploymentAreaDetails ?? "";
            set => __pbn__EmploymentAreaDetails = value;
        }

        public bool ShouldSerializeEmploymentAreaDetails() => __pbn__EmploymentAreaDetails != null;

        public void ResetEmploymentAreaDetails() => __pbn__EmploymentAreaDetails = null;

        /// <summary>
        /// Flag for the text above, falling back to true under tag 72.
        /// </summary>
        private bool? __pbn__EmploymentAreaDetailsValid;

        [ProtoMember(72, Name = "employmentAreaDetailsValid")]
        [DefaultValue(true)]
        public bool EmploymentAreaDetailsValid
        {
            get => __pbn__EmploymentAreaDetailsValid ?? true;
            set => __pbn__EmploymentAreaDetailsValid = value;
        }

        public bool ShouldSerializeEmploymentAreaDetailsValid() => __pbn__EmploymentAreaDetailsValid != null;

        public void ResetEmploymentAreaDetailsValid() => __pbn__EmploymentAreaDetailsValid = null;
        /// <summary>
        /// Obsolete string member under tag 73; it is still written when assigned and still logged.
        /// Its numeric counterpart DesiredLeverageInCents under tag 81 is a separate member, and
        /// nothing here copies a value between the two.
        /// </summary>
        private string __pbn__DesiredAccountLeverage;

        [ProtoMember(73, Name = "desiredAccountLeverage")]
        [DefaultValue("")]
        [System.Obsolete]
        public string DesiredAccountLeverage
        {
            get => __pbn__DesiredAccountLeverage ?? "";
            set => __pbn__DesiredAccountLeverage = value;
        }

        public bool ShouldSerializeDesiredAccountLeverage() => __pbn__DesiredAccountLeverage != null;

        public void ResetDesiredAccountLeverage() => __pbn__DesiredAccountLeverage = null;

        /// <summary>
        /// Also marked obsolete, with the same fallback of true as the other flags in this range;
        /// Log still reads it, so the logging chain references an obsolete member.
        /// </summary>
        private bool? __pbn__DesiredAccountLeverageValid;

        [ProtoMember(74, Name = "desiredAccountLeverageValid")]
        [DefaultValue(true)]
        [System.Obsolete]
        public bool DesiredAccountLeverageValid
        {
            get => __pbn__DesiredAccountLeverageValid ?? true;
            set => __pbn__DesiredAccountLeverageValid = value;
        }

        public bool ShouldSerializeDesiredAccountLeverageValid() => __pbn__DesiredAccountLeverageValid != null;

        public void ResetDesiredAccountLeverageValid() => __pbn__DesiredAccountLeverageValid = null;
        /// <summary>
        /// Free text under tag 75 with no validity flag of its own, unlike most text members above.
        /// </summary>
        private string __pbn__BrokerNote;

        [ProtoMember(75, Name = "brokerNote")]
        [DefaultValue("")]
        public string BrokerNote
        {
            get => __pbn__BrokerNote ?? "";
            set => __pbn__BrokerNote = value;
        }

        public bool ShouldSerializeBrokerNote() => __pbn__BrokerNote != null;

        public void ResetBrokerNote() => __pbn__BrokerNote = null;
        /// <summary>
        /// ExperienceInForex and ExperienceDeclared (tags 76 and 78) use the shared answer enum and
        /// each pairs with the flag on the next tag, 77 and 79, both falling back to true.
        /// </summary>
        private ProtoCIDCtidCommonAnswers? __pbn__ExperienceInForex;

        [ProtoMember(76, Name = "experienceInForex")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers ExperienceInForex
        {
            get => __pbn__ExperienceInForex ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__ExperienceInForex = value;
        }

        public bool ShouldSerializeExperienceInForex() => __pbn__ExperienceInForex != null;

        public void ResetExperienceInForex() => __pbn__ExperienceInForex = null;
        private bool? __pbn__ExperienceInForexValid;

        [ProtoMember(77, Name = "experienceInForexValid")]
        [DefaultValue(true)]
        public bool ExperienceInForexValid
        {
            get => __pbn__ExperienceInForexValid ?? true;
            set => __pbn__ExperienceInForexValid = value;
        }

        public bool ShouldSerializeExperienceInForexValid() => __pbn__ExperienceInForexValid != null;

        public void ResetExperienceInForexValid() => __pbn__ExperienceInForexValid = null;
        private ProtoCIDCtidCommonAnswers? __pbn__ExperienceDeclared;

        [ProtoMember(78, Name = "experienceDeclared")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers ExperienceDeclared
        {
            get => __pbn__ExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__ExperienceDeclared = value;
        }

        public bool ShouldSerializeExperienceDeclared() => __pbn__ExperienceDeclared != null;

        public void ResetExperienceDeclared() => __pbn__ExperienceDeclared = null;
        private bool? __pbn__ExperienceDeclaredValid;

        [ProtoMember(79, Name = "experienceDeclaredValid")]
        [DefaultValue(true)]
        public bool ExperienceDeclaredValid
        {
            get => __pbn__ExperienceDeclaredValid ?? true;
            set => __pbn__ExperienceDeclaredValid = value;
        }

        public bool ShouldSerializeExperienceDeclaredValid() => __pbn__ExperienceDeclaredValid != null;

        public void ResetExperienceDeclaredValid() => __pbn__ExperienceDeclaredValid = null;
        /// <summary>
        /// A long with no DefaultValue attribute: unset reads 0, and only the presence check
        /// separates an unset timestamp from an explicit 0. Log hands it to TimestampProperty; this
        /// class stores the number as given without checking its unit or range.
        /// </summary>
        private long? __pbn__UtcSubmitTimestamp;

        [ProtoMember(80, Name = "utcSubmitTimestamp")]
        public long UtcSubmitTimestamp
        {
            get => __pbn__UtcSubmitTimestamp ?? default(long);
            set => __pbn__UtcSubmitTimestamp = value;
        }

        public bool ShouldSerializeUtcSubmitTimestamp() => __pbn__UtcSubmitTimestamp != null;

        public void ResetUtcSubmitTimestamp() => __pbn__UtcSubmitTimestamp = null;
        /// <summary>
        /// A long falling back to 0, paired with a flag under tag 82 that falls back to true, so an
        /// untouched instance reads 0 and valid at the same time.
        /// </summary>
        private long? __pbn__DesiredLeverageInCents;

        [ProtoMember(81, Name = "desiredLeverageInCents")]
        public long DesiredLeverageInCents
        {
            get => __pbn__DesiredLeverageInCents ?? default(long);
            set => __pbn__DesiredLeverageInCents = value;
        }

        public bool ShouldSerializeDesiredLeverageInCents() => __pbn__DesiredLeverageInCents != null;

        public void ResetDesiredLeverageInCents() => __pbn__DesiredLeverageInCents = null;
        private bool? __pbn__DesiredLeverageInCentsValid;

        [ProtoMember(82, Name = "desiredLeverageInCentsValid")]
        [DefaultValue(true)]
        public bool DesiredLeverageInCentsValid
        {
            get => __pbn__DesiredLeverageInCentsValid ?? true;
            set => __pbn__DesiredLeverageInCentsValid = value;
        }

        public bool ShouldSerializeDesiredLeverageInCentsValid() => __pbn__DesiredLeverageInCentsValid != null;

        public void ResetDesiredLeverageInCentsValid() => __pbn__DesiredLeverageInCentsValid = null;
        /// <summary>
        /// Falls back to false through an explicit DefaultValue(default(bool)), unlike the later
        /// flags that have no DefaultValue attribute at all; both read false while unset.
        /// </summary>
        private bool? __pbn__SkipDocumentsIsAvailable;

        [ProtoMember(83, Name = "skipDocumentsIsAvailable")]
        [DefaultValue(default(bool))]
        public bool SkipDocumentsIsAvailable
        {
            get => __pbn__SkipDocumentsIsAvailable ?? default(bool);
            set => __pbn__SkipDocumentsIsAvailable = value;
        }

        public bool ShouldSerializeSkipDocumentsIsAvailable() => __pbn__SkipDocumentsIsAvailable != null;

        public void ResetSkipDocumentsIsAvailable() => __pbn__SkipDocumentsIsAvailable = null;
        /// <summary>
        /// Separate from SkipDocumentsIsAvailable: setting the flag does not stamp this time and
        /// stamping the time does not set the flag. Unset reads 0 and is logged through
        /// TimestampProperty.
        /// </summary>
        private long? __pbn__SkipKYCDocumentsTimestamp;

        [ProtoMember(84, Name = "skipKYCDocumentsTimestamp")]
        public long SkipKYCDocumentsTimestamp
        {
            get => __pbn__SkipKYCDocumentsTimestamp ?? default(long);
            set => __pbn__SkipKYCDocumentsTimestamp = value;
        }

        public bool ShouldSerializeSkipKYCDocumentsTimestamp() => __pbn__SkipKYCDocumentsTimestamp != null;

        public void ResetSkipKYCDocumentsTimestamp() => __pbn__SkipKYCDocumentsTimestamp = null;
        /// <summary>
        /// Same long pattern under tag 85: 0 while unset, presence through
        /// ShouldSerializeFirstDepositTimestamp, logged as a timestamp.
        /// </summary>
        private long? __pbn__FirstDepositTimestamp;

        [ProtoMember(85, Name = "firstDepositTimestamp")]
        public long FirstDepositTimestamp
        {
            get => __pbn__FirstDepositTimestamp ?? default(long);
            set => __pbn__FirstDepositTimestamp = value;
        }

        public bool ShouldSerializeFirstDepositTimestamp() => __pbn__FirstDepositTimestamp != null;

        public void ResetFirstDepositTimestamp() => __pbn__FirstDepositTimestamp = null;
        /// <summary>
        /// Tags 86 to 92 hold seven enum answers whose flags follow under tags 93 to 99 in the same
        /// order, so each flag's tag is its answer's tag plus 7.
        /// </summary>
        private ProtoCIDCtidFinancialInstrumentExperience? __pbn__FinancialInstrumentExperience;

        [ProtoMember(86, Name = "financialInstrumentExperience")]
        [DefaultValue(ProtoCIDCtidFinancialInstrumentExperience.FINANCIAL_INSTRUMENT_NOT_SPECIFIED)]
        public ProtoCIDCtidFinancialInstrumentExperience FinancialInstrumentExperience
        {
            get => __pbn__FinancialInstrumentExperience ?? ProtoCIDCtidFinancialInstrumentExperience.FINANCIAL_INSTRUMENT_NOT_SPECIFIED;
            set => __pbn__FinancialInstrumentExperience = value;
        }

        public bool ShouldSerializeFinancialInstrumentExperience() => __pbn__FinancialInstrumentExperience != null;
        public void ResetFinancialInstrumentExperience() => __pbn__FinancialInstrumentExperience = null;
        /// <summary>
        /// CryptoExperience uses its own enum type with fallback CRYPTO_EXPERIENCE_NOT_SPECIFIED,
        /// distinct from the shared answer enum used for CryptoExchangeQuestion under tag 91.
        /// </summary>
        private ProtoCIDCtidCryptoExperience? __pbn__CryptoExperience;

        [ProtoMember(87, Name = "cryptoExperience")]
        [DefaultValue(ProtoCIDCtidCryptoExperience.CRYPTO_EXPERIENCE_NOT_SPECIFIED)]
        public ProtoCIDCtidCryptoExperience CryptoExperience
        {
            get => __pbn__CryptoExperience ?? ProtoCIDCtidCryptoExperience.CRYPTO_EXPERIENCE_NOT_SPECIFIED;
            set => __pbn__CryptoExperience = value;
        }

        public bool ShouldSerializeCryptoExperience() => __pbn__CryptoExperience != null;
        public void ResetCryptoExperience() => __pbn__CryptoExperience = null;
        /// <summary>
        /// MarginQuestion has a dedicated enum; its flag is MarginQuestionValid under tag 95.
        /// </summary>
        private ProtoCIDCtidKycMarginQuestion? __pbn__MarginQuestion;

        [ProtoMember(88, Name = "marginQuestion")]
        [DefaultValue(ProtoCIDCtidKycMarginQuestion.MARGIN_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycMarginQuestion MarginQuestion
        {
            get => __pbn__MarginQuestion ?? ProtoCIDCtidKycMarginQuestion.MARGIN_QUESTION_NOT_SPECIFIED;
            set => __pbn__MarginQuestion = value;
        }

        public bool ShouldSerializeMarginQuestion() => __pbn__MarginQuestion != null;
        public void ResetMarginQuestion() => __pbn__MarginQuestion = null;
        /// <summary>
        /// The property name SOQuestion is used as it stands; its wire name is sOQuestion, and it
        /// holds a shared answer enum value under tag 89.
        /// </summary>
        private ProtoCIDCtidCommonAnswers? __pbn__SOQuestion;

        [ProtoMember(89, Name = "sOQuestion")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers SOQuestion
        {
            get => __pbn__SOQuestion ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__SOQuestion = value;
        }

        public bool ShouldSerializeSOQuestion() => __pbn__SOQuestion != null;
        public void ResetSOQuestion() => __pbn__SOQuestion = null;
        private ProtoCIDCtidCommonAnswers? __pbn__LeverageQuestion;

        [ProtoMember(90, Name = "leverageQuestion")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers LeverageQuestion
        {
            get => __pbn__LeverageQuestion ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__LeverageQuestion = value;
        }

        public bool ShouldSerializeLeverageQuestion() => __pbn__LeverageQuestion != null;
        public void ResetLeverageQuestion() => __pbn__LeverageQuestion = null;
        private ProtoCIDCtidCommonAnswers? __pbn__CryptoExchangeQuestion;

        [ProtoMember(91, Name = "cryptoExchangeQuestion")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers CryptoExchangeQuestion
        {
            get => __pbn__CryptoExchangeQuestion ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
            set => __pbn__CryptoExchangeQuestion = value;
        }

        public bool ShouldSerializeCryptoExchangeQuestion() => __pbn__CryptoExchangeQuestion != null;
        public void ResetCryptoExchangeQuestion() => __pbn__CryptoExchangeQuestion = null;
        /// <summary>
        /// CryptoUnitQuestion closes the seven-answer block; its flag is CryptoUnitQuestionValid
        /// under tag 99.
        /// </summary>
        private ProtoCIDCtidKycCryptoUnitQuestion? __pbn__CryptoUnitQuestion;

        [ProtoMember(92, Name = "cryptoUnitQuestion")]
        [DefaultValue(ProtoCIDCtidKycCryptoUnitQuestion.CRYPTO_UNIT_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycCryptoUnitQuestion CryptoUnitQuestion
        {
            get => __pbn__CryptoUnitQuestion ?? ProtoCIDCtidKycCryptoUnitQuestion.CRYPTO_UNIT_QUESTION_NOT_SPECIFIED;
            set => __pbn__CryptoUnitQuestion = value;
        }

        public bool ShouldSerializeCryptoUnitQuestion() => __pbn__CryptoUnitQuestion != null;
        public void ResetCryptoUnitQuestion() => __pbn__CryptoUnitQuestion = null;
        /// <summary>
        /// Flags under tags 93 to 99 return to DefaultValue(true) and read true while unset.
        /// </summary>
        private bool? __pbn__FinancialInstrumentExperienceValid;

        [ProtoMember(93, Name = "financialInstrumentExperienceValid")]
        [DefaultValue(true)]
        public bool FinancialInstrumentExperienceValid
        {
            get => __pbn__FinancialInstrumentExperienceValid ?? true;
            set => __pbn__FinancialInstrumentExperienceValid = value;
        }

        public bool ShouldSerializeFinancialInstrumentExperienceValid() => __pbn__FinancialInstrumentExperienceValid != null;

        public void ResetFinancialInstrumentExperienceValid() => __pbn__FinancialInstrumentExperienceValid = null;
        private bool? __pbn__CryptoExperienceValid;

        [ProtoMember(94, Name = "cryptoExperienceValid")]
        [DefaultValue(true)]
        public bool CryptoExperienceValid
        {
            get => __pbn__CryptoExperienceValid ?? true;
            set => __pbn__CryptoExperienceValid = value;
        }

        public bool ShouldSerializeCryptoExperienceValid() => __pbn__CryptoExperienceValid != null;

        public void ResetCryptoExperienceValid() => __pbn__CryptoExperienceValid = null;
        private bool? __pbn__MarginQuestionValid;

        [ProtoMember(95, Name = "marginQuestionValid")]
        [DefaultValue(true)]
        public bool MarginQuestionValid
        {
            get => __pbn__MarginQuestionValid ?? true;
            set => __pbn__MarginQuestionValid = value;
        }

        public bool ShouldSerializeMarginQuestionValid() => __pbn__MarginQuestionValid != null;

        public void ResetMarginQuestionValid() => __pbn__MarginQuestionValid = null;
        private bool? __pbn__SOQuestionValid;

        [ProtoMember(96, Name = "sOQuestionValid")]
        [DefaultValue(true)]
        public bool SOQuestionValid
        {
            get => __pbn__SOQuestionValid ?? true;
            set => __pbn__SOQuestionValid = value;
        }

        public bool ShouldSerializeSOQuestionValid() => __pbn__SOQuestionValid != null;

        public void ResetSOQuestionValid() => __pbn__SOQuestionValid = null;
        private bool? __pbn__LeverageQuestionValid;

        [ProtoMember(97, Name = "leverageQuestionValid")]
        [DefaultValue(true)]
        public bool LeverageQuestionValid
        {
            get => __pbn__LeverageQuestionValid ?? true;
            set => __pbn__LeverageQuestionValid = value;
        }

        public bool ShouldSerializeLeverageQuestionValid() => __pbn__LeverageQuestionValid != null;

        public void ResetLeverageQuestionValid() => __pbn__LeverageQuestionValid = null;
        private bool? __pbn__CryptoExchangeQuestionValid;

        [ProtoMember(98, Name = "cryptoExchangeQuestionValid")]
        [DefaultValue(true)]
        public bool CryptoExchangeQuestionValid
        {
            get => __pbn__CryptoExchangeQuestionValid ?? true;
            set => __pbn__CryptoExchangeQuestionValid = value;
        }

        public bool ShouldSerializeCryptoExchangeQuestionValid() => __pbn__CryptoExchangeQuestionValid != null;

        public void ResetCryptoExchangeQuestionValid() => __pbn__CryptoExchangeQuestionValid = null;
        private bool? __pbn__CryptoUnitQuestionValid;

        [ProtoMember(99, Name = "cryptoUnitQuestionValid")]
        [DefaultValue(true)]
        public bool CryptoUnitQuestionValid
        {
            get => __pbn__CryptoUnitQuestionValid ?? true;
            set => __pbn__CryptoUnitQuestionValid = value;
        }

        public bool ShouldSerializeCryptoUnitQuestionValid() => __pbn__CryptoUnitQuestionValid != null;

        public void ResetCryptoUnitQuestionValid() => __pbn__CryptoUnitQuestionValid = null;
        /// <summary>
        /// Free text under tag 100 with no flag; unset reads empty and is not written.
        /// </summary>
        private string __pbn__BrokerName;

        [ProtoMember(100, Name = "brokerName")]
        [DefaultValue("")]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }

        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
        public void ResetBrokerName() => __pbn__BrokerName = null;
        /// <summary>
        /// A long falling back to 0 with no DefaultValue attribute; 0 and unset differ only through
        /// ShouldSerializeRegionId.
        /// </summary>
        private long? __pbn__RegionId;

        [ProtoMember(101, Name = "regionId")]
        public long RegionId
        {
            get => __pbn__RegionId ?? default(long);
            set => __pbn__RegionId = value;
        }

        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;

        public void ResetRegionId() => __pbn__RegionId = null;
        /// <summary>
        /// State is text under tag 102; its flag StateValid under tag 106 falls back to false,
        /// unlike the address flags above that fall back to true.
        /// </summary>
        private string __pbn__State;

        [ProtoMember(102, Name = "state")]
        [DefaultValue("")]
        public string State
        {
            get => __pbn__State ?? "";
            set => __pbn__State = value;
        }

        public bool ShouldSerializeState() => __pbn__State != null;
        public void ResetState() => __pbn__State = null;
        /// <summary>
        /// DocumentId is a single string under tag 103, unrelated in code to the Document list
        /// under tag 70; filling one does not touch the other.
        /// </summary>
        private string __pbn__DocumentId;

        [ProtoMember(103, Name = "documentId")]
        [DefaultValue("")]
        public string DocumentId
        {
            get => __pbn__DocumentId ?? "";
            set => __pbn__DocumentId = value;
        }

        public bool ShouldSerializeDocumentId() => __pbn__DocumentId != null;
        public void ResetDocumentId() => __pbn__DocumentId = null;
        /// <summary>
        /// Description under tag 104 is plain text with an empty fallback and its own flag under
        /// tag 108.
        /// </summary>
        private string __pbn__Description;

        [ProtoMember(104, Name = "description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }

        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;
        /// <summary>
        /// DataStatus is text, separate from the Status enum under tag 69; the two are never kept
        /// in step by this class.
        /// </summary>
        private string __pbn__DataStatus;

        [ProtoMember(105, Name = "dataStatus")]
        [DefaultValue("")]
        public string DataStatus
        {
            get => __pbn__DataStatus ?? "";
            set => __pbn__DataStatus = value;
        }

        public bool ShouldSerializeDataStatus() => __pbn__DataStatus != null;
        public void ResetDataStatus() => __pbn__DataStatus = null;
        /// <summary>
        /// Flags from here through tag 130 have no DefaultValue attribute and fall back to false.
        /// Example: after ResetStateValid the flag reads false, whereas after ResetCityValid
        /// CityValid reads true, so the two groups disagree on what an unset flag means.
        /// </summary>
        private bool? __pbn__StateValid;

        [ProtoMember(106, Name = "stateValid")]
        public bool StateValid
        {
            get => __pbn__StateValid ?? default(bool);
            set => __pbn__StateValid = value;
        }

        public bool ShouldSerializeStateValid() => __pbn__StateValid != null;

        public void ResetStateValid() => __pbn__StateValid = null;
        /// <summary>
        /// Same false fallback as StateValid: an instance whose DocumentIdValid was never assigned
        /// reads as not valid.
        /// </summary>
        private bool? __pbn__DocumentIdValid;

        [ProtoMember(107, Name = "documentIdValid")]
        public bool DocumentIdValid
        {
            get => __pbn__DocumentIdValid ?? default(bool);
            set => __pbn__DocumentIdValid = value;
        }

        public bool ShouldSerializeDocumentIdValid() => __pbn__DocumentIdValid != null;

        public void ResetDocumentIdValid() => __pbn__DocumentIdValid = null;
        private bool? __pbn__DescriptionValid;

        [ProtoMember(108, Name = "descriptionValid")]
        public bool DescriptionValid
        {
            get => __pbn__DescriptionValid ?? default(bool);
            set => __pbn__DescriptionValid = value;
        }

        public bool ShouldSerializeDescriptionValid() => __pbn__DescriptionValid != null;

        public void ResetDescriptionValid() => __pbn__DescriptionValid = null;
        private bool? __pbn__DataStatusValid;

        [ProtoMember(109, Name = "dataStatusValid")]
        public bool DataStatusValid
        {
            get => __pbn__DataStatusValid ?? default(bool);
            set => __pbn__DataStatusValid = value;
        }

        public bool ShouldSerializeDataStatusValid() => __pbn__DataStatusValid != null;

        public void ResetDataStatusValid() => __pbn__DataStatusValid = null;
        /// <summary>
        /// A long identifier under tag 110 falling back to 0; unlike UserId it is optional, so it
        /// is written only when assigned and can be reset.
        /// </summary>
        private long? __pbn__KycId;

        [ProtoMember(110, Name = "kycId")]
        public long KycId
        {
            get => __pbn__KycId ?? default(long);
            set => __pbn__KycId = value;
        }

        public bool ShouldSerializeKycId() => __pbn__KycId != null;

        public void ResetKycId() => __pbn__KycId = null;
        /// <summary>
        /// Tags 111 to 120 hold ten questionnaire answers, each with its own enum type and
        /// NOT_SPECIFIED fallback; their flags follow under tags 121 to 130 in the same order, so
        /// each flag's tag is its answer's tag plus 10.
        /// </summary>
        private ProtoCIDCtidKycMaritalStatusQuestion? __pbn__MaritalStatusQuestion;

        [ProtoMember(111, Name = "maritalStatusQuestion")]
        [DefaultValue(ProtoCIDCtidKycMaritalStatusQuestion.MARITAL_STATUS_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycMaritalStatusQuestion MaritalStatusQuestion
        {
            get => __pbn__MaritalStatusQuestion ?? ProtoCIDCtidKycMaritalStatusQuestion.MARITAL_STATUS_QUESTION_NOT_SPECIFIED;
            set => __pbn__MaritalStatusQuestion = value;
        }

        public bool ShouldSerializeMaritalStatusQuestion() => __pbn__MaritalStatusQuestion != null;

        public void ResetMaritalStatusQuestion() => __pbn__MaritalStatusQuestion = null;
        /// <summary>
        /// AmountOfTradesQuestion uses its own enum and pairs with AmountOfTradesValid under tag
        /// 122.
        /// </summary>
        private ProtoCIDCtidKycAmountOfTradesQuestion? __pbn__AmountOfTradesQuestion;

        [ProtoMember(112, Name = "amountOfTradesQuestion")]
        [DefaultValue(ProtoCIDCtidKycAmountOfTradesQuestion.AMOUNT_OF_TRADES_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycAmountOfTradesQuestion AmountOfTradesQuestion
        {
            get => __pbn__AmountOfTradesQuestion ?? ProtoCIDCtidKycAmountOfTradesQuestion.AMOUNT_OF_TRADES_QUESTION_NOT_SPECIFIED;
            set => __pbn__AmountOfTradesQuestion = value;
        }

        public bool ShouldSerializeAmountOfTradesQuestion() => __pbn__AmountOfTradesQuestion != null;
        public void ResetAmountOfTradesQuestion() => __pbn__AmountOfTradesQuestion = null;
        private ProtoCIDCtidKycPeriodOfExecutionQuestion? __pbn__PeriodOfExecutionQuestion;

        [ProtoMember(113, Name = "periodOfExecutionQuestion")]
        [DefaultValue(ProtoCIDCtidKycPeriodOfExecutionQuestion.PERIOD_OF_EXECUTION_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycPeriodOfExecutionQuestion PeriodOfExecutionQuestion
        {
            get => __pbn__PeriodOfExecutionQuestion ?? ProtoCIDCtidKycPeriodOfExecutionQuestion.PERIOD_OF_EXECUTION_QUESTION_NOT_SPECIFIED;
            set => __pbn__PeriodOfExecutionQuestion = value;
        }

        public bool ShouldSerializePeriodOfExecutionQuestion() => __pbn__PeriodOfExecutionQuestion != null;
        public void ResetPeriodOfExecutionQuestion() => __pbn__PeriodOfExecutionQuestion = null;
        private ProtoCIDCtidKycRelevantEducationQuestion? __pbn__RelevantEducationQuestion;

        [ProtoMember(114, Name = "relevantEducationQuestion")]
        [DefaultValue(ProtoCIDCtidKycRelevantEducationQuestion.RELEVANT_EDUCATION_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycRelevantEducationQuestion RelevantEducationQuestion
        {
            get => __pbn__RelevantEducationQuestion ?? ProtoCIDCtidKycRelevantEducationQuestion.RELEVANT_EDUCATION_QUESTION_NOT_SPECIFIED;
            set => __pbn__RelevantEducationQuestion = value;
        }

        public bool ShouldSerializeRelevantEducationQuestion() => __pbn__RelevantEducationQuestion != null;
        public void ResetRelevantEducationQuestion() => __pbn__RelevantEducationQuestion = null;
        /// <summary>
        /// MaximumVolumeQuestion and ExpectedDepositQuestion are enum buckets, not amounts, so
        /// there is no numeric range to guard here.
        /// </summary>
        private ProtoCIDCtidKycMaximumVolumeQuestion? __pbn__MaximumVolumeQuestion;

        [ProtoMember(115, Name = "maximumVolumeQuestion")]
        [DefaultValue(ProtoCIDCtidKycMaximumVolumeQuestion.MAXIMUM_VOLUME_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycMaximumVolumeQuestion MaximumVolumeQuestion
        {
            get => __pbn__MaximumVolumeQuestion ?? ProtoCIDCtidKycMaximumVolumeQuestion.MAXIMUM_VOLUME_QUESTION_NOT_SPECIFIED;
            set => __pbn__MaximumVolumeQuestion = value;
        }

        public bool ShouldSerializeMaximumVolumeQuestion() => __pbn__MaximumVolumeQuestion != null;
        public void ResetMaximumVolumeQuestion() => __pbn__MaximumVolumeQuestion = null;
        private ProtoCIDCtidKycExpectedDepositQuestion? __pbn__ExpectedDepositQuestion;

        [ProtoMember(116, Name = "expectedDepositQuestion")]
        [DefaultValue(ProtoCIDCtidKycExpectedDepositQuestion.EXPECTED_DEPOSIT_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycExpectedDepositQuestion ExpectedDepositQuestion
        {
            get => __pbn__ExpectedDepositQuestion ?? ProtoCIDCtidKycExpectedDepositQuestion.EXPECTED_DEPOSIT_QUESTION_NOT_SPECIFIED;
            set => __pbn__ExpectedDepositQuestion = value;
        }

        public bool ShouldSerializeExpectedDepositQuestion() => __pbn__ExpectedDepositQuestion != null;
        public void ResetExpectedDepositQuestion() => __pbn__ExpectedDepositQuestion = null;
        private ProtoCIDCtidKycFinancialCommitmentsQuestion? __pbn__FinancialCommitmentsQuestion;

        [ProtoMember(117, Name = "financialCommitmentsQuestion")]
        [DefaultValue(ProtoCIDCtidKycFinancialCommitmentsQuestion.FINANCIAL_COMMITMENTS_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycFinancialCommitmentsQuestion FinancialCommitmentsQuestion
        {
            get => __pbn__FinancialCommitmentsQuestion ?? ProtoCIDCtidKycFinancialCommitmentsQuestion.FINANCIAL_COMMITMENTS_QUESTION_NOT_SPECIFIED;
            set => __pbn__FinancialCommitmentsQuestion = value;
        }

        public bool ShouldSerializeFinancialCommitmentsQuestion() => __pbn__FinancialCommitmentsQuestion != null;
        public void ResetFinancialCommitmentsQuestion() => __pbn__FinancialCommitmentsQuestion = null;
        private ProtoCIDCtidKycTradingPurposeQuestion? __pbn__TradingPurposeQuestion;

        [ProtoMember(118, Name = "tradingPurposeQuestion")]
        [DefaultValue(ProtoCIDCtidKycTradingPurposeQuestion.TRADING_PURPOSE_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycTradingPurposeQuestion TradingPurposeQuestion
        {
            get => __pbn__TradingPurposeQuestion ?? ProtoCIDCtidKycTradingPurposeQuestion.TRADING_PURPOSE_QUESTION_NOT_SPECIFIED;
            set => __pbn__TradingPurposeQuestion = value;
        }

        public bool ShouldSerializeTradingPurposeQuestion() => __pbn__TradingPurposeQuestion != null;
        public void ResetTradingPurposeQuestion() => __pbn__TradingPurposeQuestion = null;
        /// <summary>
        /// RiskLosingQuestion is unrelated in code to RiskWarning or RiskWarningAcknowledged; each
        /// is stored and flagged on its own.
        /// </summary>
        private ProtoCIDCtidKycRiskLosingQuestion? __pbn__RiskLosingQuestion;

        [ProtoMember(119, Name = "riskLosingQuestion")]
        [DefaultValue(ProtoCIDCtidKycRiskLosingQuestion.RISK_LOSING_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycRiskLosingQuestion RiskLosingQuestion
        {
            get => __pbn__RiskLosingQuestion ?? ProtoCIDCtidKycRiskLosingQuestion.RISK_LOSING_QUESTION_NOT_SPECIFIED;
            set => __pbn__RiskLosingQuestion = value;
        }

        public bool ShouldSerializeRiskLosingQuestion() => __pbn__RiskLosingQuestion != null;

        public void ResetRiskLosingQuestion() => __pbn__RiskLosingQuestion = null;
        private ProtoCIDCtidKycHoldInvestmentQuestion? __pbn__HoldInvestmentQuestion;

        [ProtoMember(120, Name = "holdInvestmentQuestion")]
        [DefaultValue(ProtoCIDCtidKycHoldInvestmentQuestion.HOLD_INVESTMENT_QUESTION_NOT_SPECIFIED)]
        public ProtoCIDCtidKycHoldInvestmentQuestion HoldInvestmentQuestion
        {
            get => __pbn__HoldInvestmentQuestion ?? ProtoCIDCtidKycHoldInvestmentQuestion.HOLD_INVESTMENT_QUESTION_NOT_SPECIFIED;
            set => __pbn__HoldInvestmentQuestion = value;
        }

        public bool ShouldSerializeHoldInvestmentQuestion() => __pbn__HoldInvestmentQuestion != null;

        public void ResetHoldInvestmentQuestion() => __pbn__HoldInvestmentQuestion = null;
        /// <summary>
        /// The flag names here drop the Question suffix of their answers, so MaritalStatusValid
        /// belongs to MaritalStatusQuestion. All ten fall back to false while unset.
        /// </summary>
        private bool? __pbn__MaritalStatusValid;

        [ProtoMember(121, Name = "maritalStatusValid")]
        public bool MaritalStatusValid
        {
            get => __pbn__MaritalStatusValid ?? default(bool);
            set => __pbn__MaritalStatusValid = value;
        }

        public bool ShouldSerializeMaritalStatusValid() => __pbn__MaritalStatusValid != null;

        public void ResetMaritalStatusValid() => __pbn__MaritalStatusValid = null;
        /// <summary>
        /// Example: a fresh instance reads AmountOfTradesValid as false with presence false;
        /// setting it to false makes presence true without changing what the getter returns.
        /// </summary>
        private bool? __pbn__AmountOfTradesValid;

        [ProtoMember(122, Name = "amountOfTradesValid")]
        public bool AmountOfTradesValid
        {
            get => __pbn__AmountOfTradesValid ?? default(bool);
            set => __pbn__AmountOfTradesValid = value;
        }

        public bool ShouldSerializeAmountOfTradesValid() => __pbn__AmountOfTradesValid != null;

        public void ResetAmountOfTradesValid() => __pbn__AmountOfTradesValid = null;
        private bool? __pbn__PeriodOfExecutionValid;

        [ProtoMember(123, Name = "periodOfExecutionValid")]
        public bool PeriodOfExecutionValid
        {
            get => __pbn__PeriodOfExecutionValid ?? default(bool);
            set => __pbn__PeriodOfExecutionValid = value;
        }

        public bool ShouldSerializePeriodOfExecutionValid() => __pbn__PeriodOfExecutionValid != null;

        public void ResetPeriodOfExecutionValid() => __pbn__PeriodOfExecutionValid = null;
        private bool? __pbn__RelevantEducationValid;

        [ProtoMember(124, Name = "relevantEducationValid")]
        public bool RelevantEducationValid
        {
            get => __pbn__RelevantEducationValid ?? default(bool);
            set => __pbn__RelevantEducationValid = value;
        }

        public bool ShouldSerializeRelevantEducationValid() => __pbn__RelevantEducationValid != null;

        public void ResetRelevantEducationValid() => __pbn__RelevantEducationValid = null;
        private bool? __pbn__MaximumVolumeValid;

        [ProtoMember(125, Name = "maximumVolumeValid")]
        public bool MaximumVolumeValid
        {
            get => __pbn__MaximumVolumeValid ?? default(bool);
            set => __pbn__MaximumVolumeValid = value;
        }

        public bool ShouldSerializeMaximumVolumeValid() => __pbn__MaximumVolumeValid != null;

        public void ResetMaximumVolumeValid() => __pbn__MaximumVolumeValid = null;
        private bool? __pbn__ExpectedDepositValid;

        [ProtoMember(126, Name = "expectedDepositValid")]
        public bool ExpectedDepositValid
        {
            get => __pbn__ExpectedDepositValid ?? default(bool);
            set => __pbn__ExpectedDepositValid = value;
        }

        public bool ShouldSerializeExpectedDepositValid() => __pbn__ExpectedDepositValid != null;

        public void ResetExpectedDepositValid() => __pbn__ExpectedDepositValid = null;
        private bool? __pbn__FinancialCommitmentsValid;

        [ProtoMember(127, Name = "financialCommitmentsValid")]
        public bool FinancialCommitmentsValid
        {
            get => __pbn__FinancialCommitmentsValid ?? default(bool);
            set => __pbn__FinancialCommitmentsValid = value;
        }

        public bool ShouldSerializeFinancialCommitmentsValid() => __pbn__FinancialCommitmentsValid != null;

        public void ResetFinancialCommitmentsValid() => __pbn__FinancialCommitmentsValid = null;
        private bool? __pbn__TradingPurposeValid;

        [ProtoMember(128, Name = "tradingPurposeValid")]
        public bool TradingPurposeValid
        {
            get => __pbn__TradingPurposeValid ?? default(bool);
            set => __pbn__TradingPurposeValid = value;
        }

        public bool ShouldSerializeTradingPurposeValid() => __pbn__TradingPurposeValid != null;

        public void ResetTradingPurposeValid() => __pbn__TradingPurposeValid = null;
        private bool? __pbn__RiskLosingValid;

        [ProtoMember(129, Name = "riskLosingValid")]
        public bool RiskLosingValid
        {
            get => __pbn__RiskLosingValid ?? default(bool);
            set => __pbn__RiskLosingValid = value;
        }

        public bool ShouldSerializeRiskLosingValid() => __pbn__RiskLosingValid != null;

        public void ResetRiskLosingValid() => __pbn__RiskLosingValid = null;
        /// <summary>
        /// Last flag of the block, under tag 130, paired with HoldInvestmentQuestion under tag 120.
        /// </summary>
        private bool? __pbn__HoldInvestmentValid;

        [ProtoMember(130, Name = "holdInvestmentValid")]
        public bool HoldInvestmentValid
        {
            get => __pbn__HoldInvestmentValid ?? default(bool);
            set => __pbn__HoldInvestmentValid = value;
        }

        public bool ShouldSerializeHoldInvestmentValid() => __pbn__HoldInvestmentValid != null;

        public void ResetHoldInvestmentValid() => __pbn__HoldInvestmentValid = null;
        /// <summary>
        /// Three progress flags under tags 132 to 134, each falling back to false. The class does
        /// not enforce any order among them; Step3Done can be true while Step1Done is false.
        /// </summary>
        private bool? __pbn__Step1Done;

        [ProtoMember(132, Name = "step1Done")]
        public bool Step1Done
        {
            get => __pbn__Step1Done ?? default(bool);
            set => __pbn__Step1Done = value;
        }

        public bool ShouldSerializeStep1Done() => __pbn__Step1Done != null;

        public void ResetStep1Done() => __pbn__Step1Done = null;
        /// <summary>
        /// Step2Done is independent of the other two; nothing here checks the answers before it is
        /// set.
        /// </summary>
        private bool? __pbn__Step2Done;

        [ProtoMember(133, Name = "step2Done")]
        public bool Step2Done
        {
            get => __pbn__Step2Done ?? default(bool);
            set => __pbn__Step2Done = value;
        }

        public bool ShouldSerializeStep2Done() => __pbn__Step2Done != null;

        public void ResetStep2Done() => __pbn__Step2Done = null;
        /// <summary>
        /// Step3Done, like the others, only records what a caller sets and does not change Status.
        /// </summary>
        private bool? __pbn__Step3Done;

        [ProtoMember(134, Name = "step3Done")]
        public bool Step3Done
        {
            get => __pbn__Step3Done ?? default(bool);
            set => __pbn__Step3Done = value;
        }

        public bool ShouldSerializeStep3Done() => __pbn__Step3Done != null;

        public void ResetStep3Done() => __pbn__Step3Done = null;

        /// <summary>
        /// Hands every member's current value to the builder, reading through the public getters,
        /// so unset members pass their fallback values. For optional members the matching
        /// ShouldSerialize result goes alongside, letting the builder tell an explicit fallback
        /// from an unset one; the return value of the chain is discarded.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            // Entries are listed in name order rather than tag order. UserId uses the overload
            // without a presence argument, Document goes through ListProperty, the three long
            // timestamps go through TimestampProperty, and Email with EmailValid goes through
            // SecureProperty. A new member needs its own entry here, or it will not appear in the
            // log.
            builder
                .Property(AmountOfForexTradesLast12Months, ShouldSerializeAmountOfForexTradesLast12Months(), "AmountOfForexTradesLast12Months")
                .Property(AmountOfForexTradesLast12MonthsValid, ShouldSerializeAmountOfForexTradesLast12MonthsValid(), "AmountOfForexTradesLast12MonthsValid")
                .Property(AmountOfStocksTradesLast12Months, ShouldSerializeAmountOfStocksTradesLast12Months(), "AmountOfStocksTradesLast12Months")
                .Property(AmountOfStocksTradesLast12MonthsValid, ShouldSerializeAmountOfStocksTradesLast12MonthsValid(), "AmountOfStocksTradesLast12MonthsValid")
                .Property(AmountOfTradesQuestion, ShouldSerializeAmountOfTradesQuestion(), "AmountOfTradesQuestion")
                .Property(AmountOfTradesValid, ShouldSerializeAmountOfTradesValid(), "AmountOfTradesValid")
                .Property(AnnualIncome, ShouldSerializeAnnualIncome(), "AnnualIncome")
                .Property(AnnualIncomeValid, ShouldSerializeAnnualIncomeValid(), "AnnualIncomeValid")
                .Property(AreDerivativeProductsSuitable, ShouldSerializeAreDerivativeProductsSuitable(), "AreDerivativeProductsSuitable")
                .Property(AreDerivativeProductsSuitableValid, ShouldSerializeAreDerivativeProductsSuitableValid(), "AreDerivativeProductsSuitableValid")
                .Property(AverageValueSizePerTransaction, ShouldSerializeAverageValueSizePerTransaction(), "AverageValueSizePerTransaction")
                .Property(AverageValueSizePerTransactionValid, ShouldSerializeAverageValueSizePerTransactionValid(), "AverageValueSizePerTransactionValid")
                .Property(BrokerName, ShouldSerializeBrokerName(), "BrokerName")
                .Property(BrokerNote, ShouldSerializeBrokerNote(), "BrokerNote")
                .Property(City, ShouldSerializeCity(), "City")
                .Property(CityValid, ShouldSerializeCityValid(), "CityValid")
                .Property(Country, ShouldSerializeCountry(), "Country")
                .Property(CountryValid, ShouldSerializeCountryValid(), "CountryValid")
                .Property(CryptoExchangeQuestion, ShouldSerializeCryptoExchangeQuestion(), "CryptoExchangeQuestion")
                .Property(CryptoExchangeQuestionValid, ShouldSerializeCryptoExchangeQuestionValid(), "CryptoExchangeQuestionValid")
                .Property(CryptoExperience, ShouldSerializeCryptoExperience(), "CryptoExperience")
                .Property(CryptoExperienceValid, ShouldSerializeCryptoExperienceValid(), "CryptoExperienceValid")
                .Property(CryptoUnitQuestion, ShouldSerializeCryptoUnitQuestion(), "CryptoUnitQuestion")
                .Property(CryptoUnitQuestionValid, ShouldSerializeCryptoUnitQuestionValid(), "CryptoUnitQuestionValid")
                .Property(DataStatus, ShouldSerializeDataStatus(), "DataStatus")
                .Property(DataStatusValid, ShouldSerializeDataStatusValid(), "DataStatusValid")
                .Property(DateOfBirth, ShouldSerializeDateOfBirth(), "DateOfBirth")
                .Property(DateOfBirthValid, ShouldSerializeDateOfBirthValid(), "DateOfBirthValid")
                .Property(Description, ShouldSerializeDescription(), "Description")
                .Property(DescriptionValid, ShouldSerializeDescriptionValid(), "DescriptionValid")
                .Property(DesiredAccountLeverage, ShouldSerializeDesiredAccountLeverage(), "DesiredAccountLeverage")
                .Property(DesiredAccountLeverageValid, ShouldSerializeDesiredAccountLeverageValid(), "DesiredAccountLeverageValid")
                .Property(DesiredLeverageInCents, ShouldSerializeDesiredLeverageInCents(), "DesiredLeverageInCents")
                .Property(DesiredLeverageInCentsValid, ShouldSerializeDesiredLeverageInCentsValid(), "DesiredLeverageInCentsValid")
                .ListProperty(Document, "Document")
                .Property(DocumentId, ShouldSerializeDocumentId(), "DocumentId")
                .Property(DocumentIdValid, ShouldSerializeDocumentIdValid(), "DocumentIdValid")
                .SecureProperty(Email, ShouldSerializeEmail(), "Email")
                .SecureProperty(EmailValid, ShouldSerializeEmailValid(), "EmailValid")
                .Property(EmploymentArea, ShouldSerializeEmploymentArea(), "EmploymentArea")
                .Property(EmploymentAreaDetails, ShouldSerializeEmploymentAreaDetails(), "EmploymentAreaDetails")
                .Property(EmploymentAreaDetailsValid, ShouldSerializeEmploymentAreaDetailsValid(), "EmploymentAreaDetailsValid")
                .Property(EmploymentAreaValid, ShouldSerializeEmploymentAreaValid(), "EmploymentAreaValid")
                .Property(EmploymentStatus, ShouldSerializeEmploymentStatus(), "EmploymentStatus")
                .Property(EmploymentStatusValid, ShouldSerializeEmploymentStatusValid(), "EmploymentStatusValid")
                .Property(ExpectedDepositQuestion, ShouldSerializeExpectedDepositQuestion(), "ExpectedDepositQuestion")
                .Property(ExpectedDepositValid, ShouldSerializeExpectedDepositValid(), "ExpectedDepositValid")
                .Property(ExperienceDeclared, ShouldSerializeExperienceDeclared(), "ExperienceDeclared")
                .Property(ExperienceDeclaredValid, ShouldSerializeExperienceDeclaredValid(), "ExperienceDeclaredValid")
                .Property(ExperienceInForex, ShouldSerializeExperienceInForex(), "ExperienceInForex")
                .Property(ExperienceInForexValid, ShouldSerializeExperienceInForexValid(), "ExperienceInForexValid")
                .Property(FinancialCommitmentsQuestion, ShouldSerializeFinancialCommitmentsQuestion(), "FinancialCommitmentsQuestion")
                .Property(FinancialCommitmentsValid, ShouldSerializeFinancialCommitmentsValid(), "FinancialCommitmentsValid")
                .Property(FinancialExperienceDetails, ShouldSerializeFinancialExperienceDetails(), "FinancialExperienceDetails")
                .Property(FinancialExperienceDetailsValid, ShouldSerializeFinancialExperienceDetailsValid(), "FinancialExperienceDetailsValid")
                .Property(FinancialInstrumentExperience, ShouldSerializeFinancialInstrumentExperience(), "FinancialInstrumentExperience")
                .Property(FinancialInstrumentExperienceValid, ShouldSerializeFinancialInstrumentExperienceValid(), "FinancialInstrumentExperienceValid")
                .TimestampProperty(FirstDepositTimestamp, ShouldSerializeFirstDepositTimestamp(), "FirstDepositTimestamp")
                .Property(FirstName, ShouldSerializeFirstName(), "FirstName")
                .Property(FirstNameValid, ShouldSerializeFirstNameValid(), "FirstNameValid")
                .Property(ForexExperienceInYears, ShouldSerializeForexExperienceInYears(), "ForexExperienceInYears")
                .Property(ForexExperienceInYearsValid, ShouldSerializeForexExperienceInYearsValid(), "ForexExperienceInYearsValid")
                .Property(HoldInvestmentQuestion, ShouldSerializeHoldInvestmentQuestion(), "HoldInvestmentQuestion")
                .Property(HoldInvestmentValid, ShouldSerializeHoldInvestmentValid(), "HoldInvestmentValid")
                .Property(IsAppropriatenessTestPassed, ShouldSerializeIsAppropriatenessTestPassed(), "IsAppropriatenessTestPassed")
                .Property(IsAppropriatenessTestPassedValid, ShouldSerializeIsAppropriatenessTestPassedValid(), "IsAppropriatenessTestPassedValid")
                .Property(IsFinancialExperienceDeclared, ShouldSerializeIsFinancialExperienceDeclared(), "IsFinancialExperienceDeclared")
                .Property(IsFinancialExperienceDeclaredValid, ShouldSerializeIsFinancialExperienceDeclaredValid(), "IsFinancialExperienceDeclaredValid")
                .Property(IsForexExperienceDeclared, ShouldSerializeIsForexExperienceDeclared(), "IsForexExperienceDeclared")
                .Property(IsForexExperienceDeclaredValid, ShouldSerializeIsForexExperienceDeclaredValid(), "IsForexExperienceDeclaredValid")
                .Property(IsStocksExperienceDeclared, ShouldSerializeIsStocksExperienceDeclared(), "IsStocksExperienceDeclared")
                .Property(IsStocksExperienceDeclaredValid, ShouldSerializeIsStocksExperienceDeclaredValid(), "IsStocksExperienceDeclaredValid")
                .Property(IsUsCitizenForTaxPurpose, ShouldSerializeIsUsCitizenForTaxPurpose(), "IsUsCitizenForTaxPurpose")
                .Property(IsUsCitizenForTaxPurposeValid, ShouldSerializeIsUsCitizenForTaxPurposeValid(), "IsUsCitizenForTaxPurposeValid")
                .Property(KycId, ShouldSerializeKycId(), "KycId")
                .Property(LevelOfEducation, ShouldSerializeLevelOfEducation(), "LevelOfEducation")
                .Property(LevelOfEducationValid, ShouldSerializeLevelOfEducationValid(), "LevelOfEducationValid")
                .Property(LeverageQuestion, ShouldSerializeLeverageQuestion(), "LeverageQuestion")
                .Property(LeverageQuestionValid, ShouldSerializeLeverageQuestionValid(), "LeverageQuestionValid")
                .Property(MarginQuestion, ShouldSerializeMarginQuestion(), "MarginQuestion")
                .Property(MarginQuestionValid, ShouldSerializeMarginQuestionValid(), "MarginQuestionValid")
                .Property(MaritalStatusQuestion, ShouldSerializeMaritalStatusQuestion(), "MaritalStatusQuestion")
                .Property(MaritalStatusValid, ShouldSerializeMaritalStatusValid(), "MaritalStatusValid")
                .Property(MaximumVolumeQuestion, ShouldSerializeMaximumVolumeQuestion(), "MaximumVolumeQuestion")
                .Property(MaximumVolumeValid, ShouldSerializeMaximumVolumeValid(), "MaximumVolumeValid")
                .Property(Nationality, ShouldSerializeNationality(), "Nationality")
                .Property(NationalityValid, ShouldSerializeNationalityValid(), "NationalityValid")
                .Property(Objective, ShouldSerializeObjective(), "Objective")
                .Property(ObjectiveValid, ShouldSerializeObjectiveValid(), "ObjectiveValid")
                .Property(PeriodOfExecutionQuestion, ShouldSerializePeriodOfExecutionQuestion(), "PeriodOfExecutionQuestion")
                .Property(PeriodOfExecutionValid, ShouldSerializePeriodOfExecutionValid(), "PeriodOfExecutionValid")
                .Property(Phone, ShouldSerializePhone(), "Phone")
                .Property(PhoneValid, ShouldSerializePhoneValid(), "PhoneValid")
                .Property(PlantId, ShouldSerializePlantId(), "PlantId")
                .Property(RegionId, ShouldSerializeRegionId(), "RegionId")
                .Property(RelevantEducationQuestion, ShouldSerializeRelevantEducationQuestion(), "RelevantEducationQuestion")
                .Property(RelevantEducationValid, ShouldSerializeRelevantEducationValid(), "RelevantEducationValid")
                .Property(RiskLosingQuestion, ShouldSerializeRiskLosingQuestion(), "RiskLosingQuestion")
                .Property(RiskLosingValid, ShouldSerializeRiskLosingValid(), "RiskLosingValid")
                .Property(RiskWarning, ShouldSerializeRiskWarning(), "RiskWarning")
                .Property(RiskWarningAcknowledged, ShouldSerializeRiskWarningAcknowledged(), "RiskWarningAcknowledged")
                .Property(RiskWarningAcknowledgedValid, ShouldSerializeRiskWarningAcknowledgedValid(), "RiskWarningAcknowledgedValid")
                .Property(RiskWarningValid, ShouldSerializeRiskWarningValid(), "RiskWarningValid")
                .Property(SkipDocumentsIsAvailable, ShouldSerializeSkipDocumentsIsAvailable(), "SkipDocumentsIsAvailable")
                .TimestampProperty(SkipKYCDocumentsTimestamp, ShouldSerializeSkipKYCDocumentsTimestamp(), "SkipKYCDocumentsTimestamp")
                .Property(SOQuestion, ShouldSerializeSOQuestion(), "SOQuestion")
                .Property(SOQuestionValid, ShouldSerializeSOQuestionValid(), "SOQuestionValid")
                .Property(SourceOfIncome, ShouldSerializeSourceOfIncome(), "SourceOfIncome")
                .Property(SourceOfIncomeValid, ShouldSerializeSourceOfIncomeValid(), "SourceOfIncomeValid")
                .Property(State, ShouldSerializeState(), "State")
                .Property(StateValid, ShouldSerializeStateValid(), "StateValid")
                .Property(Status, ShouldSerializeStatus(), "Status")
                .Property(Step1Done, ShouldSerializeStep1Done(), "Step1Done")
                .Property(Step2Done, ShouldSerializeStep2Done(), "Step2Done")
                .Property(Step3Done, ShouldSerializeStep3Done(), "Step3Done")
                .Property(StocksExperienceInYears, ShouldSerializeStocksExperienceInYears(), "StocksExperienceInYears")
                .Property(StocksExperienceInYearsValid, ShouldSerializeStocksExperienceInYearsValid(), "StocksExperienceInYearsValid")
                .Property(StreetAddress, ShouldSerializeStreetAddress(), "StreetAddress")
                .Property(StreetAddressValid, ShouldSerializeStreetAddressValid(), "StreetAddressValid")
                .Property(Surname, ShouldSerializeSurname(), "Surname")
                .Property(SurnameValid, ShouldSerializeSurnameValid(), "SurnameValid")
                .Property(TotalEstimatedNetWorth, ShouldSerializeTotalEstimatedNetWorth(), "TotalEstimatedNetWorth")
                .Property(TotalEstimatedNetWorthValid, ShouldSerializeTotalEstimatedNetWorthValid(), "TotalEstimatedNetWorthValid")
                .Property(TradingPurposeQuestion, ShouldSerializeTradingPurposeQuestion(), "TradingPurposeQuestion")
                .Property(TradingPurposeValid, ShouldSerializeTradingPurposeValid(), "TradingPurposeValid")
                .Property(UserAgreement, ShouldSerializeUserAgreement(), "UserAgreement")
                .Property(UserAgreementValid, ShouldSerializeUserAgreementValid(), "UserAgreementValid")
                .Property(UserId, "UserId")
                .Property(UsTaxCode, ShouldSerializeUsTaxCode(), "UsTaxCode")
                .Property(UsTaxCodeValid, ShouldSerializeUsTaxCodeValid(), "UsTaxCodeValid")
                .TimestampProperty(UtcSubmitTimestamp, ShouldSerializeUtcSubmitTimestamp(), "UtcSubmitTimestamp")
                .Property(Zip, ShouldSerializeZip(), "Zip")
                .Property(ZipValid, ShouldSerializeZipValid(), "ZipValid");
        }
    }
}
