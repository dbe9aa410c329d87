/*
 * Twelve protobuf-net message contracts, paired as requests and responses, each tied to its own
 * ProtoCHPayloadType constant. Every class exposes that message kind through IHasPayloadType as a
 * uint taken from its PayloadType property, which falls back to the class's fixed constant when no
 * value was set or read. Optional fields keep their state in nullable backing fields, where null
 * means absent, and a ShouldSerializeX/ResetX pair lets protobuf-net leave them off the wire.
 * Classes that also implement ILoggableProtoObject hand a chosen subset of their fields to an
 * IProtoLogBuilder, and fields they leave out never reach it.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    using global::System;
    using global::Core.Connection.Protobuf.Common;
    using global::System.Collections.Generic;
    
    /// <summary>
    /// Request carrying the account details for a new Ctid: three required strings (Email,
    /// Password, OriginalClientAgent), a repeated CustomUserParams list and several optional
    /// strings and one optional flag. Wire identity comes from the ProtoMember numbers, not from
    /// declaration order, so CustomUserParams at the bottom still sits as field 5 between Password
    /// (4) and OriginalClientAgent (6). Numbers 3 and 8 are not used by any member here.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHCreateCtidReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from the wire whose numbers match no ProtoMember in this class. It
        /// stays null until protobuf-net asks for it with createIfMissing set, so messages without
        /// unknown fields allocate nothing.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Explicit IExtensible implementation; Extensible.GetExtensionObject creates the store on
        /// demand through the ref field, so unknown fields survive a read-then-write round trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        /// <summary>
        /// Field 1 is written as a plain varint of the enum's integer value (TwosComplement). It is
        /// optional on the wire because the getter can rebuild the expected value for this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CREATE_CTID_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // When the field was never set or read, the getter still reports CH_CREATE_CTID_REQ. A
            // fresh instance therefore routes correctly through IHasPayloadType even though
            // nothing is stored.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_CTID_REQ;
            set => this.__pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net calls this to decide whether field 1 is written. It tests presence, not
        /// value: assigning CH_CREATE_CTID_REQ explicitly makes it true and the field is emitted,
        /// while a fresh instance returns false and the field is omitted.
        /// </summary>
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        /// <summary>
        /// Returns the field to the absent state, so the getter falls back to the default and the
        /// field is no longer serialized.
        /// </summary>
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        /// <summary>
        /// Null means absent; any non-null value, including the default constant, counts as set.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        
        /// <summary>
        /// Required members are plain auto-properties with no presence tracking and no default;
        /// their value is whatever the caller or the reader assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"email", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Email { get; set; }
        
        /// <summary>
        /// Kept as a required field on the wire, but Log below never passes Password to the
        /// builder.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Password { get; set; }
        
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"originalClientAgent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string OriginalClientAgent { get; set; }
        
        /// <summary>
        /// Marked Obsolete yet still mapped to field 7 and still read by Log, so removing it
        /// changes both the wire contract and the log output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"originalClientIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [Obsolete]
        public string OriginalClientIp
        {
            // Example: with nothing assigned, the getter yields "" while
            // ShouldSerializeOriginalClientIp is false; after assigning "" the getter still yields
            // "" but the field becomes present and is written.
            get => this.__pbn__OriginalClientIp ?? "";
            set => this.__pbn__OriginalClientIp = value;
        }
        public bool ShouldSerializeOriginalClientIp() => this.__pbn__OriginalClientIp != null;
        public void ResetOriginalClientIp() => this.__pbn__OriginalClientIp = null;
        private string __pbn__OriginalClientIp;
        
        /// <summary>
        /// Optional string with the same null-means-absent pattern; the getter turns absence into
        /// "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"preferredLanguage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string PreferredLanguage
        {
            get => this.__pbn__PreferredLanguage ?? "";
            set => this.__pbn__PreferredLanguage = value;
        }
        public bool ShouldSerializePreferredLanguage() => this.__pbn__PreferredLanguage != null;
        public void ResetPreferredLanguage() => this.__pbn__PreferredLanguage = null;
        private string __pbn__PreferredLanguage;
        
        /// <summary>
        /// Field 10; the shape matches field 13 below, and the two are kept and logged separately.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"specificBrokerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SpecificBrokerName
        {
            get => this.__pbn__SpecificBrokerName ?? "";
            set => this.__pbn__SpecificBrokerName = value;
        }
        public bool ShouldSerializeSpecificBrokerName() => this.__pbn__SpecificBrokerName != null;
        public void ResetSpecificBrokerName() => this.__pbn__SpecificBrokerName = null;
        private string __pbn__SpecificBrokerName;
        
        /// <summary>
        /// Optional; Log reports it together with its presence flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"appName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string AppName
        {
            get => this.__pbn__AppName ?? "";
            set => this.__pbn__AppName = value;
        }
        public bool ShouldSerializeAppName() => this.__pbn__AppName != null;
        public void ResetAppName() => this.__pbn__AppName = null;
        private string __pbn__AppName;
        
        /// <summary>
        /// Optional; the same null-means-absent handling as the strings above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"deviceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string DeviceName
        {
            get => this.__pbn__DeviceName ?? "";
            set => this.__pbn__DeviceName = value;
        }
        public bool ShouldSerializeDeviceName() => this.__pbn__DeviceName != null;
        public void ResetDeviceName() => this.__pbn__DeviceName = null;
        private string __pbn__DeviceName;
        
        /// <summary>
        /// Field 13, independent of SpecificBrokerName at field 10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"brokerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string BrokerName
        {
            get => this.__pbn__BrokerName ?? "";
            set => this.__pbn__BrokerName = value;
        }
        public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;
        public void ResetBrokerName() => this.__pbn__BrokerName = null;
        private string __pbn__BrokerName;
        
        /// <summary>
        /// Field 14; stored and serialized, but Log does not pass it to the builder.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"clid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Clid
        {
            get => this.__pbn__Clid ?? "";
            set => this.__pbn__Clid = value;
        }
        public bool ShouldSerializeClid() => this.__pbn__Clid != null;
        public void ResetClid() => this.__pbn__Clid = null;
        private string __pbn__Clid;
        
        /// <summary>
        /// Optional bool with no DefaultValue attribute; the getter maps absence to false through
        /// default. Unset and explicitly false read the same, but only the explicit false makes
        /// ShouldSerializeSendMarketingNewsletters true and puts field 15 on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"sendMarketingNewsletters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool SendMarketingNewsletters
        {
            get => this.__pbn__SendMarketingNewsletters ?? default;
            set => this.__pbn__SendMarketingNewsletters = value;
        }
        /// <summary>
        /// Presence test on the nullable backing field, not a test of the flag's value.
        /// </summary>
        public bool ShouldSerializeSendMarketingNewsletters() => this.__pbn__SendMarketingNewsletters != null;
        public void ResetSendMarketingNewsletters() => this.__pbn__SendMarketingNewsletters = null;
        private bool? __pbn__SendMarketingNewsletters;

        /// <summary>
        /// Field 16, optional; stored and serialized but not handed to the log builder.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"deviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string DeviceId
        {
            get => this.__pbn__DeviceId ?? "";
            set => this.__pbn__DeviceId = value;
        }
        public bool ShouldSerializeDeviceId() => this.__pbn__DeviceId != null;
        public void ResetDeviceId() => this.__pbn__DeviceId = null;
        private string __pbn__DeviceId;
        /// <summary>
        /// Explicit implementation, so callers see this uint only through an IHasPayloadType
        /// reference. It reads the public getter, so an unset field still yields the cast of
        /// CH_CREATE_CTID_REQ.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Writes a subset of fields to the builder in a fixed order. Optional strings go in with
        /// their ShouldSerialize flag, so the builder can tell an unset field from one set to "".
        /// Required strings and the CustomUserParams list go in without a flag. Password, Clid,
        /// SendMarketingNewsletters and DeviceId are not passed.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(AppName, ShouldSerializeAppName(), nameof(AppName))
            .ListProperty(CustomUserParams, nameof(CustomUserParams))
            .Property(DeviceName, ShouldSerializeDeviceName(), nameof(DeviceName))
            .Property(Email, nameof(Email))
            .Property(OriginalClientAgent, nameof(OriginalClientAgent))
            .Property(OriginalClientIp, ShouldSerializeOriginalClientIp(), nameof(OriginalClientIp))
            .Property(PreferredLanguage, ShouldSerializePreferredLanguage(), nameof(PreferredLanguage))
            .Property(SpecificBrokerName, ShouldSerializeSpecificBrokerName(), nameof(SpecificBrokerName))
            .Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
            ;
        /// <summary>
        /// Get-only list created with the object, so it is never null and protobuf-net fills it by
        /// appending items on read. Because the property has no setter, callers change its contents
        /// rather than replace it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"customUserParams")]
        public List<ProtoCHCustomUserParams> CustomUserParams { get; } = new List<ProtoCHCustomUserParams>();
    }

  
    /// <summary>
    /// Response to the create request: two required token strings and a required profile message,
    /// plus the class's own payload type.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHCreateCtidRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Unknown-field store for this class; created lazily the same way as in the request
        /// classes.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CREATE_CTID_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_CREATE_CTID_RES when field 1 was absent from the wire or never set.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_CTID_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        
        /// <summary>
        /// Required; Log sends it through SecureProperty rather than Property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"authToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string AuthToken { get; set; }
        
        /// <summary>
        /// Required; like AuthToken, it reaches the builder only through SecureProperty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reconnectToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ReconnectToken { get; set; }
        
        /// <summary>
        /// Nested ProtoCHCtidProfile message on field 4; the default format applies, so it is
        /// written as an embedded message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"profile", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoCHCtidProfile Profile { get; set; }

        /// <summary>
        /// Tokens go to SecureProperty; the profile goes to the plain Property overload as an
        /// object.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .SecureProperty(AuthToken, nameof(AuthToken))
            .Property(Profile, nameof(Profile))
            .SecureProperty(ReconnectToken, nameof(ReconnectToken));

        /// <summary>
        /// Casts the public getter, so an unset field still yields CH_CREATE_CTID_RES.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
  
    /// <summary>
    /// Request pairing a login with a confirmation code; both are required and there are no
    /// optional fields besides the payload type.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHConfirmCtidReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CONFIRM_CTID_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_CONFIRM_CTID_REQ when unset.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CONFIRM_CTID_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"login", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Login { get; set; }
        
        /// <summary>
        /// Required; reaches the builder only through SecureProperty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"confirmationCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ConfirmationCode { get; set; }

        /// <summary>
        /// Sends ConfirmationCode through SecureProperty and Login through the plain overload.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .SecureProperty(ConfirmationCode, nameof(ConfirmationCode))
            .Property(Login, nameof(Login));

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
  
    /// <summary>
    /// Response carrying only the payload type and a required profile message.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHConfirmCtidRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CONFIRM_CTID_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_CONFIRM_CTID_RES when unset.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CONFIRM_CTID_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"profile", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoCHCtidProfile Profile { get; set; }

        /// <summary>
        /// Logs just the profile; the payload type is not passed to the builder.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .Property(Profile, nameof(Profile));
        

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
  
    /// <summary>
    /// Request with a required login and an optional RedirectUrl.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHResendCtidConfirmationCodeReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_RESEND_CTID_CONFIRMATION_CODE_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_RESEND_CTID_CONFIRMATION_CODE_REQ when unset.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_RESEND_CTID_CONFIRMATION_CODE_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"login", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Login { get; set; }
        
        /// <summary>
        /// Optional; null means absent, and the getter turns absence into "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"redirectUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string RedirectUrl
        {
            get => this.__pbn__RedirectUrl ?? "";
            set => this.__pbn__RedirectUrl = value;
        }
        public bool ShouldSerializeRedirectUrl() => this.__pbn__RedirectUrl != null;
        public void ResetRedirectUrl() => this.__pbn__RedirectUrl = null;
        private string __pbn__RedirectUrl;

        /// <summary>
        /// RedirectUrl goes in with its presence flag; Login goes in without one because it is
        /// required.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .Property(Login, nameof(Login))
            .Property(RedirectUrl, ShouldSerializeRedirectUrl(), nameof(RedirectUrl));
        

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
  
    /// <summary>
    /// Response with no fields besides the payload type and the extension store. It does not
    /// implement ILoggableProtoObject, so there is no Log method here.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHResendCtidConfirmationCodeRes : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_RESEND_CTID_CONFIRMATION_CODE_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_RESEND_CTID_CONFIRMATION_CODE_RES when unset, so even an empty
            // payload identifies its kind.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_RESEND_CTID_CONFIRMATION_CODE_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
  
    /// <summary>
    /// Request with a required login and confirmation code and an optional BrokerLogo string.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHConfirmResetCtidPasswordReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CONFIRM_RESET_CTID_PASSWORD_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_CONFIRM_RESET_CTID_PASSWORD_REQ when unset.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CONFIRM_RESET_CTID_PASSWORD_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"login", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Login { get; set; }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"confirmationCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ConfirmationCode { get; set; }
        
        /// <summary>
        /// Optional field 4; absence reads as "" and leaves it off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"brokerLogo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string BrokerLogo
        {
            get => this.__pbn__BrokerLogo ?? "";
            set => this.__pbn__BrokerLogo = value;
        }
        public bool ShouldSerializeBrokerLogo() => this.__pbn__BrokerLogo != null;
        public void ResetBrokerLogo() => this.__pbn__BrokerLogo = null;
        private string __pbn__BrokerLogo;

        /// <summary>
        /// BrokerLogo goes in with its presence flag, ConfirmationCode through SecureProperty, and
        /// Login through the plain overload.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .Property(BrokerLogo, ShouldSerializeBrokerLogo(), nameof(BrokerLogo))
            .SecureProperty(ConfirmationCode, nameof(ConfirmationCode))
            .Property(Login, nameof(Login));
        

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
  
    /// <summary>
    /// Response with only the payload type; it is not loggable.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHConfirmResetCtidPasswordRes : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CONFIRM_RESET_CTID_PASSWORD_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_CONFIRM_RESET_CTID_PASSWORD_RES when unset.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CONFIRM_RESET_CTID_PASSWORD_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
  
    /// <summary>
    /// Request with the current and new password (both required) and an optional BrokerLogo.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHChangeCtidPasswordReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CHANGE_CTID_PASSWORD_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_CHANGE_CTID_PASSWORD_REQ when unset.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CHANGE_CTID_PASSWORD_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        
        /// <summary>
        /// Required; Log below does not pass either password field to the builder.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"currentPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string CurrentPassword { get; set; }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"newPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string NewPassword { get; set; }
        
        /// <summary>
        /// Optional field 4, with the same presence handling as BrokerLogo in the reset request.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"brokerLogo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string BrokerLogo
        {
            get => this.__pbn__BrokerLogo ?? "";
            set => this.__pbn__BrokerLogo = value;
        }
        public bool ShouldSerializeBrokerLogo() => this.__pbn__BrokerLogo != null;
        public void ResetBrokerLogo() => this.__pbn__BrokerLogo = null;
        private string __pbn__BrokerLogo;

        /// <summary>
        /// Passes only BrokerLogo and its presence flag; neither CurrentPassword nor NewPassword
        /// reaches the builder.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .Property(BrokerLogo, ShouldSerializeBrokerLogo(), nameof(BrokerLogo));

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
  
    /// <summary>
    /// Response with only the payload type; it is not loggable.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHChangeCtidPasswordRes : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CHANGE_CTID_PASSWORD_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_CHANGE_CTID_PASSWORD_RES when unset.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CHANGE_CTID_PASSWORD_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
    
  
    /// <summary>
    /// Request with a single required Email field beyond the payload type.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHCheckEmailReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CHECK_EMAIL_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_CHECK_EMAIL_REQ when unset.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CHECK_EMAIL_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"email", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Email { get; set; }
        /// <summary>
        /// Casts the public getter, so a fresh instance reports CH_CHECK_EMAIL_REQ without writing
        /// field 1.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        /// <summary>
        /// Logs the email through the plain overload, with no presence flag because the field is
        /// required.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(Email, nameof(Email));
    }
    
  
    /// <summary>
    /// Response with only the payload type and no data fields; it is not loggable.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHCheckEmailRes : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CHECK_EMAIL_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_CHECK_EMAIL_RES when unset.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CHECK_EMAIL_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Casts the public getter, so the kind is reported even when field 1 was absent on the
        /// wire.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
