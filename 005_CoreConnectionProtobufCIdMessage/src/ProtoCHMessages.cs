/*
 * Defines protobuf-net message contracts for a nickname check, account creation and authentication
 * from Facebook or Google access tokens, and a geo-IP country request, each as a request or
 * response class. Every message stores its payload type in field 1; when that field is unset, the
 * getter returns the message's own enum constant. The type is also exposed as a uint through
 * IHasPayloadType, so code holding only that interface can read it without knowing the concrete
 * class. Messages with content fields implement ILoggableProtoObject and push chosen fields into
 * an IProtoLogBuilder, sending access tokens through SecureProperty instead of Property. Optional
 * strings use a nullable backing field, so the serializer can tell an unset field from one set to
 * empty.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
  /// <summary>
  /// Request whose only content is a required nickname in field 2. All eleven classes below share
  /// the same payload-type, extension and interface pattern, so a change to one usually belongs in
  /// all.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHCheckNicknameReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
  {
    /// <summary>
    /// Holds any fields read from the wire whose tags match no ProtoMember in this class.
    /// Extensible.GetExtensionObject creates it only when createIfMissing is true, so unknown tags
    /// are kept across a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Field 1 is optional on the wire. For example, a new instance reports CH_CHECK_NICKNAME_REQ
    /// here while ShouldSerializePayloadType() is false, so field 1 is not written. Assigning any
    /// value, even that same constant, makes it serialize.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CHECK_NICKNAME_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // The null-coalescing fallback means a message read without field 1 still reports its own
      // type, never a zero enum value.
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_CHECK_NICKNAME_REQ; }
      set { __pbn__PayloadType = value; }
    }
    /// <summary>
    /// protobuf-net looks up this ShouldSerialize&lt;Name&gt; method by name to decide whether to
    /// emit field 1. It returns true only after an explicit set, and false again after
    /// ResetPayloadType.
    /// </summary>
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    /// <summary>
    /// Clears the explicit value, so the getter falls back to the default and field 1 is dropped
    /// from the next serialization.
    /// </summary>
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Marked required and backed by a plain auto-property, so no default or null substitution
    /// happens here. An unassigned instance holds null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nickname")]
    public string Nickname { get; set; }

    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an IHasPayloadType
    /// reference. The checked cast throws OverflowException instead of wrapping if the enum value
    /// cannot fit in a uint, such as a negative value.
    /// </summary>
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);

    /// <summary>
    /// Logs only the nickname through the plain Property overload. The payload type is not passed
    /// to the builder.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
      => protoLogger.Property(Nickname, nameof(Nickname));
  }

  /// <summary>
  /// Response with no content beyond its payload type. It does not implement ILoggableProtoObject,
  /// so there is no Log method to call on it.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHCheckNicknameRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CHECK_NICKNAME_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_CHECK_NICKNAME_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);
  }

  /// <summary>
  /// Facebook account-creation request with required token and nickname at tags 2 and 3, then four
  /// optional strings at tags 4 to 7. The auth request below puts the same optional names at tags 3
  /// to 6, so the two layouts cannot be read as each other.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHCreateCtidFacebookReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CREATE_CTID_FACEBOOK_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_CTID_FACEBOOK_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Required token. Log sends it through SecureProperty, unlike the other fields, so any change
    /// to logging should keep it off the plain Property path.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"accessToken")]
    public string AccessToken { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nickname")]
    public string Nickname { get; set; }

    /// <summary>
    /// Optional string with an empty-string default. The backing field stays null until set, which
    /// is what ShouldSerializeAppName checks.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"appName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppName
    {
      // Callers never see null from this getter: unset yields "". Setting null through the setter
      // is the same as calling ResetAppName.
      get { return __pbn__AppName ?? ""; }
      set { __pbn__AppName = value; }
    }
    /// <summary>
    /// Separates unset from explicitly empty. After AppName = "", this returns true and an empty
    /// field 4 is written, even though the getter reads the same "" as when unset.
    /// </summary>
    public bool ShouldSerializeAppName()
      => __pbn__AppName != null;
    public void ResetAppName()
      => __pbn__AppName = null;
    private string __pbn__AppName;

    /// <summary>
    /// Same nullable-backing pattern as AppName, at tag 5 in this message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"deviceName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string DeviceName
    {
      get { return __pbn__DeviceName ?? ""; }
      set { __pbn__DeviceName = value; }
    }
    public bool ShouldSerializeDeviceName()
      => __pbn__DeviceName != null;
    public void ResetDeviceName()
      => __pbn__DeviceName = null;
    private string __pbn__DeviceName;

    /// <summary>
    /// BrokerName and Clid follow the same optional pattern at tags 6 and 7, but Log does not pass
    /// either one to the builder.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"brokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string BrokerName
    {
      get { return __pbn__BrokerName ?? ""; }
      set { __pbn__BrokerName = value; }
    }
    public bool ShouldSerializeBrokerName()
      => __pbn__BrokerName != null;
    public void ResetBrokerName()
      => __pbn__BrokerName = null;
    private string __pbn__BrokerName;

    /// <summary>
    /// Tag 7 here. In the auth request the same name sits at tag 6.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"clid")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Clid
    {
      get { return __pbn__Clid ?? ""; }
      set { __pbn__Clid = value; }
    }
    public bool ShouldSerializeClid()
      => __pbn__Clid != null;
    public void ResetClid()
      => __pbn__Clid = null;
    private string __pbn__Clid;

    /// <summary>
    /// Same checked conversion as the other messages; it throws OverflowException for an
    /// out-of-range enum value.
    /// </summary>
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);

    /// <summary>
    /// Fields reach the builder in this order: token, AppName, DeviceName, Nickname. Each call
    /// returns the builder for chaining. The optional fields also pass their ShouldSerialize flag,
    /// so the builder gets whether they were set, not just their fallback "" value.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
      => protoLogger
        .SecureProperty(AccessToken, nameof(AccessToken))
        .Property(AppName, ShouldSerializeAppName(), nameof(AppName))
        .Property(DeviceName, ShouldSerializeDeviceName(), nameof(DeviceName))
        .Property(Nickname, nameof(Nickname));
  }

  /// <summary>
  /// Facebook creation response. It carries only the payload type and has no Log method.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHCreateCtidFacebookRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CREATE_CTID_FACEBOOK_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_CTID_FACEBOOK_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);
  }

  /// <summary>
  /// Facebook authentication request. It has the same fields as the creation request minus
  /// Nickname, so every optional tag is one lower: appName 3, deviceName 4, brokerName 5, clid 6.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHAuthCtidFacebookReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_AUTH_CTID_FACEBOOK_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_AUTH_CTID_FACEBOOK_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Required token at tag 2, logged only through SecureProperty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"accessToken")]
    public string AccessToken { get; set; }

    /// <summary>
    /// Tag 3 here, tag 4 in the creation request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"appName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppName
    {
      get { return __pbn__AppName ?? ""; }
      set { __pbn__AppName = value; }
    }
    public bool ShouldSerializeAppName()
      => __pbn__AppName != null;
    public void ResetAppName()
      => __pbn__AppName = null;
    private string __pbn__AppName;

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"deviceName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string DeviceName
    {
      get { return __pbn__DeviceName ?? ""; }
      set { __pbn__DeviceName = value; }
    }
    public bool ShouldSerializeDeviceName()
      => __pbn__DeviceName != null;
    public void ResetDeviceName()
      => __pbn__DeviceName = null;
    private string __pbn__DeviceName;

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"brokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string BrokerName
    {
      get { return __pbn__BrokerName ?? ""; }
      set { __pbn__BrokerName = value; }
    }
    public bool ShouldSerializeBrokerName()
      => __pbn__BrokerName != null;
    public void ResetBrokerName()
      => __pbn__BrokerName = null;
    private string __pbn__BrokerName;

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"clid")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Clid
    {
      get { return __pbn__Clid ?? ""; }
      set { __pbn__Clid = value; }
    }
    public bool ShouldSerializeClid()
      => __pbn__Clid != null;
    public void ResetClid()
      => __pbn__Clid = null;
    private string __pbn__Clid;

    /// <summary>
    /// Same checked conversion as the other messages; it throws OverflowException for an
    /// out-of-range enum value.
    /// </summary>
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);

    /// <summary>
    /// Same chain as the creation request without Nickname. BrokerName and Clid are again not
    /// logged.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
      => protoLogger
        .SecureProperty(AccessToken, nameof(AccessToken))
        .Property(AppName, ShouldSerializeAppName(), nameof(AppName))
        .Property(DeviceName, ShouldSerializeDeviceName(), nameof(DeviceName));
  }

  /// <summary>
  /// Facebook authentication response. Unlike the creation responses it carries a profile and
  /// implements ILoggableProtoObject.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHAuthCtidFacebookRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_AUTH_CTID_FACEBOOK_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_AUTH_CTID_FACEBOOK_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Required nested message at tag 2. It is a plain auto-property, so it stays null until
    /// assigned or read from the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"profile")]
    public ProtoCHCtidProfile Profile { get; set; }

    /// <summary>
    /// Passes the whole profile object to the builder under the name Profile. How its contents
    /// appear depends on the builder's handling of that type.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
      => builder.Property(Profile, nameof(Profile));

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);
  }

  /// <summary>
  /// Google account-creation request. Its tags and Log output match the Facebook creation request
  /// field for field: token 2, nickname 3, optional strings 4 to 7.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHCreateCtidGoogleReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CREATE_CTID_GOOGLE_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_CTID_GOOGLE_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Required token, sent to the log only through SecureProperty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"accessToken")]
    public string AccessToken { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nickname")]
    public string Nickname { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"appName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppName
    {
      get { return __pbn__AppName ?? ""; }
      set { __pbn__AppName = value; }
    }
    public bool ShouldSerializeAppName()
      => __pbn__AppName != null;
    public void ResetAppName()
      => __pbn__AppName = null;
    private string __pbn__AppName;

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"deviceName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string DeviceName
    {
      get { return __pbn__DeviceName ?? ""; }
      set { __pbn__DeviceName = value; }
    }
    public bool ShouldSerializeDeviceName()
      => __pbn__DeviceName != null;
    public void ResetDeviceName()
      => __pbn__DeviceName = null;
    private string __pbn__DeviceName;

    /// <summary>
    /// BrokerName at tag 6 and Clid at tag 7 are serialized when set but are not passed to the
    /// builder in Log.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"brokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string BrokerName
    {
      get { return __pbn__BrokerName ?? ""; }
      set { __pbn__BrokerName = value; }
    }
    public bool ShouldSerializeBrokerName()
      => __pbn__BrokerName != null;
    public void ResetBrokerName()
      => __pbn__BrokerName = null;
    private string __pbn__BrokerName;

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"clid")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Clid
    {
      get { return __pbn__Clid ?? ""; }
      set { __pbn__Clid = value; }
    }
    public bool ShouldSerializeClid()
      => __pbn__Clid != null;
    public void ResetClid()
      => __pbn__Clid = null;
    private string __pbn__Clid;

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);

    /// <summary>
    /// Same order as the Facebook creation request: token, AppName, DeviceName, Nickname, with set
    /// flags for the two optional fields.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
      => protoLogger
        .SecureProperty(AccessToken, nameof(AccessToken))
        .Property(AppName, ShouldSerializeAppName(), nameof(AppName))
        .Property(DeviceName, ShouldSerializeDeviceName(), nameof(DeviceName))
        .Property(Nickname, nameof(Nickname));
  }

  /// <summary>
  /// Google creation response with only the payload type; it has no Log method.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHCreateCtidGoogleRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CREATE_CTID_GOOGLE_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_CTID_GOOGLE_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);
  }

  /// <summary>
  /// Google authentication request, laid out like the Facebook authentication request: token 2,
  /// optional strings 3 to 6.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHAuthCtidGoogleReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_AUTH_CTID_GOOGLE_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_AUTH_CTID_GOOGLE_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Required token at tag 2. Only SecureProperty sees it when logging.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"accessToken")]
    public string AccessToken { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"appName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppName
    {
      get { return __pbn__AppName ?? ""; }
      set { __pbn__AppName = value; }
    }
    public bool ShouldSerializeAppName()
      => __pbn__AppName != null;
    public void ResetAppName()
      => __pbn__AppName = null;
    private string __pbn__AppName;

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"deviceName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string DeviceName
    {
      get { return __pbn__DeviceName ?? ""; }
      set { __pbn__DeviceName = value; }
    }
    public bool ShouldSerializeDeviceName()
      => __pbn__DeviceName != null;
    public void ResetDeviceName()
      => __pbn__DeviceName = null;
    private string __pbn__DeviceName;

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"brokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string BrokerName
    {
      get { return __pbn__BrokerName ?? ""; }
      set { __pbn__BrokerName = value; }
    }
    public bool ShouldSerializeBrokerName()
      => __pbn__BrokerName != null;
    public void ResetBrokerName()
      => __pbn__BrokerName = null;
    private string __pbn__BrokerName;

    /// <summary>
    /// Tag 6 here. Like BrokerName, it is not included in Log.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"clid")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Clid
    {
      get { return __pbn__Clid ?? ""; }
      set { __pbn__Clid = value; }
    }
    public bool ShouldSerializeClid()
      => __pbn__Clid != null;
    public void ResetClid()
      => __pbn__Clid = null;
    private string __pbn__Clid;

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);

    /// <summary>
    /// Logs the token securely, then AppName and DeviceName with their set flags.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
      => protoLogger
        .SecureProperty(AccessToken, nameof(AccessToken))
        .Property(AppName, ShouldSerializeAppName(), nameof(AppName))
        .Property(DeviceName, ShouldSerializeDeviceName(), nameof(DeviceName));
  }

  /// <summary>
  /// Google authentication response, carrying a profile at tag 2 just like the Facebook one.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHAuthCtidGoogleRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_AUTH_CTID_GOOGLE_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_AUTH_CTID_GOOGLE_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Same profile type as the Facebook response. It is null until assigned or read from the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"profile")]
    public ProtoCHCtidProfile Profile { get; set; }

    /// <summary>
    /// Hands the profile to the builder as one property, as the Facebook response does.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
      => builder.Property(Profile, nameof(Profile));

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);
  }

  /// <summary>
  /// Geo-IP country request with no content fields, only the payload type, so an unmodified
  /// instance has nothing it must write.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHGeoIpCountryReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GEO_IP_COUNTRY_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_GEO_IP_COUNTRY_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType()
      => __pbn__PayloadType != null;
    public void ResetPayloadType()
      => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Same checked conversion as the other messages; it throws OverflowException for an
    /// out-of-range enum value.
    /// </summary>
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
      => checked((uint)PayloadType);
  }
}
