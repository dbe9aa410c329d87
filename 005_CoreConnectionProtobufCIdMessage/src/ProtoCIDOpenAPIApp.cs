/*
 * Carries a message of 13 numbered protobuf fields, mostly strings plus a long timestamp and a
 * status enum, mapped through protobuf-net. ClientId is the only field marked required, and it is
 * a plain auto-property with no presence tracking. Every other field keeps a backing store that
 * can be null, so an unset value can be told apart from one set to "", 0 or
 * OA_CLIENT_STATUS_SUBMITTED. The ShouldSerialize and Reset methods expose and clear that state,
 * and Log sends each field to an IProtoLogBuilder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDOpenAPIApp : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// This is the same lazily created store for unrecognised wire fields as in
        /// ProtoCIDAutochartist. It stays null until protobuf-net asks for it with createIfMissing
        /// set to true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired marks this as a member with no ShouldSerialize check. The default!
        /// initializer leaves it null on a fresh instance and only silences the nullable warning.
        /// The getter does not substitute "" here, unlike the other string members.
        /// </summary>
        [ProtoMember(1, Name = @"clientId", IsRequired = true)]
        public string ClientId { get; set; } = default!;

        /// <summary>
        /// From here on, optional strings use null as their unset marker. Name reads "" when unset,
        /// and it is written only after an assignment, even an assignment of "".
        /// </summary>
        private string __pbn__Name;
        [ProtoMember(2, Name = @"name")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get => __pbn__Name ?? "";
            set => __pbn__Name = value;
        }
        public bool ShouldSerializeName() => __pbn__Name != null;
        public void ResetName() => __pbn__Name = null;

        private string __pbn__Logo;
        [ProtoMember(3, Name = @"logo")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Logo
        {
            get => __pbn__Logo ?? "";
            set => __pbn__Logo = value;
        }
        public bool ShouldSerializeLogo() => __pbn__Logo != null;
        public void ResetLogo() => __pbn__Logo = null;

        /// <summary>
        /// Unset reads as 0 with ShouldSerializeCreateTimestamp false. Log passes only the raw
        /// long, with no date conversion.
        /// </summary>
        private long? __pbn__CreateTimestamp;
        [ProtoMember(4, Name = @"createTimestamp")]
        public long CreateTimestamp
        {
            get => __pbn__CreateTimestamp ?? default;
            set => __pbn__CreateTimestamp = value;
        }
        public bool ShouldSerializeCreateTimestamp() => __pbn__CreateTimestamp != null;
        public void ResetCreateTimestamp() => __pbn__CreateTimestamp = null;

        /// <summary>
        /// Unset Status reads as OA_CLIENT_STATUS_SUBMITTED, as DefaultValue declares. Explicitly
        /// assigning that same status makes ShouldSerializeStatus true and puts it on the wire, so
        /// comparing the value of Status alone cannot tell the two cases apart.
        /// </summary>
        private ProtoCIDOAClientStatus? __pbn__Status;
        [ProtoMember(5, Name = @"status")]
        [global::System.ComponentModel.DefaultValue(ProtoCIDOAClientStatus.OA_CLIENT_STATUS_SUBMITTED)]
        public ProtoCIDOAClientStatus Status
        {
            get => __pbn__Status ?? ProtoCIDOAClientStatus.OA_CLIENT_STATUS_SUBMITTED;
            set => __pbn__Status = value;
        }
        /// <summary>
        /// This checks presence of the backing field, so it is the only way to learn whether a
        /// status was actually received or assigned.
        /// </summary>
        public bool ShouldSerializeStatus() => __pbn__Status != null;
        public void ResetStatus() => __pbn__Status = null;

        private string __pbn__Description;
        [ProtoMember(6, Name = @"description")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        private string __pbn__FirstName;
        [ProtoMember(7, Name = @"firstName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string FirstName
        {
            get => __pbn__FirstName ?? "";
            set => __pbn__FirstName = value;
        }
        public bool ShouldSerializeFirstName() => __pbn__FirstName != null;
        public void ResetFirstName() => __pbn__FirstName = null;

        private string __pbn__LastName;
        [ProtoMember(8, Name = @"lastName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string LastName
        {
            get => __pbn__LastName ?? "";
            set => __pbn__LastName = value;
        }
        public bool ShouldSerializeLastName() => __pbn__LastName != null;
        public void ResetLastName() => __pbn__LastName = null;

        private string __pbn__Email;
        [ProtoMember(9, Name = @"email")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Email
        {
            get => __pbn__Email ?? "";
            set => __pbn__Email = value;
        }
        public bool ShouldSerializeEmail() => __pbn__Email != null;
        public void ResetEmail() => __pbn__Email = null;

        private string __pbn__Phone;
        [ProtoMember(10, Name = @"phone")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Phone
        {
            get => __pbn__Phone ?? "";
            set => __pbn__Phone = value;
        }
        public bool ShouldSerializePhone() => __pbn__Phone != null;
        public void ResetPhone() => __pbn__Phone = null;

        private string __pbn__CompanyName;
        [ProtoMember(11, Name = @"companyName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string CompanyName
        {
            get => __pbn__CompanyName ?? "";
            set => __pbn__CompanyName = value;
        }
        public bool ShouldSerializeCompanyName() => __pbn__CompanyName != null;
        public void ResetCompanyName() => __pbn__CompanyName = null;

        private string __pbn__CompanyWebsite;
        [ProtoMember(12, Name = @"companyWebsite")]
        [global::System.ComponentModel.DefaultValue("")]
        public string CompanyWebsite
        {
            get => __pbn__CompanyWebsite ?? "";
            set => __pbn__CompanyWebsite = value;
        }
        public bool ShouldSerializeCompanyWebsite() => __pbn__CompanyWebsite != null;
        public void ResetCompanyWebsite() => __pbn__CompanyWebsite = null;

        /// <summary>
        /// This is field 13, the highest number in use. A new member needs an unused number and a
        /// matching line in Log.
        /// </summary>
        private string __pbn__ApplicationUsage;
        [ProtoMember(13, Name = @"applicationUsage")]
        [global::System.ComponentModel.DefaultValue("")]
        public string ApplicationUsage
        {
            get => __pbn__ApplicationUsage ?? "";
            set => __pbn__ApplicationUsage = value;
        }
        public bool ShouldSerializeApplicationUsage() => __pbn__ApplicationUsage != null;
        public void ResetApplicationUsage() => __pbn__ApplicationUsage = null;

        /// <summary>
        /// Logs fields in alphabetical order of property name. ClientId goes through the
        /// two-argument Property overload with no presence flag, because it has no ShouldSerialize
        /// method. Every other entry carries its ShouldSerialize result, so unset fields are
        /// reported with false alongside their fallback values.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(ApplicationUsage, ShouldSerializeApplicationUsage(), nameof(ApplicationUsage))
                .Property(ClientId, nameof(ClientId))
                .Property(CompanyName, ShouldSerializeCompanyName(), nameof(CompanyName))
                .Property(CompanyWebsite, ShouldSerializeCompanyWebsite(), nameof(CompanyWebsite))
                .Property(CreateTimestamp, ShouldSerializeCreateTimestamp(), nameof(CreateTimestamp))
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(Email, ShouldSerializeEmail(), nameof(Email))
                .Property(FirstName, ShouldSerializeFirstName(), nameof(FirstName))
                .Property(LastName, ShouldSerializeLastName(), nameof(LastName))
                .Property(Logo, ShouldSerializeLogo(), nameof(Logo))
                .Property(Name, ShouldSerializeName(), nameof(Name))
                .Property(Phone, ShouldSerializePhone(), nameof(Phone))
                .Property(Status, ShouldSerializeStatus(), nameof(Status));
        }
    }
}
