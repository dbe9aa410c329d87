/*
 * Data contract for a client's questionnaire answers: income and net-worth ranges, trading
 * activity, employment, education, objective and several yes or no declarations.
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement
{
  /// <summary>
  /// KnownType registers IntegerRange and Employment with the DataContractSerializer so members of
  /// those types can be read and written.
  /// </summary>
  [DataContract]
  [KnownType(typeof(IntegerRange))]
  [KnownType(typeof(Employment))]
  public class Questionnaire
  {
    [DataMember(Name = "AnnualIncome")] public IntegerRange AnnualIncome { get; set; }
    /// <summary>
    /// The serialized name is TotalEstimateNetWorth, which is not the same spelling as the KYC
    /// profile's TotalEstimatedNetWorth.
    /// </summary>
    [DataMember(Name = "TotalEstimateNetWorth")] public IntegerRange TotalEstimateNetWorth { get; set; }
    [DataMember(Name = "AmountOfTradesLast12Months")] public IntegerRange AmountOfTradesLast12Months { get; set; }
    [DataMember(Name = "AverageValueSizePerTransaction")] public IntegerRange AverageValueSizePerTransaction { get; set; }
    [DataMember(Name = "Employment")] public Employment? Employment { get; set; }
    [DataMember(Name = "EmploymentArea")] public string EmploymentArea { get; set; }
    [DataMember(Name = "LevelOfEducation")] public string LevelOfEducation { get; set; }
    [DataMember(Name = "Objective")] public string Objective { get; set; }
    [DataMember(Name = "AreDerivativeProductsSuitable")] public bool? AreDerivativeProductsSuitable { get; set; }
    [DataMember(Name = "IsExperienceDeclared")] public bool? IsExperienceDeclared { get; set; }
    /// <summary>
    /// With EmitDefaultValue false, a null is left out of the output. Because IsRequired is false,
    /// a missing member reads back as null.
    /// </summary>
    [DataMember(Name = "HasExperienceInForex", IsRequired = false, EmitDefaultValue = false)] public bool? HasExperienceInForex { get; set; }
    /// <summary>
    /// This bool is not nullable, so false is never written. A missing member reads back as false.
    /// </summary>
    [DataMember(Name = "IsRiskWarningAcknowledged", IsRequired = false, EmitDefaultValue = false)] public bool IsRiskWarningAcknowledged { get; set; }
    [DataMember(Name = "IsUsCitizenForTaxPurpose", IsRequired = false, EmitDefaultValue = false)] public bool? IsUsCitizenForTaxPurpose { get; set; }
  }
}
