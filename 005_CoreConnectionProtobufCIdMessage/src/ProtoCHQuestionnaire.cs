/*
 * Models a client questionnaire for protobuf-net with twenty tagged fields. The eleven required
 * ones are plain auto-properties, and the nine optional ones sit in private backing fields where
 * null means unset. Each optional field follows one pattern: the getter hides null behind "" or
 * false, ShouldSerializeX reports whether a value was assigned, and ResetX returns it to unset.
 * protobuf-net uses those methods by naming convention when writing, and Log passes the same flags
 * to the log builder, so both paths agree on which optional answers exist.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHQuestionnaire : ILoggableProtoObject, IExtensible
    {
        private IExtension _extensionData;
        /// <summary>
        /// Null means the answer was never assigned. An explicitly assigned "" or false is a real
        /// value and still gets written.
        /// </summary>
        private string _customEmploymentArea;
        private string _financialExperienceType;
        private string _usTaxCode;
        private string _fxYearsTraded;
        private string _fxTimesTraded;
        private string _otherYearsTraded;
        private string _otherTimesTraded;
        private bool? _riskWarningAcknowledged;
        private string _anticipatedDeposit;

        /// <summary>
        /// Keeps fields whose tags this contract does not declare, so they are written back out
        /// after a deserialize and serialize round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        #region Properties

        /// <summary>
        /// Required strings have no ShouldSerialize method, so IsRequired alone governs how
        /// protobuf-net treats them.
        /// </summary>
        [ProtoMember(1, Name = "employment", IsRequired = true)]
        public string Employment { get; set; }

        [ProtoMember(2, Name = "employmentArea", IsRequired = true)]
        public string EmploymentArea { get; set; }

        [ProtoMember(3, Name = "incomeSource", IsRequired = true)]
        public string IncomeSource { get; set; }

        /// <summary>
        /// DefaultValue("") matches what the getter returns when the backing field is null.
        /// </summary>
        [ProtoMember(4, Name = "customEmploymentArea")]
        [DefaultValue("")]
        public string CustomEmploymentArea
        {
            get => _customEmploymentArea ?? "";
            set => _customEmploymentArea = value;
        }

        /// <summary>
        /// This tests the backing field, not the getter, because the getter never returns null.
        /// With CustomEmploymentArea unassigned it is false and the field is omitted. After
        /// CustomEmploymentArea = "" it is true and an empty string is written.
        /// </summary>
        public bool ShouldSerializeCustomEmploymentArea() => _customEmploymentArea != null;

        /// <summary>
        /// Setting the property to null has the same effect as calling this.
        /// </summary>
        public void ResetCustomEmploymentArea() => _customEmploymentArea = null;

        /// <summary>
        /// Required bools are always written, so false is sent explicitly rather than omitted.
        /// </summary>
        [ProtoMember(5, Name = "financialExperience", IsRequired = true)]
        public bool FinancialExperience { get; set; }

        [ProtoMember(6, Name = "financialExperienceType")]
        [DefaultValue("")]
        public string FinancialExperienceType
        {
            get => _financialExperienceType ?? "";
            set => _financialExperienceType = value;
        }

        public bool ShouldSerializeFinancialExperienceType() => _financialExperienceType != null;

        public void ResetFinancialExperienceType() => _financialExperienceType = null;

        [ProtoMember(7, Name = "totalEstimateNetWorth", IsRequired = true)]
        public string TotalEstimateNetWorth { get; set; }

        [ProtoMember(8, Name = "annualIncome", IsRequired = true)]
        public string AnnualIncome { get; set; }

        [ProtoMember(9, Name = "usCitizenForTaxPurpose", IsRequired = true)]
        public bool UsCitizenForTaxPurpose { get; set; }

        /// <summary>
        /// This uses the same optional pattern and sits beside the required usCitizenForTaxPurpose
        /// flag, but nothing here links the two.
        /// </summary>
        [ProtoMember(10, Name = "usTaxCode")]
        [DefaultValue("")]
        public string UsTaxCode
        {
            get => _usTaxCode ?? "";
            set => _usTaxCode = value;
        }

        public bool ShouldSerializeUsTaxCode() => _usTaxCode != null;

        public void ResetUsTaxCode() => _usTaxCode = null;

        [ProtoMember(11, Name = "fxTradingExperience", IsRequired = true)]
        public bool FxTradingExperience { get; set; }

        /// <summary>
        /// fxYearsTraded and fxTimesTraded sit next to the required fxTradingExperience flag, and
        /// this class does not check that they agree with it.
        /// </summary>
        [ProtoMember(12, Name = "fxYearsTraded")]
        [DefaultValue("")]
        public string FxYearsTraded
        {
            get => _fxYearsTraded ?? "";
            set => _fxYearsTraded = value;
        }

        public bool ShouldSerializeFxYearsTraded() => _fxYearsTraded != null;

        public void ResetFxYearsTraded() => _fxYearsTraded = null;

        [ProtoMember(13, Name = "fxTimesTraded")]
        [DefaultValue("")]
        public string FxTimesTraded
        {
            get => _fxTimesTraded ?? "";
            set => _fxTimesTraded = value;
        }

        public bool ShouldSerializeFxTimesTraded() => _fxTimesTraded != null;

        public void ResetFxTimesTraded() => _fxTimesTraded = null;

        [ProtoMember(14, Name = "otherTradingExperience", IsRequired = true)]
        public bool OtherTradingExperience { get; set; }

        /// <summary>
        /// The other-trading answers follow the same unlinked pattern against
        /// otherTradingExperience.
        /// </summary>
        [ProtoMember(15, Name = "otherYearsTraded")]
        [DefaultValue("")]
        public string OtherYearsTraded
        {
            get => _otherYearsTraded ?? "";
            set => _otherYearsTraded = value;
        }

        public bool ShouldSerializeOtherYearsTraded() => _otherYearsTraded != null;

        public void ResetOtherYearsTraded() => _otherYearsTraded = null;

        [ProtoMember(16, Name = "otherTimesTraded")]
        [DefaultValue("")]
        public string OtherTimesTraded
        {
            get => _otherTimesTraded ?? "";
            set => _otherTimesTraded = value;
        }

        public bool ShouldSerializeOtherTimesTraded() => _otherTimesTraded != null;

        public void ResetOtherTimesTraded() => _otherTimesTraded = null;

        /// <summary>
        /// This is the only optional bool, and its getter turns unset into false. Read
        /// ShouldSerializeRiskWarningAcknowledged to tell "not answered" from "answered false".
        /// </summary>
        [ProtoMember(17, Name = "riskWarningAcknowledged")]
        public bool RiskWarningAcknowledged
        {
            get => _riskWarningAcknowledged.GetValueOrDefault();
            set => _riskWarningAcknowledged = value;
        }

        public bool ShouldSerializeRiskWarningAcknowledged() => _riskWarningAcknowledged.HasValue;

        public void ResetRiskWarningAcknowledged() => _riskWarningAcknowledged = null;

        [ProtoMember(18, Name = "language", IsRequired = true)]
        public string Language { get; set; }

        [ProtoMember(19, Name = "nationality", IsRequired = true)]
        public string Nationality { get; set; }

        /// <summary>
        /// Tag 20 follows the required language and nationality at 18 and 19. Tags fix the wire
        /// format, so renumbering breaks compatibility with any counterpart using the old numbers.
        /// </summary>
        [ProtoMember(20, Name = "anticipatedDeposit")]
        [DefaultValue("")]
        public string AnticipatedDeposit
        {
            get => _anticipatedDeposit ?? "";
            set => _anticipatedDeposit = value;
        }

        public bool ShouldSerializeAnticipatedDeposit() => _anticipatedDeposit != null;

        public void ResetAnticipatedDeposit() => _anticipatedDeposit = null;

        #endregion Properties

        #region ILoggableProtoObject

        /// <summary>
        /// Fields are logged alphabetically by property name, not by tag. Optional ones pass their
        /// ShouldSerialize flag so the builder can see unset answers, and all twenty go through
        /// Property.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AnnualIncome, nameof(AnnualIncome))
                .Property(AnticipatedDeposit, ShouldSerializeAnticipatedDeposit(), nameof(AnticipatedDeposit))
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

        #endregion ILoggable
    }
}
