/*
 * Describes one uploaded document as a protobuf-net contract. Five required fields are always
 * written, and the optional status and expiration time sit in nullable backing fields, so unset
 * can be told from a set default. protobuf-net calls the ShouldSerialize methods by naming
 * convention to decide whether to write a member, and Log passes the same flags to the builder.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDCtidKycDocument : IExtensible, ILoggableProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name = "documentId")]
		public long DocumentId { get; set; }

		[ProtoMember(2, IsRequired = true, Name = "documentDisplayName")]
		public string DocumentDisplayName { get; set; }

		/// <summary>
		/// Because the field is required, a new instance that never assigns Type still writes
		/// DOCUMENT_TYPE_ID.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = "type")]
		public ProtoCIDCtidKycDocumentType Type { get; set; } = ProtoCIDCtidKycDocumentType.DOCUMENT_TYPE_ID;

		[ProtoMember(4, IsRequired = true, Name = "documentValid")]
		public bool DocumentValid { get; set; }

		[ProtoMember(5, IsRequired = true, Name = "utcUploadTimestamp")]
		public long UtcUploadTimestamp { get; set; }

		[ProtoMember(6, Name = "documentStatus")]
		[DefaultValue(ProtoCIDKycDocumentStatus.KYC_DOCUMENT_STATUS_PENDING)]
		public ProtoCIDKycDocumentStatus DocumentStatus
		{
			// An unset status reads as PENDING, the same value the DefaultValue attribute names,
			// so the getter cannot tell unset from PENDING; ShouldSerializeDocumentStatus can.
			get => __pbn__DocumentStatus ?? ProtoCIDKycDocumentStatus.KYC_DOCUMENT_STATUS_PENDING;
			set => __pbn__DocumentStatus = value;
		}

		public bool ShouldSerializeDocumentStatus() => __pbn__DocumentStatus != null;

		public void ResetDocumentStatus() => __pbn__DocumentStatus = null;
		private ProtoCIDKycDocumentStatus? __pbn__DocumentStatus;

		[ProtoMember(7, Name = "utcExpirationTimestamp")]
		public long UtcExpirationTimestamp
		{
			get => __pbn__UtcExpirationTimestamp ?? default(long);
			set => __pbn__UtcExpirationTimestamp = value;
		}

		public bool ShouldSerializeUtcExpirationTimestamp() => __pbn__UtcExpirationTimestamp != null;

		public void ResetUtcExpirationTimestamp() => __pbn__UtcExpirationTimestamp = null;
		private long? __pbn__UtcExpirationTimestamp;

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
			ref __pbn__extensionData,
			createIfMissing);

		/// <summary>
		/// Both timestamps are converted as milliseconds. The expiration conversion runs on the
		/// getter's result, so an unset expiration is converted from 0 while its flag reports it as
		/// unset.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) => protoLogger
			.Property(DocumentDisplayName, nameof(DocumentDisplayName))
			.Property(DocumentId, nameof(DocumentId))
			.Property(DocumentValid, nameof(DocumentValid))
			.Property(Type, nameof(Type))
			.Property(DocumentStatus,
				ShouldSerializeDocumentStatus(),
				nameof(DocumentStatus))
			.Property(
				UnixTimeFormatHelper.GetDateTimeFromMilliseconds(UtcExpirationTimestamp),
				ShouldSerializeUtcExpirationTimestamp(),
				nameof(UtcExpirationTimestamp))
			.Property(UnixTimeFormatHelper.GetDateTimeFromMilliseconds(UtcUploadTimestamp),
				nameof(UtcUploadTimestamp));
	}
}
