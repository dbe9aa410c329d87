/*
 * Defines a protobuf-net message that carries a trader account's identifiers, broker name and
 * title, deposit currency, two timestamps and live and funded flags, plus optional first name,
 * last name and email. Serialization follows the ProtoMember attributes. Fields 1 to 11 are
 * required, while the three optional strings keep a nullable backing field so that an unset value
 * can be told apart from an empty one. Their ShouldSerialize methods expose that difference both
 * to the serializer and to Log. Log passes every property to an IProtoLogBuilder, chained in
 * alphabetical order of property name rather than field number.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHIbCtidReferralTraderAccount : global::ProtoBuf.IExtensible , Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from the wire that have no matching member here, so protobuf-net can
        /// carry them through a later write; it stays null until GetExtensionObject is called with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired = true makes protobuf-net write this field even when it holds its default, so
        /// an id of 0 is still sent; the same holds for every field numbered 1 to 11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ctidTraderAccountId")]
        public long CtidTraderAccountId { get; set; }

        /// <summary>
        /// There is no initializer, so a new instance holds null here, and unlike the optional
        /// strings below, the getter does not turn null into an empty string; the same applies to
        /// BrokerName, BrokerTitle and DepositCurrency.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"plantId")]
        public string PlantId { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"traderId")]
        public long TraderId { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"live")]
        public bool Live { get; set; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"brokerName")]
        public string BrokerName { get; set; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"brokerTitle")]
        public string BrokerTitle { get; set; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"traderRegistrationTimestamp")]
        public long TraderRegistrationTimestamp { get; set; }

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"utcAccountLinkedTimestamp")]
        public long UtcAccountLinkedTimestamp { get; set; }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"funded")]
        public bool Funded { get; set; }

        /// <summary>
        /// Null means the field is absent: the getter then reports an empty string, while
        /// ShouldSerializeFirstName returns false so protobuf-net omits field 12. Example:
        /// assigning "" stores a non-null value, so ShouldSerializeFirstName turns true and an
        /// empty field 12 is written; ResetFirstName sets it back to null.
        /// </summary>
        private string __pbn__FirstName;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"firstName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string FirstName
        {
            get { return __pbn__FirstName ?? ""; }
            set { __pbn__FirstName = value; }
        }
        /// <summary>Gets a value indicating whether the 'firstName' field is set</summary>
        public bool ShouldSerializeFirstName() => __pbn__FirstName != null;
        /// <summary>Resets the 'firstName' field to a default value</summary>
        public void ResetFirstName() => __pbn__FirstName = default;

        /// <summary>
        /// Same null-means-absent pattern as FirstName, applied to field 13.
        /// </summary>
        private string __pbn__LastName;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"lastName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string LastName
        {
            get { return __pbn__LastName ?? ""; }
            set { __pbn__LastName = value; }
        }
        /// <summary>Gets a value indicating whether the 'lastName' field is set</summary>
        public bool ShouldSerializeLastName() => __pbn__LastName != null;
        /// <summary>Resets the 'lastName' field to a default value</summary>
        public void ResetLastName() => __pbn__LastName = default;

        /// <summary>
        /// Same null-means-absent pattern as FirstName, applied to field 14.
        /// </summary>
        private string __pbn__Email;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"email")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Email
        {
            get { return __pbn__Email ?? ""; }
            set { __pbn__Email = value; }
        }
        /// <summary>Gets a value indicating whether the 'email' field is set</summary>
        public bool ShouldSerializeEmail() => __pbn__Email != null;
        /// <summary>Resets the 'email' field to a default value</summary>
        public void ResetEmail() => __pbn__Email = default;

        /// <summary>
        /// Each optional string is passed with its ShouldSerialize result, so an unset name is
        /// logged together with false rather than as a plain empty value. Email goes through
        /// SecureProperty instead of Property, and the two long timestamps go through
        /// TimestampProperty.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
            .Property(BrokerName, nameof(BrokerName))
            .Property(BrokerTitle, nameof(BrokerTitle))
            .Property(CtidTraderAccountId, nameof(CtidTraderAccountId))
            .Property(DepositCurrency, nameof(DepositCurrency))
            .SecureProperty(Email, ShouldSerializeEmail(), nameof(Email))
            .Property(FirstName, ShouldSerializeFirstName(), nameof(FirstName))
            .Property(Funded, nameof(Funded))
            .Property(LastName, ShouldSerializeLastName(), nameof(LastName))
            .Property(Live, nameof(Live))
            .Property(PlantId, nameof(PlantId))
            .Property(TraderId, nameof(TraderId))
            .Property(TraderLogin, nameof(TraderLogin))
            .TimestampProperty(TraderRegistrationTimestamp, nameof(TraderRegistrationTimestamp))
            .TimestampProperty(UtcAccountLinkedTimestamp, nameof(UtcAccountLinkedTimestamp));
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
