/*
 * Holds a user record as a protobuf-net contract. Only UserId and Email are required; each of the
 * other twelve fields has a nullable backing field, a ShouldSerialize check and a Reset method.
 * protobuf-net writes an optional member only while its backing field is non-null. When a field is
 * unset, its getter returns a fallback: 0 for numbers, an empty string for text, or a named enum
 * member for status and answers. Log reports its fields in alphabetical order and passes each
 * optional field's set flag beside its value.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDMarketingCtid : IExtensible, ILoggableProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name = "userId")]
		public long UserId { get; set; }

		[ProtoMember(2, Name = "kycSubmitTimestamp")]
		public long KycSubmitTimestamp
		{
			// Unset reads as 0, the same as an explicit 0. Check ShouldSerializeKycSubmitTimestamp
			// when the difference matters, as Log does.
			get => __pbn__KycSubmitTimestamp ?? default(long);
			set => __pbn__KycSubmitTimestamp = value;
		}

		/// <summary>
		/// protobuf-net finds this method by its ShouldSerialize prefix. It writes field 2 only
		/// when the method returns true, that is, once a value has been assigned and not reset.
		/// </summary>
		public bool ShouldSerializeKycSubmitTimestamp() => __pbn__KycSubmitTimestamp != null;

		public void ResetKycSubmitTimestamp() => __pbn__KycSubmitTimestamp = null;
		private long? __pbn__KycSubmitTimestamp;

		[ProtoMember(3, Name = "status")]
		[DefaultValue(ProtoCIDCtidKYCStatus.KYC_STATUS_DRAFT)]
		public ProtoCIDCtidKYCStatus Status
		{
			// An unset status reads as KYC_STATUS_DRAFT, matching the DefaultValue attribute.
			// Assigning DRAFT explicitly still marks the field as set, so it is then written.
			get => __pbn__Status ?? ProtoCIDCtidKYCStatus.KYC_STATUS_DRAFT;
			set => __pbn__Status = value;
		}

		public bool ShouldSerializeStatus() => __pbn__Status != null;

		public void ResetStatus() => __pbn__Status = null;
		private ProtoCIDCtidKYCStatus? __pbn__Status;

		[ProtoMember(4, Name = "firstName")]
		[DefaultValue("")]
		public string FirstName
		{
			// Unset reads as an empty string, never null. Assigning null makes the field unset
			// again, the same as calling ResetFirstName.
			get => __pbn__FirstName ?? "";
			set => __pbn__FirstName = value;
		}

		public bool ShouldSerializeFirstName() => __pbn__FirstName != null;

		public void ResetFirstName() => __pbn__FirstName = null;
		private string __pbn__FirstName;

		[ProtoMember(5, Name = "surname")]
		[DefaultValue("")]
		public string Surname
		{
			get => __pbn__Surname ?? "";
			set => __pbn__Surname = value;
		}

		public bool ShouldSerializeSurname() => __pbn__Surname != null;

		public void ResetSurname() => __pbn__Surname = null;
		private string __pbn__Surname;

		[ProtoMember(6, Name = "country")]
		[DefaultValue("")]
		public string Country
		{
			get => __pbn__Country ?? "";
			set => __pbn__Country = value;
		}

		public bool ShouldSerializeCountry() => __pbn__Country != null;

		public void ResetCountry() => __pbn__Country = null;
		private string __pbn__Country;

		[ProtoMember(7, Name = "isAppropriatenessTestPassed")]
		[DefaultValue(ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED)]
		public ProtoCIDCtidCommonAnswers IsAppropriatenessTestPassed
		{
			// Unset reads as COMMON_ANSWERS_NOT_SPECIFIED, so a reader sees the same value whether
			// the answer was never sent or was sent as that member.
			get => __pbn__IsAppropriatenessTestPassed ?? ProtoCIDCtidCommonAnswers.COMMON_ANSWERS_NOT_SPECIFIED;
			set => __pbn__IsAppropriatenessTestPassed = value;
		}

		public bool ShouldSerializeIsAppropriatenessTestPassed() => __pbn__IsAppropriatenessTestPassed != null;

		public void ResetIsAppropriatenessTestPassed() => __pbn__IsAppropriatenessTestPassed = null;
		private ProtoCIDCtidCommonAnswers? __pbn__IsAppropriatenessTestPassed;

		[ProtoMember(8, Name = "funnelId")]
		public long FunnelId
		{
			get => __pbn__FunnelId ?? default(long);
			set => __pbn__FunnelId = value;
		}

		public bool ShouldSerializeFunnelId() => __pbn__FunnelId != null;

		public void ResetFunnelId() => __pbn__FunnelId = null;
		private long? __pbn__FunnelId;

		/// <summary>
		/// Email and UserId are the only required fields here. They are written on every
		/// serialization, and Log reports them without a set flag.
		/// </summary>
		[ProtoMember(9, IsRequired = true, Name = "email")]
		public string Email { get; set; }

		[ProtoMember(10, Name = "phone")]
		[DefaultValue("")]
		public string Phone
		{
			// Like the other optional strings, a null assignment clears the field, and the getter
			// then falls back to an empty string.
			get => __pbn__Phone ?? "";
			set => __pbn__Phone = value;
		}

		public bool ShouldSerializePhone() => __pbn__Phone != null;

		public void ResetPhone() => __pbn__Phone = null;
		private string __pbn__Phone;

		[ProtoMember(11, Name = "skipKYCDocumentsTimestamp")]
		public long SkipKYCDocumentsTimestamp
		{
			// Unset reads as 0. The same pattern holds for FirstDepositTimestamp, KycId and
			// RegionId below.
			get => __pbn__SkipKYCDocumentsTimestamp ?? default(long);
			set => __pbn__SkipKYCDocumentsTimestamp = value;
		}

		public bool ShouldSerializeSkipKYCDocumentsTimestamp() => __pbn__SkipKYCDocumentsTimestamp != null;

		public void ResetSkipKYCDocumentsTimestamp() => __pbn__SkipKYCDocumentsTimestamp = null;
		private long? __pbn__SkipKYCDocumentsTimestamp;

		[ProtoMember(12, Name = "firstDepositTimestamp")]
		public long FirstDepositTimestamp
		{
			get => __pbn__FirstDepositTimestamp ?? default(long);
			set => __pbn__FirstDepositTimestamp = value;
		}

		public bool ShouldSerializeFirstDepositTimestamp() => __pbn__FirstDepositTimestamp != null;

		public void ResetFirstDepositTimestamp() => __pbn__FirstDepositTimestamp = null;
		private long? __pbn__FirstDepositTimestamp;

		[ProtoMember(13, Name = "kycId")]
		public long KycId
		{
			get => __pbn__KycId ?? default(long);
			set => __pbn__KycId = value;
		}

		public bool ShouldSerializeKycId() => __pbn__KycId != null;

		public void ResetKycId() => __pbn__KycId = null;
		private long? __pbn__KycId;

		[ProtoMember(14, Name = "regionId")]
		public long RegionId
		{
			get => __pbn__RegionId ?? default(long);
			set => __pbn__RegionId = value;
		}

		public bool ShouldSerializeRegionId() => __pbn__RegionId != null;

		public void ResetRegionId() => __pbn__RegionId = null;
		private long? __pbn__RegionId;

		/// <summary>
		/// Holds wire fields that this contract does not declare. protobuf-net creates it on demand
		/// through GetExtensionObject, so those fields survive a read and rewrite.
		/// </summary>
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
			ref __pbn__extensionData,
			createIfMissing);

		/// <summary>
		/// Each optional field carries its ShouldSerialize flag, so the builder knows whether the
		/// value was actually set rather than being the getter's fallback.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) => protoLogger
			.Property(Country, ShouldSerializeCountry(), nameof(Country))
			.Property(Email, nameof(Email))
			.Property(FirstDepositTimestamp, ShouldSerializeFirstDepositTimestamp(), nameof(FirstDepositTimestamp))
			.Property(FirstName, ShouldSerializeFirstName(), nameof(FirstName))
			.Property(FunnelId, ShouldSerializeFunnelId(), nameof(FunnelId))
			.Property(IsAppropriatenessTestPassed, ShouldSerializeIsAppropriatenessTestPassed(),
				nameof(IsAppropriatenessTestPassed))
			.Property(KycSubmitTimestamp, ShouldSerializeKycSubmitTimestamp(), nameof(KycSubmitTimestamp))
			.Property(Phone, ShouldSerializePhone(), nameof(Phone))
			.Property(SkipKYCDocumentsTimestamp, ShouldSerializeSkipKYCDocumentsTimestamp(),
				nameof(SkipKYCDocumentsTimestamp))
			.Property(Status, ShouldSerializeStatus(), nameof(Status))
			.Property(Surname, ShouldSerializeSurname(), nameof(Surname))
			.Property(UserId, nameof(UserId));
	}
}
