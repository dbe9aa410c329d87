/*
 * Describes a full user profile for protobuf-net with two required fields, user id and email, and
 * twenty-four optional ones. Every optional field follows one pattern: a nullable private backing
 * field, a public property whose getter substitutes "", 0, false or the enum's zero member when
 * unset, a ShouldSerialize method that protobuf-net checks before writing, and a Reset method that
 * clears it back to unset. Log passes every declared field to the builder in name order, each
 * optional one together with its presence flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDFullCtid : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Stays null until protobuf-net asks for it through GetExtensionObject below, which is the
        /// only place it is assigned.
        /// </summary>
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Explicit IExtensible implementation: protobuf-net uses it to get, creating on demand
        /// when createIfMissing is true, the store that holds fields with numbers this class does
        /// not declare, so a profile decoded and re-encoded keeps them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired makes protobuf-net write UserId even when it is 0, unlike the optional
        /// members below that are skipped while unset.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        /// <summary>
        /// Email has no presence tracking: it is null until assigned, and Log passes it to
        /// SecureProperty rather than Property.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"email")]
        public string Email { get; set; }

        /// <summary>
        /// Presence lives in __pbn__FirstName, not in the getter: FirstName reads "" both when the
        /// field was absent and when "" was received, so ShouldSerializeFirstName is the way to
        /// tell them apart.
        /// </summary>
        [ProtoMember(3, Name = @"firstName")]
        [DefaultValue("")]
        public string FirstName
        {
            get => __pbn__FirstName ?? "";
            set => __pbn__FirstName = value;
        }

        public bool ShouldSerializeFirstName() => __pbn__FirstName != null;

        /// <summary>
        /// Reset returns the field to absent; assigning null through the setter has the same
        /// effect, since presence is only a null check on the backing field.
        /// </summary>
        public void ResetFirstName() => __pbn__FirstName = null;

        private string __pbn__FirstName;

        /// <summary>
        /// Assigning any value, including 0, makes the field present and written; ResetFunnelId
        /// makes it absent again, after which it still reads 0.
        /// </summary>
        [ProtoMember(4, Name = @"funnelId")]
        public long FunnelId
        {
            get => __pbn__FunnelId.GetValueOrDefault();
            set => __pbn__FunnelId = value;
        }

        public bool ShouldSerializeFunnelId() => __pbn__FunnelId != null;

        public void ResetFunnelId() => __pbn__FunnelId = null;

        private long? __pbn__FunnelId;

        /// <summary>
        /// Enum-valued optional field: unset reads as default(ProtoCIDCtidCommonAnswers), the
        /// enum's zero member; ShouldSerializeIsAppropriatenessTestPassed reports whether a value
        /// was actually assigned or received.
        /// </summary>
        [ProtoMember(5, Name = @"isAppropriatenessTestPassed")]
        [DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
        public ProtoCIDCtidCommonAnswers IsAppropriatenessTestPassed
        {
            get => __pbn__IsAppropriatenessTestPassed.GetValueOrDefault();
            set => __pbn__IsAppropriatenessTestPassed = value;
        }

        public bool ShouldSerializeIsAppropriatenessTestPassed() => __pbn__IsAppropriatenessTestPassed != null;

        public void ResetIsAppropriatenessTestPassed() => __pbn__IsAppropriatenessTestPassed = null;

        private ProtoCIDCtidCommonAnswers? __pbn__IsAppropriatenessTestPassed;

        [ProtoMember(6, Name = @"kycId")]
        public long KycId
        {
            get => __pbn__KycId.GetValueOrDefault();
            set => __pbn__KycId = value;
        }

        public bool ShouldSerializeKycId() => __pbn__KycId != null;

        public void ResetKycId() => __pbn__KycId = null;

        private long? __pbn__KycId;

        /// <summary>
        /// Timestamps here are plain long values; an unset one reads 0, and Log sends it to
        /// TimestampProperty with its presence flag instead of to Property.
        /// </summary>
        [ProtoMember(7, Name = @"kycSubmitTimestamp")]
        public long KycSubmitTimestamp
        {
            get => __pbn__KycSubmitTimestamp.GetValueOrDefault();
            set => __pbn__KycSubmitTimestamp = value;
        }

        public bool ShouldSerializeKycSubmitTimestamp() => __pbn__KycSubmitTimestamp != null;

        public void ResetKycSubmitTimestamp() => __pbn__KycSubmitTimestamp = null;

        private long? __pbn__KycSubmitTimestamp;

        [ProtoMember(8, Name = @"phone")]
        [DefaultValue("")]
        public string Phone
        {
            get => __pbn__Phone ?? "";
            set => __pbn__Phone = value;
        }

        public bool ShouldSerializePhone() => __pbn__Phone != null;

        public void ResetPhone() => __pbn__Phone = null;

        private string __pbn__Phone;

        [ProtoMember(9, Name = @"country")]
        [DefaultValue("")]
        public string Country
        {
            get => __pbn__Country ?? "";
            set => __pbn__Country = value;
        }

        public bool ShouldSerializeCountry() => __pbn__Country != null;

        public void ResetCountry() => __pbn__Country = null;

        private string __pbn__Country;

        [ProtoMember(10, Name = @"regionId")]
        public long RegionId
        {
            get => __pbn__RegionId.GetValueOrDefault();
            set => __pbn__RegionId = value;
        }

        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;

        public void ResetRegionId() => __pbn__RegionId = null;

        private long? __pbn__RegionId;

        [ProtoMember(11, Name = @"skipKYCDocumentsTimestamp")]
        public long SkipKYCDocumentsTimestamp
        {
            get => __pbn__SkipKYCDocumentsTimestamp.GetValueOrDefault();
            set => __pbn__SkipKYCDocumentsTimestamp = value;
        }

        public bool ShouldSerializeSkipKYCDocumentsTimestamp() => __pbn__SkipKYCDocumentsTimestamp != null;

        public void ResetSkipKYCDocumentsTimestamp() => __pbn__SkipKYCDocumentsTimestamp = null;

        private long? __pbn__SkipKYCDocumentsTimestamp;

        /// <summary>
        /// Same enum pattern as field 5: presence comes from __pbn__KycStatus, and the getter's
        /// fallback is the enum's zero member.
        /// </summary>
        [ProtoMember(12, Name = @"kycStatus")]
        [DefaultValue(ProtoCIDCtidKYCStatus.KYC_STATUS_DRAFT)]
        public ProtoCIDCtidKYCStatus KycStatus
        {
            get => __pbn__KycStatus.GetValueOrDefault();
            set => __pbn__KycStatus = value;
        }

        public bool ShouldSerializeKycStatus() => __pbn__KycStatus != null;

        public void ResetKycStatus() => __pbn__KycStatus = null;

        private ProtoCIDCtidKYCStatus? __pbn__KycStatus;

        [ProtoMember(13, Name = @"surname")]
        [DefaultValue("")]
        public string Surname
        {
            get => __pbn__Surname ?? "";
            set => __pbn__Surname = value;
        }

        public bool ShouldSerializeSurname() => __pbn__Surname != null;

        public void ResetSurname() => __pbn__Surname = null;

        private string __pbn__Surname;

        [ProtoMember(14, Name = @"city")]
        [DefaultValue("")]
        public string City
        {
            get => __pbn__City ?? "";
            set => __pbn__City = value;
        }

        public bool ShouldSerializeCity() => __pbn__City != null;

        public void ResetCity() => __pbn__City = null;

        private string __pbn__City;

        [ProtoMember(15, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }

        public bool ShouldSerializeDescription() => __pbn__Description != null;

        public void ResetDescription() => __pbn__Description = null;

        private string __pbn__Description;

        [ProtoMember(16, Name = @"documentId")]
        [DefaultValue("")]
        public string DocumentId
        {
            get => __pbn__DocumentId ?? "";
            set => __pbn__DocumentId = value;
        }

        public bool ShouldSerializeDocumentId() => __pbn__DocumentId != null;

        public void ResetDocumentId() => __pbn__DocumentId = null;

        private string __pbn__DocumentId;

        [ProtoMember(17, Name = @"state")]
        [DefaultValue("")]
        public string State
        {
            get => __pbn__State ?? "";
            set => __pbn__State = value;
        }

        public bool ShouldSerializeState() => __pbn__State != null;

        public void ResetState() => __pbn__State = null;

        private string __pbn__State;

        [ProtoMember(18, Name = @"streetAddress")]
        [DefaultValue("")]
        public string StreetAddress
        {
            get => __pbn__StreetAddress ?? "";
            set => __pbn__StreetAddress = value;
        }

        public bool ShouldSerializeStreetAddress() => __pbn__StreetAddress != null;

        public void ResetStreetAddress() => __pbn__StreetAddress = null;

        private string __pbn__StreetAddress;

        [ProtoMember(19, Name = @"zip")]
        [DefaultValue("")]
        public string Zip
        {
            get => __pbn__Zip ?? "";
            set => __pbn__Zip = value;
        }

        public bool ShouldSerializeZip() => __pbn__Zip != null;

        public void ResetZip() => __pbn__Zip = null;

        private string __pbn__Zip;

        /// <summary>
        /// Example: Color = "" leaves __pbn__Color non-null, so ShouldSerializeColor is true and an
        /// empty string is written at field 20; after ResetColor the getter still returns "" but
        /// field 20 is skipped.
        /// </summary>
        [ProtoMember(20, Name = @"color")]
        [DefaultValue("")]
        public string Color
        {
            get => __pbn__Color ?? "";
            set => __pbn__Color = value;
        }

        public bool ShouldSerializeColor() => __pbn__Color != null;

        public void ResetColor() => __pbn__Color = null;

        private string __pbn__Color;

        /// <summary>
        /// Three states: unset (reads false, not written), explicitly false (written) and true;
        /// only ShouldSerializeSendMarketingNewsletters separates the first two.
        /// </summary>
        [ProtoMember(21, Name = @"sendMarketingNewsletters")]
        public bool SendMarketingNewsletters
        {
            get => __pbn__SendMarketingNewsletters.GetValueOrDefault();
            set => __pbn__SendMarketingNewsletters = value;
        }

        public bool ShouldSerializeSendMarketingNewsletters() => __pbn__SendMarketingNewsletters != null;

        public void ResetSendMarketingNewsletters() => __pbn__SendMarketingNewsletters = null;

        private bool? __pbn__SendMarketingNewsletters;

        /// <summary>
        /// Same shape as field 3 of ProtoCIDCtidUserData, but field numbers are per message, so
        /// here it is written under 22.
        /// </summary>
        [ProtoMember(22, Name = @"utcLastLoginTimestamp")]
        public long UtcLastLoginTimestamp
        {
            get => __pbn__UtcLastLoginTimestamp.GetValueOrDefault();
            set => __pbn__UtcLastLoginTimestamp = value;
        }

        public bool ShouldSerializeUtcLastLoginTimestamp() => __pbn__UtcLastLoginTimestamp != null;

        public void ResetUtcLastLoginTimestamp() => __pbn__UtcLastLoginTimestamp = null;

        private long? __pbn__UtcLastLoginTimestamp;

        [ProtoMember(23, Name = @"shortLinkId")]
        public long ShortLinkId
        {
            get => __pbn__ShortLinkId.GetValueOrDefault();
            set => __pbn__ShortLinkId = value;
        }

        public bool ShouldSerializeShortLinkId() => __pbn__ShortLinkId != null;

        public void ResetShortLinkId() => __pbn__ShortLinkId = null;

        private long? __pbn__ShortLinkId;

        /// <summary>
        /// Also present in ProtoCIDCtidUserData as field 5; here it is field 24, and the two
        /// classes share a name, not a tag.
        /// </summary>
        [ProtoMember(24, Name = @"ibTraderId")]
        public long IbTraderId
        {
            get => __pbn__IbTraderId.GetValueOrDefault();
            set => __pbn__IbTraderId = value;
        }

        public bool ShouldSerializeIbTraderId() => __pbn__IbTraderId != null;

        public void ResetIbTraderId() => __pbn__IbTraderId = null;

        private long? __pbn__IbTraderId;

        [ProtoMember(25, Name = @"firstDepositTimestamp")]
        public long FirstDepositTimestamp
        {
            get => __pbn__FirstDepositTimestamp.GetValueOrDefault();
            set => __pbn__FirstDepositTimestamp = value;
        }

        public bool ShouldSerializeFirstDepositTimestamp() => __pbn__FirstDepositTimestamp != null;

        public void ResetFirstDepositTimestamp() => __pbn__FirstDepositTimestamp = null;

        private long? __pbn__FirstDepositTimestamp;

        /// <summary>
        /// Field numbers 1 to 26 are the wire identity of each member: changing one breaks reading
        /// data written with the old number, while renaming the C# property does not.
        /// </summary>
        [ProtoMember(26, Name = @"dataStatus")]
        [DefaultValue("")]
        public string DataStatus
        {
            get => __pbn__DataStatus ?? "";
            set => __pbn__DataStatus = value;
        }

        public bool ShouldSerializeDataStatus() => __pbn__DataStatus != null;

        public void ResetDataStatus() => __pbn__DataStatus = null;

        private string __pbn__DataStatus;

        /// <summary>
        /// Members go to the builder in alphabetical order of name. Each of the 24 optional ones
        /// carries its ShouldSerialize result, so an unset value, which reads as "", 0 or false, is
        /// passed with a false flag. UserId has no flag because it is required.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(City, ShouldSerializeCity(), "City")
                .Property(Color, ShouldSerializeColor(), "Color")
                .Property(Country, ShouldSerializeCountry(), "Country")
                .Property(DataStatus, ShouldSerializeDataStatus(), "DataStatus")
                .Property(Description, ShouldSerializeDescription(), "Description")
                .Property(DocumentId, ShouldSerializeDocumentId(), "DocumentId")
                .SecureProperty(Email, "Email")
                .TimestampProperty(FirstDepositTimestamp, ShouldSerializeFirstDepositTimestamp(), "FirstDepositTimestamp")
                .Property(FirstName, ShouldSerializeFirstName(), "FirstName")
                .Property(FunnelId, ShouldSerializeFunnelId(), "FunnelId")
                .Property(IbTraderId, ShouldSerializeIbTraderId(), "IbTraderId")
                .Property(IsAppropriatenessTestPassed, ShouldSerializeIsAppropriatenessTestPassed(), "IsAppropriatenessTestPassed")
                .Property(KycId, ShouldSerializeKycId(), "KycId")
                .Property(KycStatus, ShouldSerializeKycStatus(), "KycStatus")
                .TimestampProperty(KycSubmitTimestamp, ShouldSerializeKycSubmitTimestamp(), "KycSubmitTimestamp")
                .Property(Phone, ShouldSerializePhone(), "Phone")
                .Property(RegionId, ShouldSerializeRegionId(), "RegionId")
                .Property(SendMarketingNewsletters, ShouldSerializeSendMarketingNewsletters(), "SendMarketingNewsletters")
                .Property(ShortLinkId, ShouldSerializeShortLinkId(), "ShortLinkId")
                .TimestampProperty(SkipKYCDocumentsTimestamp, ShouldSerializeSkipKYCDocumentsTimestamp(), "SkipKYCDocumentsTimestamp")
                .Property(State, ShouldSerializeState(), "State")
                .Property(StreetAddress, ShouldSerializeStreetAddress(), "StreetAddress")
                .Property(Surname, ShouldSerializeSurname(), "Surname")
                .Property(UserId, "UserId")
                .TimestampProperty(UtcLastLoginTimestamp, ShouldSerializeUtcLastLoginTimestamp(), "UtcLastLoginTimestamp")
                .Property(Zip, ShouldSerializeZip(), "Zip");
        }
    }
}
