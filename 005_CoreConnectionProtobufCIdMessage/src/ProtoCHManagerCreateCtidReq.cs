/*
 * Defines the request a manager sends to create a profile, carrying contact, locale and
 * client-origin details as protobuf fields. Fields 2, 4, 6 and 7 are required plain strings. The
 * optional fields 8 to 21 each sit behind a nullable backing field: the getter returns an empty
 * string or zero when unset, a paired ShouldSerialize method reports whether the value was ever
 * assigned, and a Reset method clears it. Log builds a record from six fields and passes the set
 * or unset flag for the two broker names.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Extensions;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoBuf.ProtoContract]
    public class ProtoCHManagerCreateCtidReq : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from the wire that this class has no property for, so protobuf-net
        /// keeps them across a read and write.
        /// </summary>
        private ProtoBuf.IExtension __pbn__extensionData;

        /// <summary>
        /// Creates the extension store only when createIfMissing is true. A message with no unknown
        /// fields can keep this field null.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means never assigned. The getter then returns the create request value, and
        /// ShouldSerializePayloadType keeps field 1 out of the output.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_CREATE_CTID_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_CREATE_CTID_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
            => __pbn__PayloadType != null;

        public void ResetPayloadType()
            => __pbn__PayloadType = null;

        /// <summary>
        /// These four required strings have no backing-field fallback, so they read as null until
        /// assigned, unlike the optional strings below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"email")]
        public string Email { get; set; }
        /// <summary>
        /// Tags 3 and 5 are not used by this class. Changing any tag number changes which wire
        /// field a value maps to.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"preferredLanguage")]
        public string PreferredLanguage { get; set; }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"originalClientAgent")]
        public string OriginalClientAgent { get; set; }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"originalClientIp")]
        public string OriginalClientIp { get; set; }

        private string __pbn__SpecificBrokerName;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"specificBrokerName"), DefaultValue("")]
        public string SpecificBrokerName
        {
            // Reading an unset name yields "" rather than null. For example, after
            // ResetSpecificBrokerName the getter returns "" and ShouldSerialize returns false.
            // After assigning "", the getter still returns "" but ShouldSerialize returns true.
            get => __pbn__SpecificBrokerName ?? "";
            set => __pbn__SpecificBrokerName = value;
        }

        public bool ShouldSerializeSpecificBrokerName()
            => __pbn__SpecificBrokerName != null;

        public void ResetSpecificBrokerName()
            => __pbn__SpecificBrokerName = null;

        private string __pbn__BrokerName;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"brokerName"), DefaultValue("")]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }

        public bool ShouldSerializeBrokerName()
            => __pbn__BrokerName != null;

        public void ResetBrokerName()
            => __pbn__BrokerName = null;

        /// <summary>
        /// RegionId has no DefaultValue attribute, so ShouldSerializeRegionId alone decides whether
        /// field 10 is written.
        /// </summary>
        private long? __pbn__RegionId;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"regionId")]
        public long RegionId
        {
            // Example: a fresh instance reads 0. Setting RegionId to 0 explicitly keeps the
            // reading at 0 but flips ShouldSerializeRegionId to true, so field 10 is then written.
            get => __pbn__RegionId ?? default;
            set => __pbn__RegionId = value;
        }

        public bool ShouldSerializeRegionId()
            => __pbn__RegionId != null;

        public void ResetRegionId()
            => __pbn__RegionId = null;

        /// <summary>
        /// Fields 11 to 21 all repeat one pattern: a nullable string backing field, a getter that
        /// falls back to "", ShouldSerialize for presence and Reset to clear it.
        /// </summary>
        private string __pbn__FirstName;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"firstName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string FirstName
        {
            get => __pbn__FirstName ?? "";
            set => __pbn__FirstName = value;
        }

        public bool ShouldSerializeFirstName()
            => __pbn__FirstName != null;

        public void ResetFirstName()
            => __pbn__FirstName = null;

        private string __pbn__Surname;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"surname")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Surname
        {
            get => __pbn__Surname ?? "";
            set => __pbn__Surname = value;
        }

        public bool ShouldSerializeSurname()
            => __pbn__Surname != null;

        public void ResetSurname()
            => __pbn__Surname = null;

        private string __pbn__Phone;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"phone")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Phone
        {
            get => __pbn__Phone ?? "";
            set => __pbn__Phone = value;
        }

        public bool ShouldSerializePhone()
            => __pbn__Phone != null;

        public void ResetPhone()
            => __pbn__Phone = null;

        private string __pbn__Country;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"country")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Country
        {
            get => __pbn__Country ?? "";
            set => __pbn__Country = value;
        }

        public bool ShouldSerializeCountry()
            => __pbn__Country != null;

        public void ResetCountry()
            => __pbn__Country = null;

        private string __pbn__State;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"state")]
        [global::System.ComponentModel.DefaultValue("")]
        public string State
        {
            get => __pbn__State ?? "";
            set => __pbn__State = value;
        }

        public bool ShouldSerializeState()
            => __pbn__State != null;

        public void ResetState()
            => __pbn__State = null;

        private string __pbn__City;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"city")]
        [global::System.ComponentModel.DefaultValue("")]
        public string City
        {
            get => __pbn__City ?? "";
            set => __pbn__City = value;
        }

        public bool ShouldSerializeCity()
            => __pbn__City != null;

        public void ResetCity()
            => __pbn__City = null;

        private string __pbn__Zip;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"zip")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Zip
        {
            get => __pbn__Zip ?? "";
            set => __pbn__Zip = value;
        }

        public bool ShouldSerializeZip()
            => __pbn__Zip != null;

        public void ResetZip()
            => __pbn__Zip = null;

        private string __pbn__StreetAddress;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"streetAddress")]
        [global::System.ComponentModel.DefaultValue("")]
        public string StreetAddress
        {
            get => __pbn__StreetAddress ?? "";
            set => __pbn__StreetAddress = value;
        }

        public bool ShouldSerializeStreetAddress()
            => __pbn__StreetAddress != null;

        public void ResetStreetAddress()
            => __pbn__StreetAddress = null;

        private string __pbn__DocumentId;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"documentId")]
        [global::System.ComponentModel.DefaultValue("")]
        public string DocumentId
        {
            get => __pbn__DocumentId ?? "";
            set => __pbn__DocumentId = value;
        }

        public bool ShouldSerializeDocumentId()
            => __pbn__DocumentId != null;

        public void ResetDocumentId()
            => __pbn__DocumentId = null;

        private string __pbn__Description;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"description")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }

        public bool ShouldSerializeDescription()
            => __pbn__Description != null;

        public void ResetDescription()
            => __pbn__Description = null;

        private string __pbn__Status;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"status")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Status
        {
            get => __pbn__Status ?? "";
            set => __pbn__Status = value;
        }

        public bool ShouldSerializeStatus()
            => __pbn__Status != null;

        public void ResetStatus()
            => __pbn__Status = null;

        /// <summary>
        /// Exposes the enum as its number for code that sees only IHasPayloadType. An unset
        /// PayloadType still yields the create request's number through the getter fallback.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// Logs only the two broker names, email, client agent, client IP and preferred language.
        /// Each broker name carries its ShouldSerialize result. The name, phone, address, document,
        /// description and status fields are not passed to the builder.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
            => protoLogger
                .Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
                .Property(Email, nameof(Email))
                .Property(OriginalClientAgent, nameof(OriginalClientAgent))
                .Property(OriginalClientIp, nameof(OriginalClientIp))
                .Property(PreferredLanguage, nameof(PreferredLanguage))
                .Property(SpecificBrokerName, ShouldSerializeSpecificBrokerName(), nameof(SpecificBrokerName));

    }
}
