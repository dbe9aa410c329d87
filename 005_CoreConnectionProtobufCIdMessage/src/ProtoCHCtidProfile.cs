/*
 * Carries a user profile as a protobuf-net message. Three required fields are written on every
 * serialize. The other fields each keep a nullable backing field, so an unset value can be told
 * apart from one set to its default. protobuf-net calls the ShouldSerialize methods to decide
 * which of those optional fields go on the wire, and the Reset methods return a field to unset.
 * Log passes every property to an IProtoLogBuilder, along with each optional property's
 * ShouldSerialize result, so the builder knows whether the value was set.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHCtidProfile : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields met while reading that have no member in this class. It is created only on
        /// demand through GetExtensionObject, so it stays null for messages that carry none.
        /// </summary>
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Explicit IExtensible implementation used by protobuf-net. With createIfMissing false it
        /// returns the existing store or null; with true it allocates one into the field through
        /// the ref argument.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Required, so protobuf-net writes it on every serialize, and a new instance still sends
        /// UserId as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"email")]
        public string Email { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"nickname")]
        public string Nickname { get; set; }

        /// <summary>
        /// Null means unset. The getter hides null behind "", so callers cannot see the difference,
        /// but ShouldSerializeAvatarUrl can.
        /// </summary>
        private string __pbn__AvatarUrl;

        /// <summary>
        /// Example: a new instance returns "" with ShouldSerializeAvatarUrl false, so nothing is
        /// written for tag 4. After AvatarUrl = "" the getter still returns "", but the flag is
        /// true and an empty string is sent. ResetAvatarUrl, or assigning null, makes the field
        /// unset again.
        /// </summary>
        [ProtoMember(4, Name = @"avatarUrl")]
        [DefaultValue("")]
        public string AvatarUrl
        {
            get { return __pbn__AvatarUrl ?? ""; }

            set { __pbn__AvatarUrl = value; }
        }
        /// <summary>
        /// protobuf-net finds this method by its name pattern and skips the member when it returns
        /// false, so renaming either the method or the property breaks that link.
        /// </summary>
        public bool ShouldSerializeAvatarUrl()
        {
            return __pbn__AvatarUrl != null;
        }

        public void ResetAvatarUrl()
        {
            __pbn__AvatarUrl = null;
        }

        /// <summary>
        /// Same unset-versus-empty rules as AvatarUrl. Log passes this value through SecureProperty
        /// rather than Property.
        /// </summary>
        private string __pbn__AuthToken;

        [ProtoMember(5, Name = @"authToken")]
        [DefaultValue("")]
        public string AuthToken
        {
            get { return __pbn__AuthToken ?? ""; }
            set { __pbn__AuthToken = value; }
        }

        public bool ShouldSerializeAuthToken()
        {
            return __pbn__AuthToken != null;
        }

        public void ResetAuthToken()
        {
            __pbn__AuthToken = null;
        }

        private string __pbn__PreferredLanguage;
        /// <summary>
        /// Tag numbers, not property names or declaration order, identify fields on the wire, so
        /// changing an existing number breaks compatibility with peers that use the old one.
        /// </summary>
        [ProtoMember(6, Name = @"preferredLanguage")]
        [DefaultValue("")]
        public string PreferredLanguage
        {
            get { return __pbn__PreferredLanguage ?? ""; }
            set { __pbn__PreferredLanguage = value; }
        }

        public bool ShouldSerializePreferredLanguage()
        {
            return __pbn__PreferredLanguage != null;
        }

        public void ResetPreferredLanguage()
        {
            __pbn__PreferredLanguage = null;
        }

        /// <summary>
        /// The setter takes a plain long, so assigning 0 marks the field set and it is written as
        /// 0. Only ResetUtcCreateTimestamp clears it.
        /// </summary>
        private long? __pbn__UtcCreateTimestamp;

        /// <summary>
        /// Reads as 0 while unset; Log hands TimestampProperty the raw long together with the set
        /// flag.
        /// </summary>
        [ProtoMember(8, Name = @"utcCreateTimestamp")]
        public long UtcCreateTimestamp
        {
            get { return __pbn__UtcCreateTimestamp ?? default(long); }
            set { __pbn__UtcCreateTimestamp = value; }
        }

        public bool ShouldSerializeUtcCreateTimestamp()
        {
            return __pbn__UtcCreateTimestamp != null;
        }

        public void ResetUtcCreateTimestamp()
        {
            __pbn__UtcCreateTimestamp = null;
        }

        /// <summary>
        /// While unset, the getter reads CTID_NEW, matching the DefaultValue attribute. The field
        /// is still written only when ShouldSerializeCtidStatus is true, so an explicitly assigned
        /// CTID_NEW is sent.
        /// </summary>
        private ProtoCHCtidStatus? __pbn__CtidStatus;

        [ProtoMember(9, Name = @"ctidStatus")]
        [DefaultValue(ProtoCHCtidStatus.CTID_NEW)]
        public ProtoCHCtidStatus CtidStatus
        {
            get { return __pbn__CtidStatus ?? ProtoCHCtidStatus.CTID_NEW; }
            set { __pbn__CtidStatus = value; }
        }

        public bool ShouldSerializeCtidStatus()
        {
            return __pbn__CtidStatus != null;
        }

        public void ResetCtidStatus()
        {
            __pbn__CtidStatus = null;
        }

        private long? __pbn__UtcLastLoginTimestamp;

        [ProtoMember(10, Name = @"utcLastLoginTimestamp")]
        public long UtcLastLoginTimestamp
        {
            get { return __pbn__UtcLastLoginTimestamp ?? default(long); }
            set { __pbn__UtcLastLoginTimestamp = value; }
        }

        public bool ShouldSerializeUtcLastLoginTimestamp()
        {
            return __pbn__UtcLastLoginTimestamp != null;
        }

        public void ResetUtcLastLoginTimestamp()
        {
            __pbn__UtcLastLoginTimestamp = null;
        }

        private string __pbn__SpecificBrokerName;

        [ProtoMember(11, Name = @"specificBrokerName")]
        [DefaultValue("")]
        public string SpecificBrokerName
        {
            get { return __pbn__SpecificBrokerName ?? ""; }
            set { __pbn__SpecificBrokerName = value; }
        }

        public bool ShouldSerializeSpecificBrokerName()
        {
            return __pbn__SpecificBrokerName != null;
        }

        public void ResetSpecificBrokerName()
        {
            __pbn__SpecificBrokerName = null;
        }

        /// <summary>
        /// A set 0 and an unset field return the same value from the getter. They differ only in
        /// ShouldSerializeTimezoneShift and therefore in what is written.
        /// </summary>
        private long? __pbn__TimezoneShift;

        [ProtoMember(12, Name = @"timezoneShift")]
        public long TimezoneShift
        {
            get { return __pbn__TimezoneShift ?? default(long); }
            set { __pbn__TimezoneShift = value; }
        }

        public bool ShouldSerializeTimezoneShift()
        {
            return __pbn__TimezoneShift != null;
        }

        public void ResetTimezoneShift()
        {
            __pbn__TimezoneShift = null;
        }

        private bool? __pbn__SendMarketingNewsletters;

        /// <summary>
        /// Unset and false both read as false. Only a set value, false included, is written.
        /// </summary>
        [ProtoMember(13, Name = @"sendMarketingNewsletters")]
        [DefaultValue(false)]
        public bool SendMarketingNewsletters
        {
            get { return __pbn__SendMarketingNewsletters ?? default(bool); }
            set { __pbn__SendMarketingNewsletters = value; }
        }

        public bool ShouldSerializeSendMarketingNewsletters()
        {
            return __pbn__SendMarketingNewsletters != null;
        }

        public void ResetSendMarketingNewsletters()
        {
            __pbn__SendMarketingNewsletters = null;
        }

        private string __pbn__InAppRules;

        [ProtoMember(14, Name = @"inAppRules")]
        [DefaultValue("")]
        public string InAppRules
        {
            get { return __pbn__InAppRules ?? ""; }
            set { __pbn__InAppRules = value; }
        }

        public bool ShouldSerializeInAppRules()
        {
            return __pbn__InAppRules != null;
        }

        public void ResetInAppRules()
        {
            __pbn__InAppRules = null;
        }

        /// <summary>
        /// Has no DefaultValue attribute, unlike SendMarketingNewsletters, but follows the same
        /// getter and ShouldSerialize rules. Log passes it through SecureProperty.
        /// </summary>
        private bool? __pbn__SaveAuthToken;

        [ProtoMember(15, Name = @"saveAuthToken")]
        public bool SaveAuthToken
        {
            get { return __pbn__SaveAuthToken ?? default(bool); }
            set { __pbn__SaveAuthToken = value; }
        }

        public bool ShouldSerializeSaveAuthToken()
        {
            return __pbn__SaveAuthToken != null;
        }

        public void ResetSaveAuthToken()
        {
            __pbn__SaveAuthToken = null;
        }

        /// <summary>
        /// Calls run in alphabetical order of property name, and only optional properties pass
        /// their ShouldSerialize result. AuthToken, Email, Nickname and SaveAuthToken go through
        /// SecureProperty. The two timestamps go through TimestampProperty and the rest through
        /// Property.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .SecureProperty(AuthToken, ShouldSerializeAuthToken(), nameof(AuthToken))
                .Property(AvatarUrl, ShouldSerializeAvatarUrl(), nameof(AvatarUrl))
                .Property(CtidStatus, ShouldSerializeCtidStatus(), nameof(CtidStatus))
                .SecureProperty(Email, nameof(Email))
                .Property(InAppRules, ShouldSerializeInAppRules(), nameof(InAppRules))
                .SecureProperty(Nickname, nameof(Nickname))
                .Property(PreferredLanguage, ShouldSerializePreferredLanguage(), nameof(PreferredLanguage))
                .SecureProperty(SaveAuthToken, ShouldSerializeSaveAuthToken(), nameof(SaveAuthToken))
                .Property(SendMarketingNewsletters, ShouldSerializeSendMarketingNewsletters(), nameof(SendMarketingNewsletters))
                .Property(SpecificBrokerName, ShouldSerializeSpecificBrokerName(), nameof(SpecificBrokerName))
                .Property(TimezoneShift, ShouldSerializeTimezoneShift(), nameof(TimezoneShift))
                .Property(UserId, nameof(UserId))
                .TimestampProperty(UtcCreateTimestamp, ShouldSerializeUtcCreateTimestamp(), nameof(UtcCreateTimestamp))
                .TimestampProperty(UtcLastLoginTimestamp, ShouldSerializeUtcLastLoginTimestamp(),
                    nameof(UtcLastLoginTimestamp));
        }
    }
}
