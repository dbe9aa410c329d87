using Core.Connection.Protobuf.Common;
using global::ProtoBuf;
using System.ComponentModel;

namespace  Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// <para>Stubs</para>
    /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
    /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
    /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq</para>
    /// </summary>
    [ProtoContract()]
public class ProtoCIDCtidKycUpdateBrokerReq : ProtoBuf.IExtensible , ILoggableProtoObject, IHasPayloadType
    {

        /// <summary>
        /// This field holds unknown fields that protobuf-net met while reading. They are kept here
        /// so that re-serializing the object does not drop data from a newer schema.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// createIfMissing is false on read paths, so an extension object is only allocated when
        /// protobuf-net actually has unknown fields to store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
  /// <summary>
  /// <para>Stubs</para>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCHPayloadType.CID_CTID_KYC_UPDATE_BROKER_REQ</para>
  /// <para>ProtoCHPayloadType defines all messages related to ProtoCH events</para>
  /// </summary>
  
  [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_KYC_UPDATE_BROKER_REQ)]
  public ProtoCHPayloadType PayloadType
  {
    // An unset payload type still reads as CID_CTID_KYC_UPDATE_BROKER_REQ. A fresh instance
    // therefore reports the right type through IHasPayloadType without anyone assigning it.
    get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_KYC_UPDATE_BROKER_REQ;
    set { __pbn__PayloadType = value; }
  }
  /// <summary>
  /// Field 1 is written only after an explicit assignment, even one that sets the default value. A
  /// fresh instance sends no payloadType field, and the reader falls back to its own default.
  /// </summary>
  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;
  private ProtoCHPayloadType? __pbn__PayloadType;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.userId</para>
  /// <para>Unique ctid trader account id that is available in payload of CTID authentication</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, Name = @"userId", IsRequired = true)]
  public long UserId { get; set; }
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.brokerName</para>
  /// <para>Optional property brokerName</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, Name = @"brokerName")]
  [global::System.ComponentModel.DefaultValue("")]
  public string BrokerName
  {
    // The getter never returns null: an unset or null-assigned name reads as an empty string. Only
    // ShouldSerializeBrokerName reveals whether the field was present.
    get => __pbn__BrokerName ?? "";
    // Assigning null is allowed and is the same as calling ResetBrokerName. The field is then left
    // off the wire.
    set => __pbn__BrokerName = value;
  }
  /// <summary>
  /// Presence is tracked by the backing field, not by the value. An explicit empty string is still
  /// sent as field 3.
  /// </summary>
  public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
  public void ResetBrokerName() => __pbn__BrokerName = null;
  private string __pbn__BrokerName;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.firstName</para>
  /// <para>Optional property firstName</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(4, Name = @"firstName")]
  [global::System.ComponentModel.DefaultValue("")]
  public string FirstName
  {
    // As with every string field here, null reads back as an empty string, so callers need no null
    // checks. An empty string may mean either absent or sent empty.
    get => __pbn__FirstName ?? "";
    set => __pbn__FirstName = value;
  }
  /// <summary>
  /// Assigning an empty string marks the field as present and sends it. Use ResetFirstName to omit
  /// it.
  /// </summary>
  public bool ShouldSerializeFirstName() => __pbn__FirstName != null;
  public void ResetFirstName() => __pbn__FirstName = null;
  private string __pbn__FirstName;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.surname</para>
  /// <para>Optional property surname</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(5, Name = @"surname")]
  [global::System.ComponentModel.DefaultValue("")]
  public string Surname
  {
    get => __pbn__Surname ?? "";
    set => __pbn__Surname = value;
  }
  public bool ShouldSerializeSurname() => __pbn__Surname != null;
  public void ResetSurname() => __pbn__Surname = null;
  private string __pbn__Surname;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.dateOfBirth</para>
  /// <para>Optional property dateOfBirth</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(6, Name = @"dateOfBirth")]
  [global::System.ComponentModel.DefaultValue("")]
  public string DateOfBirth
  {
    // The date is carried as a free string; no format is enforced in this class. It pairs with
    // DateOfBirthValid, field 39.
    get => __pbn__DateOfBirth ?? "";
    set => __pbn__DateOfBirth = value;
  }
  public bool ShouldSerializeDateOfBirth() => __pbn__DateOfBirth != null;
  public void ResetDateOfBirth() => __pbn__DateOfBirth = null;
  private string __pbn__DateOfBirth;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.streetAddress</para>
  /// <para>Optional property streetAddress</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(7, Name = @"streetAddress")]
  [global::System.ComponentModel.DefaultValue("")]
  public string StreetAddress
  {
    // Street, city, country, zip and state each carry their own validity flag, fields 40, 41, 42,
    // 46 and 101.
    get => __pbn__StreetAddress ?? "";
    set => __pbn__StreetAddress = value;
  }
  public bool ShouldSerializeStreetAddress() => __pbn__StreetAddress != null;
  public void ResetStreetAddress() => __pbn__StreetAddress = null;
  private string __pbn__StreetAddress;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.city</para>
  /// <para>Optional property city</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(8, Name = @"city")]
  [global::System.ComponentModel.DefaultValue("")]
  public string City
  {
    get => __pbn__City ?? "";
    set => __pbn__City = value;
  }
  public bool ShouldSerializeCity() => __pbn__City != null;
  public void ResetCity() => __pbn__City = null;
  private string __pbn__City;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.country</para>
  /// <para>Optional property country</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(9, Name = @"country")]
  [global::System.ComponentModel.DefaultValue("")]
  public string Country
  {
    get => __pbn__Country ?? "";
    set => __pbn__Country = value;
  }
  public bool ShouldSerializeCountry() => __pbn__Country != null;
  public void ResetCountry() => __pbn__Country = null;
  private string __pbn__Country;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.phone</para>
  /// <para>Optional property phone</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(10, Name = @"phone")]
  [global::System.ComponentModel.DefaultValue("")]
  public string Phone
  {
    // Pairs with PhoneValid, field 43. Unlike Email, it is logged with Property, so the value
    // appears in logs.
    get => __pbn__Phone ?? "";
    set => __pbn__Phone = value;
  }
  public bool ShouldSerializePhone() => __pbn__Phone != null;
  public void ResetPhone() => __pbn__Phone = null;
  private string __pbn__Phone;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.email</para>
  /// <para>Optional property email</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(11, Name = @"email")]
  [global::System.ComponentModel.DefaultValue("")]
  public string Email
  {
    // The getter returns an empty string when unset, so log and display code never sees null here.
    get => __pbn__Email ?? "";
    set => __pbn__Email = value;
  }
  /// <summary>
  /// Presence decides both whether field 11 is serialized and whether SecureProperty logs it.
  /// </summary>
  public bool ShouldSerializeEmail() => __pbn__Email != null;
  public void ResetEmail() => __pbn__Email = null;
  private string __pbn__Email;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.nationality</para>
  /// <para>Optional property nationality</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(12, Name = @"nationality")]
  [global::System.ComponentModel.DefaultValue("")]
  public string Nationality
  {
    // Pairs with NationalityValid, field 45.
    get => __pbn__Nationality ?? "";
    set => __pbn__Nationality = value;
  }
  public bool ShouldSerializeNationality() => __pbn__Nationality != null;
  public void ResetNationality() => __pbn__Nationality = null;
  private string __pbn__Nationality;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.zip</para>
  /// <para>Optional property zip</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(13, Name = @"zip")]
  [global::System.ComponentModel.DefaultValue("")]
  public string Zip
  {
    get => __pbn__Zip ?? "";
    set => __pbn__Zip = value;
  }
  public bool ShouldSerializeZip() => __pbn__Zip != null;
  public void ResetZip() => __pbn__Zip = null;
  private string __pbn__Zip;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.usTaxCode</para>
  /// <para>Optional property usTaxCode</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(14, Name = @"usTaxCode")]
  [global::System.ComponentModel.DefaultValue("")]
  public string UsTaxCode
  {
    // Pairs with UsTaxCodeValid, field 47. It is a string and reads as an empty string when unset.
    get => __pbn__UsTaxCode ?? "";
    set => __pbn__UsTaxCode = value;
  }
  public bool ShouldSerializeUsTaxCode() => __pbn__UsTaxCode != null;
  public void ResetUsTaxCode() => __pbn__UsTaxCode = null;
  private string __pbn__UsTaxCode;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.userAgreement</para>
  /// <para>Optional property userAgreement</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(15, Name = @"userAgreement")]
  public bool UserAgreement
  {
    // Unset reads as false, the same as an explicit false. ShouldSerializeUserAgreement is the
    // only way to know whether the agreement was answered at all.
    get => __pbn__UserAgreement ?? default;
    set => __pbn__UserAgreement = value;
  }
  /// <summary>
  /// An explicit false is sent on the wire, unlike a never-assigned value.
  /// </summary>
  public bool ShouldSerializeUserAgreement() => __pbn__UserAgreement != null;
  public void ResetUserAgreement() => __pbn__UserAgreement = null;
  private bool? __pbn__UserAgreement;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.riskWarningAcknowledged</para>
  /// <para>Optional property riskWarningAcknowledged</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(16, Name = @"riskWarningAcknowledged")]
  public bool RiskWarningAcknowledged
  {
    // Unset reads as false. Check ShouldSerializeRiskWarningAcknowledged before treating false as
    // a refusal.
    get => __pbn__RiskWarningAcknowledged ?? default;
    set => __pbn__RiskWarningAcknowledged = value;
  }
  public bool ShouldSerializeRiskWarningAcknowledged() => __pbn__RiskWarningAcknowledged != null;
  public void ResetRiskWarningAcknowledged() => __pbn__RiskWarningAcknowledged = null;
  private bool? __pbn__RiskWarningAcknowledged;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.annualIncome</para>
  /// <para>Optional property annualIncome</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(17, Name = @"annualIncome")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidAnnualIncome.ANNUAL_INCOME_NOT_SPECIFIED)]
  public ProtoCIDCtidAnnualIncome AnnualIncome
  {
    // Unset reads as ANNUAL_INCOME_NOT_SPECIFIED. Assigning that same value explicitly still sends
    // field 17.
    get => __pbn__AnnualIncome ?? ProtoCIDCtidAnnualIncome.ANNUAL_INCOME_NOT_SPECIFIED;
    set => __pbn__AnnualIncome = value;
  }
  /// <summary>
  /// This is the rule shared by every enum answer in this message: it is sent only when its backing
  /// nullable is non-null, whatever the value.
  /// </summary>
  public bool ShouldSerializeAnnualIncome() => __pbn__AnnualIncome != null;
  public void ResetAnnualIncome() => __pbn__AnnualIncome = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidAnnualIncome? __pbn__AnnualIncome;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.forexExperienceInYears</para>
  /// <para>Optional property forexExperienceInYears</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(18, Name = @"forexExperienceInYears")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidForexExperienceInYears.FOREX_EXPERIENCE_IN_YEARS_NOT_SPECIFIED)]
  public ProtoCIDCtidForexExperienceInYears ForexExperienceInYears
  {
    get => __pbn__ForexExperienceInYears ?? ProtoCIDCtidForexExperienceInYears.FOREX_EXPERIENCE_IN_YEARS_NOT_SPECIFIED;
    set => __pbn__ForexExperienceInYears = value;
  }
  public bool ShouldSerializeForexExperienceInYears() => __pbn__ForexExperienceInYears != null;
  public void ResetForexExperienceInYears() => __pbn__ForexExperienceInYears = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidForexExperienceInYears? __pbn__ForexExperienceInYears;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.stocksExperienceInYears</para>
  /// <para>Optional property stocksExperienceInYears</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(19, Name = @"stocksExperienceInYears")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidStocksExperienceInYears.STOCKS_EXPERIENCE_IN_YEARS_NOT_SPECIFIED)]
  public ProtoCIDCtidStocksExperienceInYears StocksExperienceInYears
  {
    get => __pbn__StocksExperienceInYears ?? ProtoCIDCtidStocksExperienceInYears.STOCKS_EXPERIENCE_IN_YEARS_NOT_SPECIFIED;
    set => __pbn__StocksExperienceInYears = value;
  }
  public bool ShouldSerializeStocksExperienceInYears() => __pbn__StocksExperienceInYears != null;
  public void ResetStocksExperienceInYears() => __pbn__StocksExperienceInYears = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidStocksExperienceInYears? __pbn__StocksExperienceInYears;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.objective</para>
  /// <para>Optional property objective</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(20, Name = @"objective")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidObjective.OBJECTIVE_NOT_SPECIFIED)]
  public ProtoCIDCtidObjective Objective
  {
    get => __pbn__Objective ?? ProtoCIDCtidObjective.OBJECTIVE_NOT_SPECIFIED;
    set => __pbn__Objective = value;
  }
  public bool ShouldSerializeObjective() => __pbn__Objective != null;
  public void ResetObjective() => __pbn__Objective = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidObjective? __pbn__Objective;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.isUsCitizenForTaxPurpose</para>
  /// <para>Optional property isUsCitizenForTaxPurpose</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(21, Name = @"isUsCitizenForTaxPurpose")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers IsUsCitizenForTaxPurpose
  {
    // The CommonAnswers fields all fall back to COMMON_ANSWERS_NOT_SPECIFIED when absent. This one
    // shares that enum with fields 28, 29, 30, 32, 33, 35, 76, 78, 85, 86 and 87.
    get => __pbn__IsUsCitizenForTaxPurpose ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__IsUsCitizenForTaxPurpose = value;
  }
  public bool ShouldSerializeIsUsCitizenForTaxPurpose() => __pbn__IsUsCitizenForTaxPurpose != null;
  public void ResetIsUsCitizenForTaxPurpose() => __pbn__IsUsCitizenForTaxPurpose = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__IsUsCitizenForTaxPurpose;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.levelOfEducation</para>
  /// <para>Optional property levelOfEducation</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(22, Name = @"levelOfEducation")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidLevelOfEducation.EDUCATION_NOT_SPECIFIED)]
  public ProtoCIDCtidLevelOfEducation LevelOfEducation
  {
    get => __pbn__LevelOfEducation ?? ProtoCIDCtidLevelOfEducation.EDUCATION_NOT_SPECIFIED;
    set => __pbn__LevelOfEducation = value;
  }
  public bool ShouldSerializeLevelOfEducation() => __pbn__LevelOfEducation != null;
  public void ResetLevelOfEducation() => __pbn__LevelOfEducation = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidLevelOfEducation? __pbn__LevelOfEducation;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.totalEstimatedNetWorth</para>
  /// <para>Optional property totalEstimatedNetWorth</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(23, Name = @"totalEstimatedNetWorth")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidTotalEstimatedNetWorth.NET_WORTH_NOT_SPECIFIED)]
  public ProtoCIDCtidTotalEstimatedNetWorth TotalEstimatedNetWorth
  {
    get => __pbn__TotalEstimatedNetWorth ?? ProtoCIDCtidTotalEstimatedNetWorth.NET_WORTH_NOT_SPECIFIED;
    set => __pbn__TotalEstimatedNetWorth = value;
  }
  public bool ShouldSerializeTotalEstimatedNetWorth() => __pbn__TotalEstimatedNetWorth != null;
  public void ResetTotalEstimatedNetWorth() => __pbn__TotalEstimatedNetWorth = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidTotalEstimatedNetWorth? __pbn__TotalEstimatedNetWorth;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.employmentStatus</para>
  /// <para>Optional property employmentStatus</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(24, Name = @"employmentStatus")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidEmploymentStatus.EMPLOYMENT_NOT_SPECIFIED)]
  public ProtoCIDCtidEmploymentStatus EmploymentStatus
  {
    get => __pbn__EmploymentStatus ?? ProtoCIDCtidEmploymentStatus.EMPLOYMENT_NOT_SPECIFIED;
    set => __pbn__EmploymentStatus = value;
  }
  public bool ShouldSerializeEmploymentStatus() => __pbn__EmploymentStatus != null;
  public void ResetEmploymentStatus() => __pbn__EmploymentStatus = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidEmploymentStatus? __pbn__EmploymentStatus;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.amountOfForexTradesLast12Months</para>
  /// <para>Optional property amountOfForexTradesLast12Months</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(25, Name = @"amountOfForexTradesLast12Months")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidAmountOfForexTradesLast12Months.FOREX_TRADES_NOT_SPECIFIED)]
  public ProtoCIDCtidAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months
  {
    get => __pbn__AmountOfForexTradesLast12Months ?? ProtoCIDCtidAmountOfForexTradesLast12Months.FOREX_TRADES_NOT_SPECIFIED;
    set => __pbn__AmountOfForexTradesLast12Months = value;
  }
  public bool ShouldSerializeAmountOfForexTradesLast12Months() => __pbn__AmountOfForexTradesLast12Months != null;
  public void ResetAmountOfForexTradesLast12Months() => __pbn__AmountOfForexTradesLast12Months = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidAmountOfForexTradesLast12Months? __pbn__AmountOfForexTradesLast12Months;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.amountOfStocksTradesLast12Months</para>
  /// <para>Optional property amountOfStocksTradesLast12Months</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(26, Name = @"amountOfStocksTradesLast12Months")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidAmountOfStocksTradesLast12Months.STOCKS_TRADES_NOT_SPECIFIED)]
  public ProtoCIDCtidAmountOfStocksTradesLast12Months AmountOfStocksTradesLast12Months
  {
    get => __pbn__AmountOfStocksTradesLast12Months ?? ProtoCIDCtidAmountOfStocksTradesLast12Months.STOCKS_TRADES_NOT_SPECIFIED;
    set => __pbn__AmountOfStocksTradesLast12Months = value;
  }
  public bool ShouldSerializeAmountOfStocksTradesLast12Months() => __pbn__AmountOfStocksTradesLast12Months != null;
  public void ResetAmountOfStocksTradesLast12Months() => __pbn__AmountOfStocksTradesLast12Months = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidAmountOfStocksTradesLast12Months? __pbn__AmountOfStocksTradesLast12Months;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.averageValueSizePerTransaction</para>
  /// <para>Optional property averageValueSizePerTransaction</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(27, Name = @"averageValueSizePerTransaction")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidAverageValueSizePerTransaction.AVG_VALUE_NOT_SPECIFIED)]
  public ProtoCIDCtidAverageValueSizePerTransaction AverageValueSizePerTransaction
  {
    get => __pbn__AverageValueSizePerTransaction ?? ProtoCIDCtidAverageValueSizePerTransaction.AVG_VALUE_NOT_SPECIFIED;
    set => __pbn__AverageValueSizePerTransaction = value;
  }
  public bool ShouldSerializeAverageValueSizePerTransaction() => __pbn__AverageValueSizePerTransaction != null;
  public void ResetAverageValueSizePerTransaction() => __pbn__AverageValueSizePerTransaction = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidAverageValueSizePerTransaction? __pbn__AverageValueSizePerTransaction;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.areDerivativeProductsSuitable</para>
  /// <para>Optional property areDerivativeProductsSuitable</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(28, Name = @"areDerivativeProductsSuitable")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers AreDerivativeProductsSuitable
  {
    get => __pbn__AreDerivativeProductsSuitable ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__AreDerivativeProductsSuitable = value;
  }
  public bool ShouldSerializeAreDerivativeProductsSuitable() => __pbn__AreDerivativeProductsSuitable != null;
  public void ResetAreDerivativeProductsSuitable() => __pbn__AreDerivativeProductsSuitable = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__AreDerivativeProductsSuitable;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.isFinancialExperienceDeclared</para>
  /// <para>Optional property isFinancialExperienceDeclared</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(29, Name = @"isFinancialExperienceDeclared")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers IsFinancialExperienceDeclared
  {
    get => __pbn__IsFinancialExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__IsFinancialExperienceDeclared = value;
  }
  public bool ShouldSerializeIsFinancialExperienceDeclared() => __pbn__IsFinancialExperienceDeclared != null;
  public void ResetIsFinancialExperienceDeclared() => __pbn__IsFinancialExperienceDeclared = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__IsFinancialExperienceDeclared;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.riskWarning</para>
  /// <para>Optional property riskWarning</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(30, Name = @"riskWarning")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers RiskWarning
  {
    get => __pbn__RiskWarning ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__RiskWarning = value;
  }
  public bool ShouldSerializeRiskWarning() => __pbn__RiskWarning != null;
  public void ResetRiskWarning() => __pbn__RiskWarning = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__RiskWarning;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.sourceOfIncome</para>
  /// <para>Optional property sourceOfIncome</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(31, Name = @"sourceOfIncome")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidSourceOfIncome.INCOME_NOT_SPECIFIED)]
  public ProtoCIDCtidSourceOfIncome SourceOfIncome
  {
    get => __pbn__SourceOfIncome ?? ProtoCIDCtidSourceOfIncome.INCOME_NOT_SPECIFIED;
    set => __pbn__SourceOfIncome = value;
  }
  public bool ShouldSerializeSourceOfIncome() => __pbn__SourceOfIncome != null;
  public void ResetSourceOfIncome() => __pbn__SourceOfIncome = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidSourceOfIncome? __pbn__SourceOfIncome;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.isForexExperienceDeclared</para>
  /// <para>Optional property isForexExperienceDeclared</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(32, Name = @"isForexExperienceDeclared")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers IsForexExperienceDeclared
  {
    get => __pbn__IsForexExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__IsForexExperienceDeclared = value;
  }
  public bool ShouldSerializeIsForexExperienceDeclared() => __pbn__IsForexExperienceDeclared != null;
  public void ResetIsForexExperienceDeclared() => __pbn__IsForexExperienceDeclared = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__IsForexExperienceDeclared;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.isStocksExperienceDeclared</para>
  /// <para>Optional property isStocksExperienceDeclared</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(33, Name = @"isStocksExperienceDeclared")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers IsStocksExperienceDeclared
  {
    get => __pbn__IsStocksExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__IsStocksExperienceDeclared = value;
  }
  public bool ShouldSerializeIsStocksExperienceDeclared() => __pbn__IsStocksExperienceDeclared != null;
  public void ResetIsStocksExperienceDeclared() => __pbn__IsStocksExperienceDeclared = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__IsStocksExperienceDeclared;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.financialExperienceDetails</para>
  /// <para>Optional property financialExperienceDetails</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(34, Name = @"financialExperienceDetails")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidFinancialExperienceDetails.FINANCIAL_EXPERIENCE_DETAILS_NOT_SPECIFIED)]
  public ProtoCIDCtidFinancialExperienceDetails FinancialExperienceDetails
  {
    // Pairs with FinancialExperienceDetailsValid, field 67.
    get => __pbn__FinancialExperienceDetails ?? ProtoCIDCtidFinancialExperienceDetails.FINANCIAL_EXPERIENCE_DETAILS_NOT_SPECIFIED;
    set => __pbn__FinancialExperienceDetails = value;
  }
  public bool ShouldSerializeFinancialExperienceDetails() => __pbn__FinancialExperienceDetails != null;
  public void ResetFinancialExperienceDetails() => __pbn__FinancialExperienceDetails = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidFinancialExperienceDetails? __pbn__FinancialExperienceDetails;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.isAppropriatenessTestPassed</para>
  /// <para>Optional property isAppropriatenessTestPassed</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(35, Name = @"isAppropriatenessTestPassed")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers IsAppropriatenessTestPassed
  {
    // Unset reads as COMMON_ANSWERS_NOT_SPECIFIED, not as a failed test. Check presence before
    // treating this as a result.
    get => __pbn__IsAppropriatenessTestPassed ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__IsAppropriatenessTestPassed = value;
  }
  public bool ShouldSerializeIsAppropriatenessTestPassed() => __pbn__IsAppropriatenessTestPassed != null;
  public void ResetIsAppropriatenessTestPassed() => __pbn__IsAppropriatenessTestPassed = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__IsAppropriatenessTestPassed;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.employmentArea</para>
  /// <para>Optional property employmentArea</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(36, Name = @"employmentArea")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidEmploymentArea.EMPLOYMENT_AREA_NOT_SPECIFIED)]
  public ProtoCIDCtidEmploymentArea EmploymentArea
  {
    // Pairs with EmploymentAreaValid, field 69. The free-text detail lives in
    // EmploymentAreaDetails, field 71.
    get => __pbn__EmploymentArea ?? ProtoCIDCtidEmploymentArea.EMPLOYMENT_AREA_NOT_SPECIFIED;
    set => __pbn__EmploymentArea = value;
  }
  public bool ShouldSerializeEmploymentArea() => __pbn__EmploymentArea != null;
  public void ResetEmploymentArea() => __pbn__EmploymentArea = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidEmploymentArea? __pbn__EmploymentArea;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.firstNameValid</para>
  /// <para>Optional property firstName validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(37, Name = @"firstNameValid")]
  public bool FirstNameValid
  {
    // Each *Valid flag pairs with the answer of the same stem. Unset reads as false, so a missing
    // flag looks like a failed check unless ShouldSerializeFirstNameValid is consulted.
    get => __pbn__FirstNameValid ?? default;
    set => __pbn__FirstNameValid = value;
  }
  /// <summary>
  /// A flag is sent only when explicitly assigned. Set it together with its answer so that both
  /// appear in the message.
  /// </summary>
  public bool ShouldSerializeFirstNameValid() => __pbn__FirstNameValid != null;
  public void ResetFirstNameValid() => __pbn__FirstNameValid = null;
  private bool? __pbn__FirstNameValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.surnameValid</para>
  /// <para>Optional property surname validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(38, Name = @"surnameValid")]
  public bool SurnameValid
  {
    get => __pbn__SurnameValid ?? default;
    set => __pbn__SurnameValid = value;
  }
  public bool ShouldSerializeSurnameValid() => __pbn__SurnameValid != null;
  public void ResetSurnameValid() => __pbn__SurnameValid = null;
  private bool? __pbn__SurnameValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.dateOfBirthValid</para>
  /// <para>Optional property dateOfBirth validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(39, Name = @"dateOfBirthValid")]
  public bool DateOfBirthValid
  {
    get => __pbn__DateOfBirthValid ?? default;
    set => __pbn__DateOfBirthValid = value;
  }
  public bool ShouldSerializeDateOfBirthValid() => __pbn__DateOfBirthValid != null;
  public void ResetDateOfBirthValid() => __pbn__DateOfBirthValid = null;
  private bool? __pbn__DateOfBirthValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.streetAddressValid</para>
  /// <para>Optional property streetAddress validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(40, Name = @"streetAddressValid")]
  public bool StreetAddressValid
  {
    get => __pbn__StreetAddressValid ?? default;
    set => __pbn__StreetAddressValid = value;
  }
  public bool ShouldSerializeStreetAddressValid() => __pbn__StreetAddressValid != null;
  public void ResetStreetAddressValid() => __pbn__StreetAddressValid = null;
  private bool? __pbn__StreetAddressValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.cityValid</para>
  /// <para>Optional property city validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(41, Name = @"cityValid")]
  public bool CityValid
  {
    get => __pbn__CityValid ?? default;
    set => __pbn__CityValid = value;
  }
  public bool ShouldSerializeCityValid() => __pbn__CityValid != null;
  public void ResetCityValid() => __pbn__CityValid = null;
  private bool? __pbn__CityValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.countryValid</para>
  /// <para>Optional property country validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(42, Name = @"countryValid")]
  public bool CountryValid
  {
    get => __pbn__CountryValid ?? default;
    set => __pbn__CountryValid = value;
  }
  public bool ShouldSerializeCountryValid() => __pbn__CountryValid != null;
  public void ResetCountryValid() => __pbn__CountryValid = null;
  private bool? __pbn__CountryValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.phoneValid</para>
  /// <para>Optional property phone validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(43, Name = @"phoneValid")]
  public bool PhoneValid
  {
    get => __pbn__PhoneValid ?? default;
    set => __pbn__PhoneValid = value;
  }
  public bool ShouldSerializePhoneValid() => __pbn__PhoneValid != null;
  public void ResetPhoneValid() => __pbn__PhoneValid = null;
  private bool? __pbn__PhoneValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.emailValid</para>
  /// <para>Optional property email validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(44, Name = @"emailValid")]
  public bool EmailValid
  {
    get => __pbn__EmailValid ?? default;
    set => __pbn__EmailValid = value;
  }
  public bool ShouldSerializeEmailValid() => __pbn__EmailValid != null;
  public void ResetEmailValid() => __pbn__EmailValid = null;
  private bool? __pbn__EmailValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.nationalityValid</para>
  /// <para>Optional property nationality validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(45, Name = @"nationalityValid")]
  public bool NationalityValid
  {
    get => __pbn__NationalityValid ?? default;
    set => __pbn__NationalityValid = value;
  }
  public bool ShouldSerializeNationalityValid() => __pbn__NationalityValid != null;
  public void ResetNationalityValid() => __pbn__NationalityValid = null;
  private bool? __pbn__NationalityValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.zipValid</para>
  /// <para>Optional property zip validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(46, Name = @"zipValid")]
  public bool ZipValid
  {
    get => __pbn__ZipValid ?? default;
    set => __pbn__ZipValid = value;
  }
  public bool ShouldSerializeZipValid() => __pbn__ZipValid != null;
  public void ResetZipValid() => __pbn__ZipValid = null;
  private bool? __pbn__ZipValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.usTaxCodeValid</para>
  /// <para>Optional property usTaxCode validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(47, Name = @"usTaxCodeValid")]
  public bool UsTaxCodeValid
  {
    get => __pbn__UsTaxCodeValid ?? default;
    set => __pbn__UsTaxCodeValid = value;
  }
  public bool ShouldSerializeUsTaxCodeValid() => __pbn__UsTaxCodeValid != null;
  public void ResetUsTaxCodeValid() => __pbn__UsTaxCodeValid = null;
  private bool? __pbn__UsTaxCodeValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.userAgreementValid</para>
  /// <para>Optional property userAgreement validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(48, Name = @"userAgreementValid")]
  public bool UserAgreementValid
  {
    // Validity for the boolean UserAgreement, field 15.
    get => __pbn__UserAgreementValid ?? default;
    set => __pbn__UserAgreementValid = value;
  }
  public bool ShouldSerializeUserAgreementValid() => __pbn__UserAgreementValid != null;
  public void ResetUserAgreementValid() => __pbn__UserAgreementValid = null;
  private bool? __pbn__UserAgreementValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.riskWarningAcknowledgedValid</para>
  /// <para>Optional property riskWarningAcknowledged validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(49, Name = @"riskWarningAcknowledgedValid")]
  public bool RiskWarningAcknowledgedValid
  {
    // Validity for the boolean RiskWarningAcknowledged, field 16, not for the RiskWarning answer,
    // field 30.
    get => __pbn__RiskWarningAcknowledgedValid ?? default;
    set => __pbn__RiskWarningAcknowledgedValid = value;
  }
  public bool ShouldSerializeRiskWarningAcknowledgedValid() => __pbn__RiskWarningAcknowledgedValid != null;
  public void ResetRiskWarningAcknowledgedValid() => __pbn__RiskWarningAcknowledgedValid = null;
  private bool? __pbn__RiskWarningAcknowledgedValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.annualIncomeValid</para>
  /// <para>Optional property annualIncome validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(50, Name = @"annualIncomeValid")]
  public bool AnnualIncomeValid
  {
    get => __pbn__AnnualIncomeValid ?? default;
    set => __pbn__AnnualIncomeValid = value;
  }
  public bool ShouldSerializeAnnualIncomeValid() => __pbn__AnnualIncomeValid != null;
  public void ResetAnnualIncomeValid() => __pbn__AnnualIncomeValid = null;
  private bool? __pbn__AnnualIncomeValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.forexExperienceInYearsValid</para>
  /// <para>Optional property forexExperienceInYears validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(51, Name = @"forexExperienceInYearsValid")]
  public bool ForexExperienceInYearsValid
  {
    get => __pbn__ForexExperienceInYearsValid ?? default;
    set => __pbn__ForexExperienceInYearsValid = value;
  }
  public bool ShouldSerializeForexExperienceInYearsValid() => __pbn__ForexExperienceInYearsValid != null;
  public void ResetForexExperienceInYearsValid() => __pbn__ForexExperienceInYearsValid = null;
  private bool? __pbn__ForexExperienceInYearsValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.stocksExperienceInYearsValid</para>
  /// <para>Optional property stocksExperienceInYears validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(52, Name = @"stocksExperienceInYearsValid")]
  public bool StocksExperienceInYearsValid
  {
    get => __pbn__StocksExperienceInYearsValid ?? default;
    set => __pbn__StocksExperienceInYearsValid = value;
  }
  public bool ShouldSerializeStocksExperienceInYearsValid() => __pbn__StocksExperienceInYearsValid != null;
  public void ResetStocksExperienceInYearsValid() => __pbn__StocksExperienceInYearsValid = null;
  private bool? __pbn__StocksExperienceInYearsValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.objectiveValid</para>
  /// <para>Optional property objective validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(53, Name = @"objectiveValid")]
  public bool ObjectiveValid
  {
    get => __pbn__ObjectiveValid ?? default;
    set => __pbn__ObjectiveValid = value;
  }
  public bool ShouldSerializeObjectiveValid() => __pbn__ObjectiveValid != null;
  public void ResetObjectiveValid() => __pbn__ObjectiveValid = null;
  private bool? __pbn__ObjectiveValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.isUsCitizenForTaxPurposeValid</para>
  /// <para>Optional property isUsCitizenForTaxPurpose validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(54, Name = @"isUsCitizenForTaxPurposeValid")]
  public bool IsUsCitizenForTaxPurposeValid
  {
    get => __pbn__IsUsCitizenForTaxPurposeValid ?? default;
    set => __pbn__IsUsCitizenForTaxPurposeValid = value;
  }
  public bool ShouldSerializeIsUsCitizenForTaxPurposeValid() => __pbn__IsUsCitizenForTaxPurposeValid != null;
  public void ResetIsUsCitizenForTaxPurposeValid() => __pbn__IsUsCitizenForTaxPurposeValid = null;
  private bool? __pbn__IsUsCitizenForTaxPurposeValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.levelOfEducationValid</para>
  /// <para>Optional property levelOfEducation validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(55)]
  public bool LevelOfEducationValid
  {
    // This validity flag pairs with levelOfEducation, field 22. It is serialized as field 55 like
    // any other; only its attribute carries no explicit Name.
    get => __pbn__LevelOfEducationValid ?? default;
    set => __pbn__LevelOfEducationValid = value;
  }
  public bool ShouldSerializeLevelOfEducationValid() => __pbn__LevelOfEducationValid != null;
  public void ResetLevelOfEducationValid() => __pbn__LevelOfEducationValid = null;
  private bool? __pbn__LevelOfEducationValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.totalEstimatedNetWorthValid</para>
  /// <para>Optional property totalEstimatedNetWorth validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(56, Name = @"totalEstimatedNetWorthValid")]
  public bool TotalEstimatedNetWorthValid
  {
    get => __pbn__TotalEstimatedNetWorthValid ?? default;
    set => __pbn__TotalEstimatedNetWorthValid = value;
  }
  public bool ShouldSerializeTotalEstimatedNetWorthValid() => __pbn__TotalEstimatedNetWorthValid != null;
  public void ResetTotalEstimatedNetWorthValid() => __pbn__TotalEstimatedNetWorthValid = null;
  private bool? __pbn__TotalEstimatedNetWorthValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.employmentStatusValid</para>
  /// <para>Optional property employmentStatus validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(57, Name = @"employmentStatusValid")]
  public bool EmploymentStatusValid
  {
    get => __pbn__EmploymentStatusValid ?? default;
    set => __pbn__EmploymentStatusValid = value;
  }
  public bool ShouldSerializeEmploymentStatusValid() => __pbn__EmploymentStatusValid != null;
  public void ResetEmploymentStatusValid() => __pbn__EmploymentStatusValid = null;
  private bool? __pbn__EmploymentStatusValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.amountOfForexTradesLast12MonthsValid</para>
  /// <para>Optional property amountOfForexTradesLast12Months validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(58, Name = @"amountOfForexTradesLast12MonthsValid")]
  public bool AmountOfForexTradesLast12MonthsValid
  {
    get => __pbn__AmountOfForexTradesLast12MonthsValid ?? default;
    set => __pbn__AmountOfForexTradesLast12MonthsValid = value;
  }
  public bool ShouldSerializeAmountOfForexTradesLast12MonthsValid() => __pbn__AmountOfForexTradesLast12MonthsValid != null;
  public void ResetAmountOfForexTradesLast12MonthsValid() => __pbn__AmountOfForexTradesLast12MonthsValid = null;
  private bool? __pbn__AmountOfForexTradesLast12MonthsValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.amountOfStocksTradesLast12MonthsValid</para>
  /// <para>Optional property amountOfStocksTradesLast12Months validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(59, Name = @"amountOfStocksTradesLast12MonthsValid")]
  public bool AmountOfStocksTradesLast12MonthsValid
  {
    get => __pbn__AmountOfStocksTradesLast12MonthsValid ?? default;
    set => __pbn__AmountOfStocksTradesLast12MonthsValid = value;
  }
  public bool ShouldSerializeAmountOfStocksTradesLast12MonthsValid() => __pbn__AmountOfStocksTradesLast12MonthsValid != null;
  public void ResetAmountOfStocksTradesLast12MonthsValid() => __pbn__AmountOfStocksTradesLast12MonthsValid = null;
  private bool? __pbn__AmountOfStocksTradesLast12MonthsValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.averageValueSizePerTransactionValid</para>
  /// <para>Optional property averageValueSizePerTransaction validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(60, Name = @"averageValueSizePerTransactionValid")]
  public bool AverageValueSizePerTransactionValid
  {
    get => __pbn__AverageValueSizePerTransactionValid ?? default;
    set => __pbn__AverageValueSizePerTransactionValid = value;
  }
  public bool ShouldSerializeAverageValueSizePerTransactionValid() => __pbn__AverageValueSizePerTransactionValid != null;
  public void ResetAverageValueSizePerTransactionValid() => __pbn__AverageValueSizePerTransactionValid = null;
  private bool? __pbn__AverageValueSizePerTransactionValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.areDerivativeProductsSuitableValid</para>
  /// <para>Optional property areDerivativeProductsSuitable validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(61, Name = @"areDerivativeProductsSuitableValid")]
  public bool AreDerivativeProductsSuitableValid
  {
    get => __pbn__AreDerivativeProductsSuitableValid ?? default;
    set => __pbn__AreDerivativeProductsSuitableValid = value;
  }
  public bool ShouldSerializeAreDerivativeProductsSuitableValid() => __pbn__AreDerivativeProductsSuitableValid != null;
  public void ResetAreDerivativeProductsSuitableValid() => __pbn__AreDerivativeProductsSuitableValid = null;
  private bool? __pbn__AreDerivativeProductsSuitableValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.isFinancialExperienceDeclaredValid</para>
  /// <para>Optional property isFinancialExperienceDeclared validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(62, Name = @"isFinancialExperienceDeclaredValid")]
  public bool IsFinancialExperienceDeclaredValid
  {
    get => __pbn__IsFinancialExperienceDeclaredValid ?? default;
    set => __pbn__IsFinancialExperienceDeclaredValid = value;
  }
  public bool ShouldSerializeIsFinancialExperienceDeclaredValid() => __pbn__IsFinancialExperienceDeclaredValid != null;
  public void ResetIsFinancialExperienceDeclaredValid() => __pbn__IsFinancialExperienceDeclaredValid = null;
  private bool? __pbn__IsFinancialExperienceDeclaredValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.riskWarningValid</para>
  /// <para>Optional property riskWarning validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(63, Name = @"riskWarningValid")]
  public bool RiskWarningValid
  {
    get => __pbn__RiskWarningValid ?? default;
    // Validity for the riskWarning answer, field 30. Acknowledgement has its own flag,
    // RiskWarningAcknowledgedValid, field 49.
    set => __pbn__RiskWarningValid = value;
  }
  public bool ShouldSerializeRiskWarningValid() => __pbn__RiskWarningValid != null;
  public void ResetRiskWarningValid() => __pbn__RiskWarningValid = null;
  private bool? __pbn__RiskWarningValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.sourceOfIncomeValid</para>
  /// <para>Optional property sourceOfIncome validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(64, Name = @"sourceOfIncomeValid")]
  public bool SourceOfIncomeValid
  {
    get => __pbn__SourceOfIncomeValid ?? default;
    // Pairs with sourceOfIncome, field 31. Unset reads as false.
    set => __pbn__SourceOfIncomeValid = value;
  }
  public bool ShouldSerializeSourceOfIncomeValid() => __pbn__SourceOfIncomeValid != null;
  public void ResetSourceOfIncomeValid() => __pbn__SourceOfIncomeValid = null;
  private bool? __pbn__SourceOfIncomeValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.isForexExperienceDeclaredValid</para>
  /// <para>Optional property isForexExperienceDeclared validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(65, Name = @"isForexExperienceDeclaredValid")]
  public bool IsForexExperienceDeclaredValid
  {
    get => __pbn__IsForexExperienceDeclaredValid ?? default;
    set => __pbn__IsForexExperienceDeclaredValid = value;
  }
  public bool ShouldSerializeIsForexExperienceDeclaredValid() => __pbn__IsForexExperienceDeclaredValid != null;
  public void ResetIsForexExperienceDeclaredValid() => __pbn__IsForexExperienceDeclaredValid = null;
  private bool? __pbn__IsForexExperienceDeclaredValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.isStocksExperienceDeclaredValid</para>
  /// <para>Optional property isStocksExperienceDeclared validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(66, Name = @"isStocksExperienceDeclaredValid")]
  public bool IsStocksExperienceDeclaredValid
  {
    get => __pbn__IsStocksExperienceDeclaredValid ?? default;
    set => __pbn__IsStocksExperienceDeclaredValid = value;
  }
  public bool ShouldSerializeIsStocksExperienceDeclaredValid() => __pbn__IsStocksExperienceDeclaredValid != null;
  public void ResetIsStocksExperienceDeclaredValid() => __pbn__IsStocksExperienceDeclaredValid = null;
  private bool? __pbn__IsStocksExperienceDeclaredValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.financialExperienceDetailsValid</para>
  /// <para>Optional property financialExperienceDetails validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(67, Name = @"financialExperienceDetailsValid")]
  public bool FinancialExperienceDetailsValid
  {
    get => __pbn__FinancialExperienceDetailsValid ?? default;
    set => __pbn__FinancialExperienceDetailsValid = value;
  }
  public bool ShouldSerializeFinancialExperienceDetailsValid() => __pbn__FinancialExperienceDetailsValid != null;
  public void ResetFinancialExperienceDetailsValid() => __pbn__FinancialExperienceDetailsValid = null;
  private bool? __pbn__FinancialExperienceDetailsValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.isAppropriatenessTestPassedValid</para>
  /// <para>Optional property isAppropriatenessTestPassed validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(68, Name = @"isAppropriatenessTestPassedValid")]
  public bool IsAppropriatenessTestPassedValid
  {
    get => __pbn__IsAppropriatenessTestPassedValid ?? default;
    set => __pbn__IsAppropriatenessTestPassedValid = value;
  }
  public bool ShouldSerializeIsAppropriatenessTestPassedValid() => __pbn__IsAppropriatenessTestPassedValid != null;
  public void ResetIsAppropriatenessTestPassedValid() => __pbn__IsAppropriatenessTestPassedValid = null;
  private bool? __pbn__IsAppropriatenessTestPassedValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.employmentAreaValid</para>
  /// <para>Optional property employmentArea validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(69, Name = @"employmentAreaValid")]
  public bool EmploymentAreaValid
  {
    get => __pbn__EmploymentAreaValid ?? default;
    set => __pbn__EmploymentAreaValid = value;
  }
  public bool ShouldSerializeEmploymentAreaValid() => __pbn__EmploymentAreaValid != null;
  public void ResetEmploymentAreaValid() => __pbn__EmploymentAreaValid = null;
  private bool? __pbn__EmploymentAreaValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.status</para>
  /// <para>MIRINEX will not verify whether ask for change to VERIFIED status is valid, it has to be confirmed by Back-Office stuff.</para>
  /// <para>On its own, MIRINEX won't move KYC status to VERIFIED status</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(70, Name = @"status")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKYCStatus.KYC_STATUS_DRAFT)]
  public ProtoCIDCtidKYCStatus Status
  {
    // An unset status reads as KYC_STATUS_DRAFT. Code that checks Status alone cannot tell a draft
    // that was sent from a status that was never sent; use ShouldSerializeStatus for that.
    get => __pbn__Status ?? ProtoCIDCtidKYCStatus.KYC_STATUS_DRAFT;
    set => __pbn__Status = value;
  }
  public bool ShouldSerializeStatus() => __pbn__Status != null;
  public void ResetStatus() => __pbn__Status = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKYCStatus? __pbn__Status;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.employmentAreaDetails</para>
  /// <para>Optional property employmentAreaDetails</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(71, Name = @"employmentAreaDetails")]
  [global::System.ComponentModel.DefaultValue("")]
  public string EmploymentAreaDetails
  {
    // Free-text companion to EmploymentArea, field 36. It reads as an empty string when absent.
    get => __pbn__EmploymentAreaDetails ?? "";
    set => __pbn__EmploymentAreaDetails = value;
  }
  public bool ShouldSerializeEmploymentAreaDetails() => __pbn__EmploymentAreaDetails != null;
  public void ResetEmploymentAreaDetails() => __pbn__EmploymentAreaDetails = null;
  private string __pbn__EmploymentAreaDetails;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.employmentAreaDetailsValid</para>
  /// <para>Optional property employmentAreaDetails validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(72, Name = @"employmentAreaDetailsValid")]
  public bool EmploymentAreaDetailsValid
  {
    // Validity flag for the employmentAreaDetails text, field 71, not for the EmploymentArea enum.
    // That enum has its own flag, EmploymentAreaValid, field 69.
    get => __pbn__EmploymentAreaDetailsValid ?? default;
    set => __pbn__EmploymentAreaDetailsValid = value;
  }
  public bool ShouldSerializeEmploymentAreaDetailsValid() => __pbn__EmploymentAreaDetailsValid != null;
  public void ResetEmploymentAreaDetailsValid() => __pbn__EmploymentAreaDetailsValid = null;
  private bool? __pbn__EmploymentAreaDetailsValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.desiredAccountLeverage</para>
  /// <para>Optional property desiredAccountLeverage</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(73, Name = @"desiredAccountLeverage")]
  [global::System.ComponentModel.DefaultValue("")]
  public string DesiredAccountLeverage
  {
    // The leverage is carried here as a string, separately from the numeric DesiredLeverageInCents
    // in field 80. The two are set and validated independently.
    get => __pbn__DesiredAccountLeverage ?? "";
    set => __pbn__DesiredAccountLeverage = value;
  }
  public bool ShouldSerializeDesiredAccountLeverage() => __pbn__DesiredAccountLeverage != null;
  public void ResetDesiredAccountLeverage() => __pbn__DesiredAccountLeverage = null;
  private string __pbn__DesiredAccountLeverage;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.desiredAccountLeverageValid</para>
  /// <para>Optional property desiredAccountLeverage validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(74, Name = @"desiredAccountLeverageValid")]
  public bool DesiredAccountLeverageValid
  {
    // Validity for the string DesiredAccountLeverage, field 73. The cents value has its own flag,
    // field 81, which defaults to true.
    get => __pbn__DesiredAccountLeverageValid ?? default;
    set => __pbn__DesiredAccountLeverageValid = value;
  }
  public bool ShouldSerializeDesiredAccountLeverageValid() => __pbn__DesiredAccountLeverageValid != null;
  public void ResetDesiredAccountLeverageValid() => __pbn__DesiredAccountLeverageValid = null;
  private bool? __pbn__DesiredAccountLeverageValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.brokerNote</para>
  /// <para>Optional property brokerNote</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(75, Name = @"brokerNote")]
  [global::System.ComponentModel.DefaultValue("")]
  public string BrokerNote
  {
    // This note does not appear in the validity list. Unlike most text fields, it has no paired
    // *Valid member.
    get => __pbn__BrokerNote ?? "";
    set => __pbn__BrokerNote = value;
  }
  public bool ShouldSerializeBrokerNote() => __pbn__BrokerNote != null;
  public void ResetBrokerNote() => __pbn__BrokerNote = null;
  private string __pbn__BrokerNote;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.experienceInForex</para>
  /// <para>Optional property experienceInForex</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(76, Name = @"experienceInForex")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers ExperienceInForex
  {
    // A CommonAnswers value, separate from ForexExperienceInYears, field 18, and from
    // IsForexExperienceDeclared, field 32. Each of these is set on its own.
    get => __pbn__ExperienceInForex ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__ExperienceInForex = value;
  }
  public bool ShouldSerializeExperienceInForex() => __pbn__ExperienceInForex != null;
  public void ResetExperienceInForex() => __pbn__ExperienceInForex = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__ExperienceInForex;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.experienceInForexValid</para>
  /// <para>Optional property experienceInForex validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(77, Name = @"experienceInForexValid")]
  public bool ExperienceInForexValid
  {
    get => __pbn__ExperienceInForexValid ?? default;
    set => __pbn__ExperienceInForexValid = value;
  }
  public bool ShouldSerializeExperienceInForexValid() => __pbn__ExperienceInForexValid != null;
  public void ResetExperienceInForexValid() => __pbn__ExperienceInForexValid = null;
  private bool? __pbn__ExperienceInForexValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.experienceDeclared</para>
  /// <para>Optional property experienceDeclared</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(78, Name = @"experienceDeclared")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers ExperienceDeclared
  {
    // A CommonAnswers value that stands beside the specific IsFinancial, IsForex and IsStocks
    // declarations. Nothing here keeps them consistent.
    get => __pbn__ExperienceDeclared ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__ExperienceDeclared = value;
  }
  public bool ShouldSerializeExperienceDeclared() => __pbn__ExperienceDeclared != null;
  public void ResetExperienceDeclared() => __pbn__ExperienceDeclared = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__ExperienceDeclared;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.experienceDeclaredValid</para>
  /// <para>Optional property experienceDeclared validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(79, Name = @"experienceDeclaredValid")]
  public bool ExperienceDeclaredValid
  {
    get => __pbn__ExperienceDeclaredValid ?? default;
    set => __pbn__ExperienceDeclaredValid = value;
  }
  public bool ShouldSerializeExperienceDeclaredValid() => __pbn__ExperienceDeclaredValid != null;
  public void ResetExperienceDeclaredValid() => __pbn__ExperienceDeclaredValid = null;
  private bool? __pbn__ExperienceDeclaredValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.desiredLeverageInCents</para>
  /// <para>Optional property desiredLeverageInCents</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(80, Name = @"desiredLeverageInCents")]
  public long DesiredLeverageInCents
  {
    // The value is carried as a long, in cents, per the name. An unset field reads as 0, which
    // cannot be told apart from an explicit 0 without ShouldSerializeDesiredLeverageInCents.
    get => __pbn__DesiredLeverageInCents ?? default;
    set => __pbn__DesiredLeverageInCents = value;
  }
  public bool ShouldSerializeDesiredLeverageInCents() => __pbn__DesiredLeverageInCents != null;
  public void ResetDesiredLeverageInCents() => __pbn__DesiredLeverageInCents = null;
  private long? __pbn__DesiredLeverageInCents;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.desiredLeverageInCentsValid</para>
  /// <para>Optional property desiredLeverageInCents validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(81, Name = @"desiredLeverageInCentsValid")]
  [global::System.ComponentModel.DefaultValue(true)]
  public bool DesiredLeverageInCentsValid
  {
    // This is the only validity flag whose unset value reads as true. Every other *Valid flag
    // reads as false when absent. A message that omits field 81 is therefore treated as having a
    // valid desiredLeverageInCents.
    get => __pbn__DesiredLeverageInCentsValid ?? true;
    set => __pbn__DesiredLeverageInCentsValid = value;
  }
  /// <summary>
  /// The flag is still sent only when explicitly assigned. Assigning true makes field 81 appear on
  /// the wire even though it equals the default.
  /// </summary>
  public bool ShouldSerializeDesiredLeverageInCentsValid() => __pbn__DesiredLeverageInCentsValid != null;
  public void ResetDesiredLeverageInCentsValid() => __pbn__DesiredLeverageInCentsValid = null;
  private bool? __pbn__DesiredLeverageInCentsValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.financialInstrumentExperience</para>
  /// <para>Optional property financialInstrumentExperience</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(82, Name = @"financialInstrumentExperience")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidFinancialInstrumentExperience.FINANCIAL_INSTRUMENT_NOT_SPECIFIED)]
  public ProtoCIDCtidFinancialInstrumentExperience FinancialInstrumentExperience
  {
    // Pairs with FinancialInstrumentExperienceValid, field 89.
    get => __pbn__FinancialInstrumentExperience ?? ProtoCIDCtidFinancialInstrumentExperience.FINANCIAL_INSTRUMENT_NOT_SPECIFIED;
    set => __pbn__FinancialInstrumentExperience = value;
  }
  public bool ShouldSerializeFinancialInstrumentExperience() => __pbn__FinancialInstrumentExperience != null;
  public void ResetFinancialInstrumentExperience() => __pbn__FinancialInstrumentExperience = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidFinancialInstrumentExperience? __pbn__FinancialInstrumentExperience;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.cryptoExperience</para>
  /// <para>Optional property cryptoExperience</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(83, Name = @"cryptoExperience")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCryptoExperience.CRYPTO_EXPERIENCE_NOT_SPECIFIED)]
  public ProtoCIDCtidCryptoExperience CryptoExperience
  {
    // Pairs with CryptoExperienceValid, field 90.
    get => __pbn__CryptoExperience ?? ProtoCIDCtidCryptoExperience.CRYPTO_EXPERIENCE_NOT_SPECIFIED;
    set => __pbn__CryptoExperience = value;
  }
  public bool ShouldSerializeCryptoExperience() => __pbn__CryptoExperience != null;
  public void ResetCryptoExperience() => __pbn__CryptoExperience = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCryptoExperience? __pbn__CryptoExperience;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.marginQuestion</para>
  /// <para>Optional property marginQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(84, Name = @"marginQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycMarginQuestion.MARGIN_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycMarginQuestion MarginQuestion
  {
    // Uses its own margin-question enum rather than CommonAnswers. Unset reads as
    // MARGIN_QUESTION_NOT_SPECIFIED.
    get => __pbn__MarginQuestion ?? ProtoCIDCtidKycMarginQuestion.MARGIN_QUESTION_NOT_SPECIFIED;
    set => __pbn__MarginQuestion = value;
  }
  public bool ShouldSerializeMarginQuestion() => __pbn__MarginQuestion != null;
  public void ResetMarginQuestion() => __pbn__MarginQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycMarginQuestion? __pbn__MarginQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.sOQuestion</para>
  /// <para>Optional property sOQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(85, Name = @"sOQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers SOQuestion
  {
    // The name is used as it stands. The answer is a CommonAnswers value and pairs with
    // SOQuestionValid, field 92.
    get => __pbn__SOQuestion ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__SOQuestion = value;
  }
  public bool ShouldSerializeSOQuestion() => __pbn__SOQuestion != null;
  public void ResetSOQuestion() => __pbn__SOQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__SOQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.leverageQuestion</para>
  /// <para>Optional property leverageQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(86, Name = @"leverageQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers LeverageQuestion
  {
    get => __pbn__LeverageQuestion ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__LeverageQuestion = value;
  }
  public bool ShouldSerializeLeverageQuestion() => __pbn__LeverageQuestion != null;
  public void ResetLeverageQuestion() => __pbn__LeverageQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__LeverageQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.cryptoExchangeQuestion</para>
  /// <para>Optional property cryptoExchangeQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(87, Name = @"cryptoExchangeQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
  public ProtoCIDCtidCommonAnswers CryptoExchangeQuestion
  {
    get => __pbn__CryptoExchangeQuestion ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
    set => __pbn__CryptoExchangeQuestion = value;
  }
  public bool ShouldSerializeCryptoExchangeQuestion() => __pbn__CryptoExchangeQuestion != null;
  public void ResetCryptoExchangeQuestion() => __pbn__CryptoExchangeQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidCommonAnswers? __pbn__CryptoExchangeQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.cryptoUnitQuestion</para>
  /// <para>Optional property cryptoUnitQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(88, Name = @"cryptoUnitQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycCryptoUnitQuestion.CRYPTO_UNIT_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycCryptoUnitQuestion CryptoUnitQuestion
  {
    // Uses its own crypto-unit enum. It pairs with CryptoUnitQuestionValid, field 95.
    get => __pbn__CryptoUnitQuestion ?? ProtoCIDCtidKycCryptoUnitQuestion.CRYPTO_UNIT_QUESTION_NOT_SPECIFIED;
    set => __pbn__CryptoUnitQuestion = value;
  }
  public bool ShouldSerializeCryptoUnitQuestion() => __pbn__CryptoUnitQuestion != null;
  public void ResetCryptoUnitQuestion() => __pbn__CryptoUnitQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycCryptoUnitQuestion? __pbn__CryptoUnitQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.financialInstrumentExperienceValid</para>
  /// <para>Optional property financialInstrumentExperience validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(89, Name = @"financialInstrumentExperienceValid")]
  public bool FinancialInstrumentExperienceValid
  {
    get => __pbn__FinancialInstrumentExperienceValid ?? default;
    set => __pbn__FinancialInstrumentExperienceValid = value;
  }
  public bool ShouldSerializeFinancialInstrumentExperienceValid() => __pbn__FinancialInstrumentExperienceValid != null;
  public void ResetFinancialInstrumentExperienceValid() => __pbn__FinancialInstrumentExperienceValid = null;
  private bool? __pbn__FinancialInstrumentExperienceValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.cryptoExperienceValid</para>
  /// <para>Optional property cryptoExperience validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(90, Name = @"cryptoExperienceValid")]
  public bool CryptoExperienceValid
  {
    get => __pbn__CryptoExperienceValid ?? default;
    set => __pbn__CryptoExperienceValid = value;
  }
  public bool ShouldSerializeCryptoExperienceValid() => __pbn__CryptoExperienceValid != null;
  public void ResetCryptoExperienceValid() => __pbn__CryptoExperienceValid = null;
  private bool? __pbn__CryptoExperienceValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.marginQuestionValid</para>
  /// <para>Optional property marginQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(91, Name = @"marginQuestionValid")]
  public bool MarginQuestionValid
  {
    get => __pbn__MarginQuestionValid ?? default;
    set => __pbn__MarginQuestionValid = value;
  }
  public bool ShouldSerializeMarginQuestionValid() => __pbn__MarginQuestionValid != null;
  public void ResetMarginQuestionValid() => __pbn__MarginQuestionValid = null;
  private bool? __pbn__MarginQuestionValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.sOQuestionValid</para>
  /// <para>Optional property sOQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(92, Name = @"sOQuestionValid")]
  public bool SOQuestionValid
  {
    get => __pbn__SOQuestionValid ?? default;
    set => __pbn__SOQuestionValid = value;
  }
  public bool ShouldSerializeSOQuestionValid() => __pbn__SOQuestionValid != null;
  public void ResetSOQuestionValid() => __pbn__SOQuestionValid = null;
  private bool? __pbn__SOQuestionValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.leverageQuestionValid</para>
  /// <para>Optional property leverageQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(93, Name = @"leverageQuestionValid")]
  public bool LeverageQuestionValid
  {
    get => __pbn__LeverageQuestionValid ?? default;
    set => __pbn__LeverageQuestionValid = value;
  }
  public bool ShouldSerializeLeverageQuestionValid() => __pbn__LeverageQuestionValid != null;
  public void ResetLeverageQuestionValid() => __pbn__LeverageQuestionValid = null;
  private bool? __pbn__LeverageQuestionValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.cryptoExchangeQuestionValid</para>
  /// <para>Optional property cryptoExchangeQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(94, Name = @"cryptoExchangeQuestionValid")]
  public bool CryptoExchangeQuestionValid
  {
    get => __pbn__CryptoExchangeQuestionValid ?? default;
    set => __pbn__CryptoExchangeQuestionValid = value;
  }
  public bool ShouldSerializeCryptoExchangeQuestionValid() => __pbn__CryptoExchangeQuestionValid != null;
  public void ResetCryptoExchangeQuestionValid() => __pbn__CryptoExchangeQuestionValid = null;
  private bool? __pbn__CryptoExchangeQuestionValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.cryptoUnitQuestionValid</para>
  /// <para>Optional property cryptoUnitQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(95, Name = @"cryptoUnitQuestionValid")]
  public bool CryptoUnitQuestionValid
  {
    get => __pbn__CryptoUnitQuestionValid ?? default;
    set => __pbn__CryptoUnitQuestionValid = value;
  }
  public bool ShouldSerializeCryptoUnitQuestionValid() => __pbn__CryptoUnitQuestionValid != null;
  public void ResetCryptoUnitQuestionValid() => __pbn__CryptoUnitQuestionValid = null;
  private bool? __pbn__CryptoUnitQuestionValid;
  
  /// <summary>
  /// <para>Additional information for client - not needed to be filled out.</para>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.regionId</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(96, Name = @"regionId")]
  public long RegionId
  {
    // Unset reads as 0, which the getter cannot distinguish from region 0. Use
    // ShouldSerializeRegionId to check for presence.
    get => __pbn__RegionId ?? default;
    set => __pbn__RegionId = value;
  }
  /// <summary>
  /// RegionId has no paired validity flag. It is logged with its presence flag like the other
  /// optional fields.
  /// </summary>
  public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
  public void ResetRegionId() => __pbn__RegionId = null;
  private long? __pbn__RegionId;
  
  /// <summary>
  /// <para>Optional property state</para>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.state</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(97, Name = @"state")]
  [global::System.ComponentModel.DefaultValue("")]
  public string State
  {
    // Unset reads as an empty string. This field pairs with StateValid, field 101.
    get => __pbn__State ?? "";
    set => __pbn__State = value;
  }
  public bool ShouldSerializeState() => __pbn__State != null;
  public void ResetState() => __pbn__State = null;
  private string __pbn__State;
  
  /// <summary>
  /// <para>Optional property documentId</para>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.documentId</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(98, Name = @"documentId")]
  [global::System.ComponentModel.DefaultValue("")]
  public string DocumentId
  {
    // Pairs with DocumentIdValid, field 102. An empty string may mean the field was absent or sent
    // empty.
    get => __pbn__DocumentId ?? "";
    set => __pbn__DocumentId = value;
  }
  public bool ShouldSerializeDocumentId() => __pbn__DocumentId != null;
  public void ResetDocumentId() => __pbn__DocumentId = null;
  private string __pbn__DocumentId;
  
  /// <summary>
  /// <para>Optional property description</para>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.description</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(99, Name = @"description")]
  [global::System.ComponentModel.DefaultValue("")]
  public string Description
  {
    get => __pbn__Description ?? "";
    set => __pbn__Description = value;
  }
  public bool ShouldSerializeDescription() => __pbn__Description != null;
  public void ResetDescription() => __pbn__Description = null;
  private string __pbn__Description;
  
  /// <summary>
  /// <para>Optional property datastatus</para>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.dataStatus</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(100, Name = @"dataStatus")]
  [global::System.ComponentModel.DefaultValue("")]
  public string DataStatus
  {
    // This is a plain string, separate from the Status enum in field 70. Setting one does not
    // affect the other.
    get => __pbn__DataStatus ?? "";
    set => __pbn__DataStatus = value;
  }
  public bool ShouldSerializeDataStatus() => __pbn__DataStatus != null;
  public void ResetDataStatus() => __pbn__DataStatus = null;
  private string __pbn__DataStatus;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.stateValid</para>
  /// <para>Optional property state validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(101, Name = @"stateValid")]
  public bool StateValid
  {
    get => __pbn__StateValid ?? default;
    // Pairs with State, field 97. Unset reads as false.
    set => __pbn__StateValid = value;
  }
  public bool ShouldSerializeStateValid() => __pbn__StateValid != null;
  public void ResetStateValid() => __pbn__StateValid = null;
  private bool? __pbn__StateValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.documentIdValid</para>
  /// <para>Optional property documentId validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(102, Name = @"documentIdValid")]
  public bool DocumentIdValid
  {
    get => __pbn__DocumentIdValid ?? default;
    // Pairs with DocumentId, field 98.
    set => __pbn__DocumentIdValid = value;
  }
  public bool ShouldSerializeDocumentIdValid() => __pbn__DocumentIdValid != null;
  public void ResetDocumentIdValid() => __pbn__DocumentIdValid = null;
  private bool? __pbn__DocumentIdValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.descriptionValid</para>
  /// <para>Optional property description validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(103, Name = @"descriptionValid")]
  public bool DescriptionValid
  {
    get => __pbn__DescriptionValid ?? default;
    // Pairs with Description, field 99.
    set => __pbn__DescriptionValid = value;
  }
  public bool ShouldSerializeDescriptionValid() => __pbn__DescriptionValid != null;
  public void ResetDescriptionValid() => __pbn__DescriptionValid = null;
  private bool? __pbn__DescriptionValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.dataStatusValid</para>
  /// <para>Optional property dataStatus validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(104, Name = @"dataStatusValid")]
  public bool DataStatusValid
  {
    get => __pbn__DataStatusValid ?? default;
    // Pairs with DataStatus, field 100.
    set => __pbn__DataStatusValid = value;
  }
  public bool ShouldSerializeDataStatusValid() => __pbn__DataStatusValid != null;
  public void ResetDataStatusValid() => __pbn__DataStatusValid = null;
  private bool? __pbn__DataStatusValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.maritalStatusQuestion</para>
  /// <para>Optional property maritalStatusQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(111, Name = @"maritalStatusQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycMaritalStatusQuestion.MARITAL_STATUS_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycMaritalStatusQuestion MaritalStatusQuestion
  {
    // Unset reads as MARITAL_STATUS_QUESTION_NOT_SPECIFIED. This answer pairs with
    // MaritalStatusValid, field 121.
    get => __pbn__MaritalStatusQuestion ?? ProtoCIDCtidKycMaritalStatusQuestion.MARITAL_STATUS_QUESTION_NOT_SPECIFIED;
    set => __pbn__MaritalStatusQuestion = value;
  }
  public bool ShouldSerializeMaritalStatusQuestion() => __pbn__MaritalStatusQuestion != null;
  public void ResetMaritalStatusQuestion() => __pbn__MaritalStatusQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycMaritalStatusQuestion? __pbn__MaritalStatusQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.amountOfTradesQuestion</para>
  /// <para>Optional property amountOfTradesQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(112, Name = @"amountOfTradesQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycAmountOfTradesQuestion.AMOUNT_OF_TRADES_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycAmountOfTradesQuestion AmountOfTradesQuestion
  {
    // Pairs with AmountOfTradesValid, field 122. The flag's name drops the "Question" suffix, so
    // match answers to flags by stem.
    get => __pbn__AmountOfTradesQuestion ?? ProtoCIDCtidKycAmountOfTradesQuestion.AMOUNT_OF_TRADES_QUESTION_NOT_SPECIFIED;
    set => __pbn__AmountOfTradesQuestion = value;
  }
  public bool ShouldSerializeAmountOfTradesQuestion() => __pbn__AmountOfTradesQuestion != null;
  public void ResetAmountOfTradesQuestion() => __pbn__AmountOfTradesQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycAmountOfTradesQuestion? __pbn__AmountOfTradesQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.periodOfExecutionQuestion</para>
  /// <para>Optional property periodOfExecutionQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(113, Name = @"periodOfExecutionQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycPeriodOfExecutionQuestion.PERIOD_OF_EXECUTION_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycPeriodOfExecutionQuestion PeriodOfExecutionQuestion
  {
    // Pairs with PeriodOfExecutionValid, field 123.
    get => __pbn__PeriodOfExecutionQuestion ?? ProtoCIDCtidKycPeriodOfExecutionQuestion.PERIOD_OF_EXECUTION_QUESTION_NOT_SPECIFIED;
    set => __pbn__PeriodOfExecutionQuestion = value;
  }
  public bool ShouldSerializePeriodOfExecutionQuestion() => __pbn__PeriodOfExecutionQuestion != null;
  public void ResetPeriodOfExecutionQuestion() => __pbn__PeriodOfExecutionQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycPeriodOfExecutionQuestion? __pbn__PeriodOfExecutionQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.relevantEducationQuestion</para>
  /// <para>Optional property relevantEducationQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(114, Name = @"relevantEducationQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycRelevantEducationQuestion.RELEVANT_EDUCATION_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycRelevantEducationQuestion RelevantEducationQuestion
  {
    // Pairs with RelevantEducationValid, field 124.
    get => __pbn__RelevantEducationQuestion ?? ProtoCIDCtidKycRelevantEducationQuestion.RELEVANT_EDUCATION_QUESTION_NOT_SPECIFIED;
    set => __pbn__RelevantEducationQuestion = value;
  }
  public bool ShouldSerializeRelevantEducationQuestion() => __pbn__RelevantEducationQuestion != null;
  public void ResetRelevantEducationQuestion() => __pbn__RelevantEducationQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycRelevantEducationQuestion? __pbn__RelevantEducationQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.maximumVolumeQuestion</para>
  /// <para>Optional property maximumVolumeQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(115, Name = @"maximumVolumeQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycMaximumVolumeQuestion.MAXIMUM_VOLUME_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycMaximumVolumeQuestion MaximumVolumeQuestion
  {
    // Pairs with MaximumVolumeValid, field 125.
    get => __pbn__MaximumVolumeQuestion ?? ProtoCIDCtidKycMaximumVolumeQuestion.MAXIMUM_VOLUME_QUESTION_NOT_SPECIFIED;
    set => __pbn__MaximumVolumeQuestion = value;
  }
  public bool ShouldSerializeMaximumVolumeQuestion() => __pbn__MaximumVolumeQuestion != null;
  public void ResetMaximumVolumeQuestion() => __pbn__MaximumVolumeQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycMaximumVolumeQuestion? __pbn__MaximumVolumeQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.expectedDepositQuestion</para>
  /// <para>Optional property expectedDepositQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(116, Name = @"expectedDepositQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycExpectedDepositQuestion.EXPECTED_DEPOSIT_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycExpectedDepositQuestion ExpectedDepositQuestion
  {
    // Pairs with ExpectedDepositValid, field 126.
    get => __pbn__ExpectedDepositQuestion ?? ProtoCIDCtidKycExpectedDepositQuestion.EXPECTED_DEPOSIT_QUESTION_NOT_SPECIFIED;
    set => __pbn__ExpectedDepositQuestion = value;
  }
  public bool ShouldSerializeExpectedDepositQuestion() => __pbn__ExpectedDepositQuestion != null;
  public void ResetExpectedDepositQuestion() => __pbn__ExpectedDepositQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycExpectedDepositQuestion? __pbn__ExpectedDepositQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.financialCommitmentsQuestion</para>
  /// <para>Optional property financialCommitmentsQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(117, Name = @"financialCommitmentsQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycFinancialCommitmentsQuestion.FINANCIAL_COMMITMENTS_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycFinancialCommitmentsQuestion FinancialCommitmentsQuestion
  {
    // Pairs with FinancialCommitmentsValid, field 127.
    get => __pbn__FinancialCommitmentsQuestion ?? ProtoCIDCtidKycFinancialCommitmentsQuestion.FINANCIAL_COMMITMENTS_QUESTION_NOT_SPECIFIED;
    set => __pbn__FinancialCommitmentsQuestion = value;
  }
  public bool ShouldSerializeFinancialCommitmentsQuestion() => __pbn__FinancialCommitmentsQuestion != null;
  public void ResetFinancialCommitmentsQuestion() => __pbn__FinancialCommitmentsQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycFinancialCommitmentsQuestion? __pbn__FinancialCommitmentsQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.tradingPurposeQuestion</para>
  /// <para>Optional property tradingPurposeQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(118, Name = @"tradingPurposeQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycTradingPurposeQuestion.TRADING_PURPOSE_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycTradingPurposeQuestion TradingPurposeQuestion
  {
    // Pairs with TradingPurposeValid, field 128.
    get => __pbn__TradingPurposeQuestion ?? ProtoCIDCtidKycTradingPurposeQuestion.TRADING_PURPOSE_QUESTION_NOT_SPECIFIED;
    set => __pbn__TradingPurposeQuestion = value;
  }
  public bool ShouldSerializeTradingPurposeQuestion() => __pbn__TradingPurposeQuestion != null;
  public void ResetTradingPurposeQuestion() => __pbn__TradingPurposeQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycTradingPurposeQuestion? __pbn__TradingPurposeQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.riskLosingQuestion</para>
  /// <para>Optional property riskLosingQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(119, Name = @"riskLosingQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycRiskLosingQuestion.RISK_LOSING_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycRiskLosingQuestion RiskLosingQuestion
  {
    // Pairs with RiskLosingValid, field 129.
    get => __pbn__RiskLosingQuestion ?? ProtoCIDCtidKycRiskLosingQuestion.RISK_LOSING_QUESTION_NOT_SPECIFIED;
    set => __pbn__RiskLosingQuestion = value;
  }
  public bool ShouldSerializeRiskLosingQuestion() => __pbn__RiskLosingQuestion != null;
  public void ResetRiskLosingQuestion() => __pbn__RiskLosingQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycRiskLosingQuestion? __pbn__RiskLosingQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.holdInvestmentQuestion</para>
  /// <para>Optional property holdInvestmentQuestion</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(120, Name = @"holdInvestmentQuestion")]
  [global::System.ComponentModel.DefaultValue(ProtoCIDCtidKycHoldInvestmentQuestion.HOLD_INVESTMENT_QUESTION_NOT_SPECIFIED)]
  public ProtoCIDCtidKycHoldInvestmentQuestion HoldInvestmentQuestion
  {
    // Pairs with HoldInvestmentValid, field 130.
    get => __pbn__HoldInvestmentQuestion ?? ProtoCIDCtidKycHoldInvestmentQuestion.HOLD_INVESTMENT_QUESTION_NOT_SPECIFIED;
    set => __pbn__HoldInvestmentQuestion = value;
  }
  public bool ShouldSerializeHoldInvestmentQuestion() => __pbn__HoldInvestmentQuestion != null;
  public void ResetHoldInvestmentQuestion() => __pbn__HoldInvestmentQuestion = null;
  private global::Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKycHoldInvestmentQuestion? __pbn__HoldInvestmentQuestion;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.maritalStatusValid</para>
  /// <para>Optional property maritalStatus validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(121, Name = @"maritalStatusValid")]
  public bool MaritalStatusValid
  {
    get => __pbn__MaritalStatusValid ?? default;
    set => __pbn__MaritalStatusValid = value;
  }
  public bool ShouldSerializeMaritalStatusValid() => __pbn__MaritalStatusValid != null;
  public void ResetMaritalStatusValid() => __pbn__MaritalStatusValid = null;
  private bool? __pbn__MaritalStatusValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.amountOfTradesValid</para>
  /// <para>Optional property amountOfTradesQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(122, Name = @"amountOfTradesValid")]
  public bool AmountOfTradesValid
  {
    get => __pbn__AmountOfTradesValid ?? default;
    set => __pbn__AmountOfTradesValid = value;
  }
  public bool ShouldSerializeAmountOfTradesValid() => __pbn__AmountOfTradesValid != null;
  public void ResetAmountOfTradesValid() => __pbn__AmountOfTradesValid = null;
  private bool? __pbn__AmountOfTradesValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.periodOfExecutionValid</para>
  /// <para>Optional property periodOfExecutionQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(123, Name = @"periodOfExecutionValid")]
  public bool PeriodOfExecutionValid
  {
    get => __pbn__PeriodOfExecutionValid ?? default;
    set => __pbn__PeriodOfExecutionValid = value;
  }
  public bool ShouldSerializePeriodOfExecutionValid() => __pbn__PeriodOfExecutionValid != null;
  public void ResetPeriodOfExecutionValid() => __pbn__PeriodOfExecutionValid = null;
  private bool? __pbn__PeriodOfExecutionValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.relevantEducationValid</para>
  /// <para>Optional property relevantEducationQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(124, Name = @"relevantEducationValid")]
  public bool RelevantEducationValid
  {
    get => __pbn__RelevantEducationValid ?? default;
    set => __pbn__RelevantEducationValid = value;
  }
  public bool ShouldSerializeRelevantEducationValid() => __pbn__RelevantEducationValid != null;
  public void ResetRelevantEducationValid() => __pbn__RelevantEducationValid = null;
  private bool? __pbn__RelevantEducationValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.maximumVolumeValid</para>
  /// <para>Optional property maximumVolumeQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(125, Name = @"maximumVolumeValid")]
  public bool MaximumVolumeValid
  {
    get => __pbn__MaximumVolumeValid ?? default;
    set => __pbn__MaximumVolumeValid = value;
  }
  public bool ShouldSerializeMaximumVolumeValid() => __pbn__MaximumVolumeValid != null;
  public void ResetMaximumVolumeValid() => __pbn__MaximumVolumeValid = null;
  private bool? __pbn__MaximumVolumeValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.expectedDepositValid</para>
  /// <para>Optional property expectedDepositQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(126, Name = @"expectedDepositValid")]
  public bool ExpectedDepositValid
  {
    get => __pbn__ExpectedDepositValid ?? default;
    set => __pbn__ExpectedDepositValid = value;
  }
  public bool ShouldSerializeExpectedDepositValid() => __pbn__ExpectedDepositValid != null;
  public void ResetExpectedDepositValid() => __pbn__ExpectedDepositValid = null;
  private bool? __pbn__ExpectedDepositValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.financialCommitmentsValid</para>
  /// <para>Optional property financialCommitmentsQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(127, Name = @"financialCommitmentsValid")]
  public bool FinancialCommitmentsValid
  {
    get => __pbn__FinancialCommitmentsValid ?? default;
    set => __pbn__FinancialCommitmentsValid = value;
  }
  public bool ShouldSerializeFinancialCommitmentsValid() => __pbn__FinancialCommitmentsValid != null;
  public void ResetFinancialCommitmentsValid() => __pbn__FinancialCommitmentsValid = null;
  private bool? __pbn__FinancialCommitmentsValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.tradingPurposeValid</para>
  /// <para>Optional property tradingPurposeQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(128, Name = @"tradingPurposeValid")]
  public bool TradingPurposeValid
  {
    get => __pbn__TradingPurposeValid ?? default;
    set => __pbn__TradingPurposeValid = value;
  }
  public bool ShouldSerializeTradingPurposeValid() => __pbn__TradingPurposeValid != null;
  public void ResetTradingPurposeValid() => __pbn__TradingPurposeValid = null;
  private bool? __pbn__TradingPurposeValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.riskLosingValid</para>
  /// <para>Optional property riskLosingQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(129, Name = @"riskLosingValid")]
  public bool RiskLosingValid
  {
    get => __pbn__RiskLosingValid ?? default;
    set => __pbn__RiskLosingValid = value;
  }
  public bool ShouldSerializeRiskLosingValid() => __pbn__RiskLosingValid != null;
  public void ResetRiskLosingValid() => __pbn__RiskLosingValid = null;
  private bool? __pbn__RiskLosingValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.holdInvestmentValid</para>
  /// <para>Optional property holdInvestmentQuestion validity status: if validation by regex was successful, it indicates if this prop is valid</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(130, Name = @"holdInvestmentValid")]
  public bool HoldInvestmentValid
  {
    get => __pbn__HoldInvestmentValid ?? default;
    set => __pbn__HoldInvestmentValid = value;
  }
  public bool ShouldSerializeHoldInvestmentValid() => __pbn__HoldInvestmentValid != null;
  public void ResetHoldInvestmentValid() => __pbn__HoldInvestmentValid = null;
  private bool? __pbn__HoldInvestmentValid;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.step1Done</para>
  /// <para>Optional property step1Done</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(132, Name = @"step1Done")]
  public bool Step1Done
  {
    // Unset reads as false, so "step not reported" and "step reported as not done" look the same
    // without ShouldSerializeStep1Done.
    get => __pbn__Step1Done ?? default;
    set => __pbn__Step1Done = value;
  }
  public bool ShouldSerializeStep1Done() => __pbn__Step1Done != null;
  public void ResetStep1Done() => __pbn__Step1Done = null;
  private bool? __pbn__Step1Done;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.step2Done</para>
  /// <para>Optional property step2Done</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(133, Name = @"step2Done")]
  public bool Step2Done
  {
    // Each step flag is independent: setting Step2Done does not set or check Step1Done.
    get => __pbn__Step2Done ?? default;
    set => __pbn__Step2Done = value;
  }
  public bool ShouldSerializeStep2Done() => __pbn__Step2Done != null;
  public void ResetStep2Done() => __pbn__Step2Done = null;
  private bool? __pbn__Step2Done;
  
  /// <summary>
  /// <para>Direction: MIRINEX -> CLIENT_PROJECTS</para>
  /// <para>ProtoOAPayloadType: CUSTOMER_API_PAYLOAD</para>
  /// <para>Name: ProtoCIDCtidKycUpdateBrokerReq.step3Done</para>
  /// <para>Optional property step3Done</para>
  /// </summary>
  [global::ProtoBuf.ProtoMember(134, Name = @"step3Done")]
  public bool Step3Done
  {
    // As with the other steps, only an explicit assignment puts field 134 on the wire.
    get => __pbn__Step3Done ?? default;
    set => __pbn__Step3Done = value;
  }
  public bool ShouldSerializeStep3Done() => __pbn__Step3Done != null;
  public void ResetStep3Done() => __pbn__Step3Done = null;
  private bool? __pbn__Step3Done;

        /// <summary>
        /// Every member except UserId is passed together with its ShouldSerialize flag. This lets
        /// the builder tell "never set" apart from "set to the default value", such as false or
        /// NOT_SPECIFIED.
        /// </summary>
        public void Log(IProtoLogBuilder builder) =>
            builder.Property(AmountOfForexTradesLast12Months, ShouldSerializeAmountOfForexTradesLast12Months(), nameof(AmountOfForexTradesLast12Months))
                .Property(AmountOfForexTradesLast12MonthsValid, ShouldSerializeAmountOfForexTradesLast12MonthsValid(), nameof(AmountOfForexTradesLast12MonthsValid))
                .Property(AmountOfStocksTradesLast12Months, ShouldSerializeAmountOfStocksTradesLast12Months(), nameof(AmountOfStocksTradesLast12Months))
                .Property(AmountOfStocksTradesLast12MonthsValid, ShouldSerializeAmountOfStocksTradesLast12MonthsValid(), nameof(AmountOfStocksTradesLast12MonthsValid))
                .Property(AmountOfTradesQuestion, ShouldSerializeAmountOfTradesQuestion(), nameof(AmountOfTradesQuestion))
                .Property(AmountOfTradesValid, ShouldSerializeAmountOfTradesValid(), nameof(AmountOfTradesValid))
                .Property(AnnualIncome, ShouldSerializeAnnualIncome(), nameof(AnnualIncome))
                .Property(AnnualIncomeValid, ShouldSerializeAnnualIncomeValid(), nameof(AnnualIncomeValid))
                .Property(AreDerivativeProductsSuitable, ShouldSerializeAreDerivativeProductsSuitable(), nameof(AreDerivativeProductsSuitable))
                .Property(AreDerivativeProductsSuitableValid, ShouldSerializeAreDerivativeProductsSuitableValid(), nameof(AreDerivativeProductsSuitableValid))
                .Property(AverageValueSizePerTransaction, ShouldSerializeAverageValueSizePerTransaction(), nameof(AverageValueSizePerTransaction))
                .Property(AverageValueSizePerTransactionValid, ShouldSerializeAverageValueSizePerTransactionValid(), nameof(AverageValueSizePerTransactionValid))
                .Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
                .Property(BrokerNote, ShouldSerializeBrokerNote(), nameof(BrokerNote))
                .Property(City, ShouldSerializeCity(), nameof(City))
                .Property(CityValid, ShouldSerializeCityValid(), nameof(CityValid))
                .Property(Country, ShouldSerializeCountry(), nameof(Country))
                .Property(CountryValid, ShouldSerializeCountryValid(), nameof(CountryValid))
                .Property(CryptoExchangeQuestion, ShouldSerializeCryptoExchangeQuestion(), nameof(CryptoExchangeQuestion))
                .Property(CryptoExchangeQuestionValid, ShouldSerializeCryptoExchangeQuestionValid(), nameof(CryptoExchangeQuestionValid))
                .Property(CryptoExperience, ShouldSerializeCryptoExperience(), nameof(CryptoExperience))
                .Property(CryptoExperienceValid, ShouldSerializeCryptoExperienceValid(), nameof(CryptoExperienceValid))
                .Property(CryptoUnitQuestion, ShouldSerializeCryptoUnitQuestion(), nameof(CryptoUnitQuestion))
                .Property(CryptoUnitQuestionValid, ShouldSerializeCryptoUnitQuestionValid(), nameof(CryptoUnitQuestionValid))
                .Property(DataStatus, ShouldSerializeDataStatus(), nameof(DataStatus))
                .Property(DataStatusValid, ShouldSerializeDataStatusValid(), nameof(DataStatusValid))
                .Property(DateOfBirth, ShouldSerializeDateOfBirth(), nameof(DateOfBirth))
                .Property(DateOfBirthValid, ShouldSerializeDateOfBirthValid(), nameof(DateOfBirthValid))
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(DescriptionValid, ShouldSerializeDescriptionValid(), nameof(DescriptionValid))
                .Property(DesiredAccountLeverage, ShouldSerializeDesiredAccountLeverage(), nameof(DesiredAccountLeverage))
                .Property(DesiredAccountLeverageValid, ShouldSerializeDesiredAccountLeverageValid(), nameof(DesiredAccountLeverageValid))
                .Property(DesiredLeverageInCents, ShouldSerializeDesiredLeverageInCents(), nameof(DesiredLeverageInCents))
                .Property(DesiredLeverageInCentsValid, ShouldSerializeDesiredLeverageInCentsValid(), nameof(DesiredLeverageInCentsValid))
                .Property(DocumentId, ShouldSerializeDocumentId(), nameof(DocumentId))
                .Property(DocumentIdValid, ShouldSerializeDocumentIdValid(), nameof(DocumentIdValid))
                .SecureProperty(Email, ShouldSerializeEmail(), nameof(Email))
                .SecureProperty(EmailValid, ShouldSerializeEmailValid(), nameof(EmailValid))
                .Property(EmploymentArea, ShouldSerializeEmploymentArea(), nameof(EmploymentArea))
                .Property(EmploymentAreaDetails, ShouldSerializeEmploymentAreaDetails(), nameof(EmploymentAreaDetails))
                .Property(EmploymentAreaDetailsValid, ShouldSerializeEmploymentAreaDetailsValid(), nameof(EmploymentAreaDetailsValid))
                .Property(EmploymentAreaValid, ShouldSerializeEmploymentAreaValid(), nameof(EmploymentAreaValid))
                .Property(EmploymentStatus, ShouldSerializeEmploymentStatus(), nameof(EmploymentStatus))
                .Property(EmploymentStatusValid, ShouldSerializeEmploymentStatusValid(), nameof(EmploymentStatusValid))
                .Property(ExpectedDepositQuestion, ShouldSerializeExpectedDepositQuestion(), nameof(ExpectedDepositQuestion))
                .Property(ExpectedDepositValid, ShouldSerializeExpectedDepositValid(), nameof(ExpectedDepositValid))
                .Property(ExperienceDeclared, ShouldSerializeExperienceDeclared(), nameof(ExperienceDeclared))
                .Property(ExperienceDeclaredValid, ShouldSerializeExperienceDeclaredValid(), nameof(ExperienceDeclaredValid))
                .Property(ExperienceInForex, ShouldSerializeExperienceInForex(), nameof(ExperienceInForex))
                .Property(ExperienceInForexValid, ShouldSerializeExperienceInForexValid(), nameof(ExperienceInForexValid))
                .Property(FinancialCommitmentsQuestion, ShouldSerializeFinancialCommitmentsQuestion(), nameof(FinancialCommitmentsQuestion))
                .Property(FinancialCommitmentsValid, ShouldSerializeFinancialCommitmentsValid(), nameof(FinancialCommitmentsValid))
                .Property(FinancialExperienceDetails, ShouldSerializeFinancialExperienceDetails(), nameof(FinancialExperienceDetails))
                .Property(FinancialExperienceDetailsValid, ShouldSerializeFinancialExperienceDetailsValid(), nameof(FinancialExperienceDetailsValid))
                .Property(FinancialInstrumentExperience, ShouldSerializeFinancialInstrumentExperience(), nameof(FinancialInstrumentExperience))
                .Property(FinancialInstrumentExperienceValid, ShouldSerializeFinancialInstrumentExperienceValid(), nameof(FinancialInstrumentExperienceValid))
                .Property(FirstName, ShouldSerializeFirstName(), nameof(FirstName))
                .Property(FirstNameValid, ShouldSerializeFirstNameValid(), nameof(FirstNameValid))
                .Property(ForexExperienceInYears, ShouldSerializeForexExperienceInYears(), nameof(ForexExperienceInYears))
                .Property(ForexExperienceInYearsValid, ShouldSerializeForexExperienceInYearsValid(), nameof(ForexExperienceInYearsValid))
                .Property(HoldInvestmentQuestion, ShouldSerializeHoldInvestmentQuestion(), nameof(HoldInvestmentQuestion))
                .Property(HoldInvestmentValid, ShouldSerializeHoldInvestmentValid(), nameof(HoldInvestmentValid))
                .Property(IsAppropriatenessTestPassed, ShouldSerializeIsAppropriatenessTestPassed(), nameof(IsAppropriatenessTestPassed))
                .Property(IsAppropriatenessTestPassedValid, ShouldSerializeIsAppropriatenessTestPassedValid(), nameof(IsAppropriatenessTestPassedValid))
                .Property(IsFinancialExperienceDeclared, ShouldSerializeIsFinancialExperienceDeclared(), nameof(IsFinancialExperienceDeclared))
                .Property(IsFinancialExperienceDeclaredValid, ShouldSerializeIsFinancialExperienceDeclaredValid(), nameof(IsFinancialExperienceDeclaredValid))
                .Property(IsForexExperienceDeclared, ShouldSerializeIsForexExperienceDeclared(), nameof(IsForexExperienceDeclared))
                .Property(IsForexExperienceDeclaredValid, ShouldSerializeIsForexExperienceDeclaredValid(), nameof(IsForexExperienceDeclaredValid))
                .Property(IsStocksExperienceDeclared, ShouldSerializeIsStocksExperienceDeclared(), nameof(IsStocksExperienceDeclared))
                .Property(IsStocksExperienceDeclaredValid, ShouldSerializeIsStocksExperienceDeclaredValid(), nameof(IsStocksExperienceDeclaredValid))
                .Property(IsUsCitizenForTaxPurpose, ShouldSerializeIsUsCitizenForTaxPurpose(), nameof(IsUsCitizenForTaxPurpose))
                .Property(IsUsCitizenForTaxPurposeValid, ShouldSerializeIsUsCitizenForTaxPurposeValid(), nameof(IsUsCitizenForTaxPurposeValid))
                .Property(LevelOfEducation, ShouldSerializeLevelOfEducation(), nameof(LevelOfEducation))
                .Property(LevelOfEducationValid, ShouldSerializeLevelOfEducationValid(), nameof(LevelOfEducationValid))
                .Property(LeverageQuestion, ShouldSerializeLeverageQuestion(), nameof(LeverageQuestion))
                .Property(LeverageQuestionValid, ShouldSerializeLeverageQuestionValid(), nameof(LeverageQuestionValid))
                .Property(MarginQuestion, ShouldSerializeMarginQuestion(), nameof(MarginQuestion))
                .Property(MarginQuestionValid, ShouldSerializeMarginQuestionValid(), nameof(MarginQuestionValid))
                .Property(MaritalStatusQuestion, ShouldSerializeMaritalStatusQuestion(), nameof(MaritalStatusQuestion))
                .Property(MaritalStatusValid, ShouldSerializeMaritalStatusValid(), nameof(MaritalStatusValid))
                .Property(MaximumVolumeQuestion, ShouldSerializeMaximumVolumeQuestion(), nameof(MaximumVolumeQuestion))
                .Property(MaximumVolumeValid, ShouldSerializeMaximumVolumeValid(), nameof(MaximumVolumeValid))
                .Property(Nationality, ShouldSerializeNationality(), nameof(Nationality))
                .Property(NationalityValid, ShouldSerializeNationalityValid(), nameof(NationalityValid))
                .Property(Objective, ShouldSerializeObjective(), nameof(Objective))
                .Property(ObjectiveValid, ShouldSerializeObjectiveValid(), nameof(ObjectiveValid))
                .Property(PeriodOfExecutionQuestion, ShouldSerializePeriodOfExecutionQuestion(), nameof(PeriodOfExecutionQuestion))
                .Property(PeriodOfExecutionValid, ShouldSerializePeriodOfExecutionValid(), nameof(PeriodOfExecutionValid))
                .Property(Phone, ShouldSerializePhone(), nameof(Phone))
                .Property(PhoneValid, ShouldSerializePhoneValid(), nameof(PhoneValid))
                .Property(RegionId, ShouldSerializeRegionId(), nameof(RegionId))
                .Property(RelevantEducationQuestion, ShouldSerializeRelevantEducationQuestion(), nameof(RelevantEducationQuestion))
                .Property(RelevantEducationValid, ShouldSerializeRelevantEducationValid(), nameof(RelevantEducationValid))
                .Property(RiskLosingQuestion, ShouldSerializeRiskLosingQuestion(), nameof(RiskLosingQuestion))
                .Property(RiskLosingValid, ShouldSerializeRiskLosingValid(), nameof(RiskLosingValid))
                .Property(RiskWarning, ShouldSerializeRiskWarning(), nameof(RiskWarning))
                .Property(RiskWarningAcknowledged, ShouldSerializeRiskWarningAcknowledged(), nameof(RiskWarningAcknowledged))
                .Property(RiskWarningAcknowledgedValid, ShouldSerializeRiskWarningAcknowledgedValid(), nameof(RiskWarningAcknowledgedValid))
                .Property(RiskWarningValid, ShouldSerializeRiskWarningValid(), nameof(RiskWarningValid))
                .Property(SOQuestion, ShouldSerializeSOQuestion(), nameof(SOQuestion))
                .Property(SOQuestionValid, ShouldSerializeSOQuestionValid(), nameof(SOQuestionValid))
                .Property(SourceOfIncome, ShouldSerializeSourceOfIncome(), nameof(SourceOfIncome))
                .Property(SourceOfIncomeValid, ShouldSerializeSourceOfIncomeValid(), nameof(SourceOfIncomeValid))
                .Property(State, ShouldSerializeState(), nameof(State))
                .Property(StateValid, ShouldSerializeStateValid(), nameof(StateValid))
                .Property(Status, ShouldSerializeStatus(), nameof(Status))
                .Property(Step1Done, ShouldSerializeStep1Done(), nameof(Step1Done))
                .Property(Step2Done, ShouldSerializeStep2Done(), nameof(Step2Done))
                .Property(Step3Done, ShouldSerializeStep3Done(), nameof(Step3Done))
                .Property(StocksExperienceInYears, ShouldSerializeStocksExperienceInYears(), nameof(StocksExperienceInYears))
                .Property(StocksExperienceInYearsValid, ShouldSerializeStocksExperienceInYearsValid(), nameof(StocksExperienceInYearsValid))
                .Property(StreetAddress, ShouldSerializeStreetAddress(), nameof(StreetAddress))
                .Property(StreetAddressValid, ShouldSerializeStreetAddressValid(), nameof(StreetAddressValid))
                .Property(Surname, ShouldSerializeSurname(), nameof(Surname))
                .Property(SurnameValid, ShouldSerializeSurnameValid(), nameof(SurnameValid))
                .Property(TotalEstimatedNetWorth, ShouldSerializeTotalEstimatedNetWorth(), nameof(TotalEstimatedNetWorth))
                .Property(TotalEstimatedNetWorthValid, ShouldSerializeTotalEstimatedNetWorthValid(), nameof(TotalEstimatedNetWorthValid))
                .Property(TradingPurposeQuestion, ShouldSerializeTradingPurposeQuestion(), nameof(TradingPurposeQuestion))
                .Property(TradingPurposeValid, ShouldSerializeTradingPurposeValid(), nameof(TradingPurposeValid))
                .Property(UserAgreement, ShouldSerializeUserAgreement(), nameof(UserAgreement))
                .Property(UserAgreementValid, ShouldSerializeUserAgreementValid(), nameof(UserAgreementValid))
                .Property(UserId, nameof(UserId))
                .Property(UsTaxCode, ShouldSerializeUsTaxCode(), nameof(UsTaxCode))
                .Property(UsTaxCodeValid, ShouldSerializeUsTaxCodeValid(), nameof(UsTaxCodeValid))
                .Property(Zip, ShouldSerializeZip(), nameof(Zip))
                .Property(ZipValid, ShouldSerializeZipValid(), nameof(ZipValid))
            ;

        /// <summary>
        /// The enum value is cast straight to uint, so the numeric value of
        /// ProtoCHPayloadType.CID_CTID_KYC_UPDATE_BROKER_REQ is what callers of IHasPayloadType
        /// see. Renumbering that enum member changes this value as well as the wire value.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
