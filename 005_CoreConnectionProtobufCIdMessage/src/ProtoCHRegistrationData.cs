/*
 * Holds client registration details for protobuf-net: names, date of birth, street address, city,
 * postal code, country, phone and e-mail. All nine are required strings with no optional fields,
 * and a Log method splits them between plain and masked builder calls.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHRegistrationData : ILoggableProtoObject, IExtensible
    {
        /// <summary>
        /// Keeps unknown-tag fields so they are not lost when a received message is serialized
        /// again.
        /// </summary>
        private IExtension _extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        #region Properties

        [ProtoMember(1, Name = "firstName", IsRequired = true)]
        public string FirstName { get; set; }

        [ProtoMember(2, Name = "surname", IsRequired = true)]
        public string Surname { get; set; }

        /// <summary>
        /// Date of birth is carried as a string, and this class applies no format or validation to
        /// it or to any other field.
        /// </summary>
        [ProtoMember(3, Name = "dateOfBirth", IsRequired = true)]
        public string DateOfBirth { get; set; }

        [ProtoMember(4, Name = "streetAddress", IsRequired = true)]
        public string StreetAddress { get; set; }

        [ProtoMember(5, Name = "city", IsRequired = true)]
        public string City { get; set; }

        [ProtoMember(6, Name = "postalCode", IsRequired = true)]
        public string PostalCode { get; set; }

        [ProtoMember(7, Name = "country", IsRequired = true)]
        public string Country { get; set; }

        [ProtoMember(8, Name = "phone", IsRequired = true)]
        public string Phone { get; set; }

        [ProtoMember(9, Name = "email", IsRequired = true)]
        public string Email { get; set; }

        #endregion Properties

        #region ILoggableProtoObject

        /// <summary>
        /// Email, phone, date of birth, names and street address go through SecureProperty so
        /// they are masked in logs; the remaining fields are logged as plain text.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            // Calls run in alphabetical order of property name. A field added to this record needs
            // its own line here, and SecureProperty if it should be masked like the others.
            builder
                .Property(City, nameof(City))
                .Property(Country, nameof(Country))
                .SecureProperty(DateOfBirth, nameof(DateOfBirth))
                .SecureProperty(Email, nameof(Email))
                .SecureProperty(FirstName, nameof(FirstName))
                .SecureProperty(Phone, nameof(Phone))
                .Property(PostalCode, nameof(PostalCode))
                .SecureProperty(StreetAddress, nameof(StreetAddress))
                .SecureProperty(Surname, nameof(Surname));
        }

        #endregion ILoggable
    }
}
