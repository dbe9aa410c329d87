/*
 * Defines protobuf-net message contracts for a request/response protocol, where each class is one
 * message whose field 1 identifies its kind and the remaining fields carry its data. Every class
 * stores field 1 in a nullable backing field. Its getter falls back to the class's own enum
 * constant, and its ShouldSerialize method writes the field only once a value was set, so a
 * receiver decoding an omitted field still reports the same constant. Generic code reads that kind
 * as a uint through IHasPayloadType. Most classes also write their fields to an IProtoLogBuilder,
 * passing tokens through SecureProperty. Fields that a contract does not declare are kept in
 * per-instance extension data handled by protobuf-net.
 */
namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHServerInfoRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType {

    /// <summary>
    /// Holds fields read from the wire that this contract does not declare; it stays null until
    /// GetExtensionObject is called with createIfMissing true, which allocates it through the ref
    /// parameter.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// The DefaultValue matches the getter's fallback, so an instance built with new reports
    /// CH_SERVER_INFO_RES even though nothing was assigned and field 1 is left off the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SERVER_INFO_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // Example: a fresh instance has a null backing field, so this returns CH_SERVER_INFO_RES;
      // once PayloadType is assigned any value, that value is returned and
      // ShouldSerializePayloadType becomes true.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SERVER_INFO_RES;
      set { __pbn__PayloadType = value; }
    }
    /// <summary>
    /// protobuf-net calls this to decide whether to write field 1, so only an assigned kind is
    /// sent; assigning the default constant still counts as set and is written.
    /// </summary>
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    /// <summary>
    /// Clearing the backing field makes the getter fall back to the constant again and drops field
    /// 1 from the next serialization.
    /// </summary>
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Marked required in the contract; as a plain auto-property it has no fallback, so an unset
    /// value stays null here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"serverVersion", IsRequired = true)]
    public string ServerVersion { get; set; }

    /// <summary>
    /// Explicit IExtensible implementation; the helper allocates the extension object into the ref
    /// field only when createIfMissing is true and none exists yet.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Logs only ServerVersion; the payload type is not passed to the builder.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder) {
      builder.Property(ServerVersion, "ServerVersion");
    }

    /// <summary>
    /// Casts the enum to its numeric value so dispatch code can route messages without knowing the
    /// concrete type; with no assignment this yields the number of CH_SERVER_INFO_RES.
    /// </summary>
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;
}
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHSendWireTransferDetailsReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Same pattern as the other messages: the getter falls back to
    /// CH_SEND_WIRE_TRANSFER_DETAILS_REQ, and field 1 is written only after an assignment.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SEND_WIRE_TRANSFER_DETAILS_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SEND_WIRE_TRANSFER_DETAILS_REQ;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Data and Title (field 5) are the two fields marked required; DataFormat and BrokerName,
    /// fields 3 and 4, are optional and read as an empty string when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"data", IsRequired = true)]
    public string Data { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name = @"dataFormat"), global::System.ComponentModel.DefaultValue("")]
    public string DataFormat
    {
      // Reads as "" both when the field was never set and when it was set to "", and only
      // ShouldSerializeDataFormat tells them apart. Example: assigning DataFormat = "" stores a
      // non-null value, so an empty string is written as field 3, while a never-set instance
      // writes nothing.
      get => __pbn__DataFormat ?? "";
      set { __pbn__DataFormat = value; }
    }
    /// <summary>
    /// Also passed to the log builder, so the log can show whether DataFormat was present rather
    /// than only its fallback value.
    /// </summary>
    public bool ShouldSerializeDataFormat() => __pbn__DataFormat != null;
    public void ResetDataFormat() => __pbn__DataFormat = null;
    private string __pbn__DataFormat;

    [global::ProtoBuf.ProtoMember(4, Name = @"brokerName"), global::System.ComponentModel.DefaultValue("")]
    public string BrokerName
    {
      // Same null-backed pattern as DataFormat: absent and empty both read as "", and
      // ResetBrokerName returns the message to the absent state.
      get => __pbn__BrokerName ?? "";
      set { __pbn__BrokerName = value; }
    }
    public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
    public void ResetBrokerName() => __pbn__BrokerName = null;
    private string __pbn__BrokerName;

    [global::ProtoBuf.ProtoMember(5, Name = @"title", IsRequired = true)]
    public string Title { get; set; }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

    /// <summary>
    /// Properties are written in name order, not field order. The two optional strings pass their
    /// ShouldSerialize result so that absence is logged distinctly from an empty value, while the
    /// required Data and Title are logged as plain values.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) {
      protoLogger
        .Property(BrokerName, ShouldSerializeBrokerName(), "BrokerName")
        .Property(Data, "Data")
        .Property(DataFormat, ShouldSerializeDataFormat(), "DataFormat")
        .Property(Title, "Title");
    }

  }
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHSendWireTransferDetailsRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SEND_WIRE_TRANSFER_DETAILS_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // This response declares no field besides the payload type and does not implement
      // ILoggableProtoObject, so the log builder never receives it; any extra fields a sender
      // includes end up only in the extension data.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SEND_WIRE_TRANSFER_DETAILS_RES;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;
  }
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHSendEmailToCTIDReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SEND_EMAIL_TO_CTID_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SEND_EMAIL_TO_CTID_REQ;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// A long marked required; unlike the string fields it cannot be null, so an unset value reads
    /// as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"toStrategyProviderId", IsRequired = true)]
    public long ToStrategyProviderId { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name = @"subject", IsRequired = true)]
    public string Subject { get; set; }

    [global::ProtoBuf.ProtoMember(4, Name = @"content", IsRequired = true)]
    public string Content { get; set; }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Logs Content, Subject and ToStrategyProviderId in name order; all three are required and
    /// have no ShouldSerialize method, so no presence flags are passed.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder) {
      builder
        .Property(Content, "Content")
        .Property(Subject, "Subject")
        .Property(ToStrategyProviderId, "ToStrategyProviderId");
    }

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;
}
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHSendEmailToCTIDRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SEND_EMAIL_TO_CTID_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // As with the wire-transfer response, only the payload type is declared and there is no Log
      // method.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SEND_EMAIL_TO_CTID_RES;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;
  }
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHElronexAuthCtidReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject, IElronexRequestWithBrokerId {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_ELRONEX_AUTH_CTID_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_ELRONEX_AUTH_CTID_REQ;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Username and Password are both required; Log passes Username to the builder but never
    /// Password.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"username", IsRequired = true)]
    public string Username { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name = @"password", IsRequired = true)]
    public string Password { get; set; }

    [global::ProtoBuf.ProtoMember(4, Name = @"brokerId"), global::System.ComponentModel.DefaultValue("")]
    public string BrokerId
    {
      // An omitted broker id reads as "". Code using IElronexRequestWithBrokerId sees "" for both
      // "absent" and "empty", and needs ShouldSerializeBrokerId to tell them apart.
      get => __pbn__BrokerId ?? "";
      set { __pbn__BrokerId = value; }
    }
    public bool ShouldSerializeBrokerId() => __pbn__BrokerId != null;
    /// <summary>
    /// After a reset the broker id reads as "" and is not written, which is the same state as a
    /// fresh instance.
    /// </summary>
    public void ResetBrokerId() => __pbn__BrokerId = null;
    private string __pbn__BrokerId;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

    /// <summary>
    /// BrokerId goes in with its presence flag, so the distinction between absent and empty carries
    /// into the log.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) {
      protoLogger
        .Property(BrokerId, ShouldSerializeBrokerId(), "BrokerId")
        .Property(Username, "Username");
    }

  }
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHElronexAuthCtidRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject, IProtoCHAuthCtidRes {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_ELRONEX_AUTH_CTID_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_ELRONEX_AUTH_CTID_RES;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Profile is required and CtidTraderAccount is optional; both are message-typed with no
    /// fallback, so an absent account stays null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"profile", IsRequired = true)]
    public ProtoCHCtidProfile Profile { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name = @"ctidTraderAccount")]
    public ProtoCHCtidTraderAccount CtidTraderAccount { get; set; }

    /// <summary>
    /// Optional here, whereas ProtoCHElronexTokenAuthReq marks its refresh token required; absence
    /// is tracked by the nullable backing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"elronexRefreshToken"), global::System.ComponentModel.DefaultValue("")]
    public string ElronexRefreshToken
    {
      get => __pbn__ElronexRefreshToken ?? "";
      set { __pbn__ElronexRefreshToken = value; }
    }
    public bool ShouldSerializeElronexRefreshToken() => __pbn__ElronexRefreshToken != null;
    public void ResetElronexRefreshToken() => __pbn__ElronexRefreshToken = null;
    private string __pbn__ElronexRefreshToken;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

    /// <summary>
    /// Exposes the refresh token under the shared IProtoCHAuthCtidRes name, so callers that handle
    /// auth responses generically get ElronexRefreshToken. When the server sent no token, this is
    /// "" rather than null, because the getter falls back to the default.
    /// </summary>
    public string AuthToken => ElronexRefreshToken;
    /// <summary>
    /// OneTimeAuthToken and ReconnectToken are get-only and carry no ProtoMember attribute, so
    /// protobuf-net neither reads nor writes them.
    /// </summary>
    public string OneTimeAuthToken { get; }
    public string ReconnectToken { get; }

    /// <summary>
    /// The refresh token goes through SecureProperty rather than Property, together with its
    /// presence flag; Profile and the account are logged as plain properties.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) {
      protoLogger
        .Property(CtidTraderAccount, "CtidTraderAccount")
        .SecureProperty(ElronexRefreshToken, ShouldSerializeElronexRefreshToken(), "ElronexRefreshToken")
        .Property(Profile, "Profile");
    }

  }
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHElronexTokenAuthReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject, IElronexRequestWithBrokerId {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_ELRONEX_TOKEN_AUTH_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_ELRONEX_TOKEN_AUTH_REQ;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Here the refresh token is required, while both responses that carry one mark it optional.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"elronexRefreshToken", IsRequired = true)]
    public string ElronexRefreshToken { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name = @"brokerId"), global::System.ComponentModel.DefaultValue("")]
    public string BrokerId
    {
      // Same absent-or-empty fallback as the other BrokerId fields; this class also implements
      // IElronexRequestWithBrokerId.
      get => __pbn__BrokerId ?? "";
      set { __pbn__BrokerId = value; }
    }
    public bool ShouldSerializeBrokerId() => __pbn__BrokerId != null;
    public void ResetBrokerId() => __pbn__BrokerId = null;
    private string __pbn__BrokerId;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

    /// <summary>
    /// The required token is passed to SecureProperty without a presence flag, since it has no
    /// ShouldSerialize method.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) {
      protoLogger
        .Property(BrokerId, ShouldSerializeBrokerId(), "BrokerId")
        .SecureProperty(ElronexRefreshToken, "ElronexRefreshToken");
    }
  }
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHElronexOneTimeTokenAuthCtidReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_ELRONEX_ONE_TIME_TOKEN_AUTH_CTID_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_ELRONEX_ONE_TIME_TOKEN_AUTH_CTID_REQ;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(2, Name = @"oneTimeToken", IsRequired = true)]
    public string OneTimeToken { get; set; }

    /// <summary>
    /// Has the same BrokerId shape as the Elronex requests above but does not implement
    /// IElronexRequestWithBrokerId, so code that reaches broker ids through that interface cannot
    /// accept this message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"brokerId"), global::System.ComponentModel.DefaultValue("")]
    public string BrokerId
    {
      get => __pbn__BrokerId ?? "";
      set { __pbn__BrokerId = value; }
    }
    public bool ShouldSerializeBrokerId() => __pbn__BrokerId != null;
    public void ResetBrokerId() => __pbn__BrokerId = null;
    private string __pbn__BrokerId;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Same logging shape as the token-auth request: BrokerId with its flag, and the one-time token
    /// through SecureProperty.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder) {
      builder
        .Property(BrokerId, ShouldSerializeBrokerId(), "BrokerId")
        .SecureProperty(OneTimeToken, "OneTimeToken");
    }

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;
}
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHElronexOneTimeTokenAuthCtidRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_ELRONEX_ONE_TIME_TOKEN_AUTH_CTID_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_ELRONEX_ONE_TIME_TOKEN_AUTH_CTID_RES;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Fields 2 to 4 match ProtoCHElronexAuthCtidRes number for number, but this class does not
    /// implement IProtoCHAuthCtidRes, so it has no AuthToken and callers must read
    /// ElronexRefreshToken directly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"profile", IsRequired = true)]
    public ProtoCHCtidProfile Profile { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name = @"ctidTraderAccount")]
    public ProtoCHCtidTraderAccount CtidTraderAccount { get; set; }

    [global::ProtoBuf.ProtoMember(4, Name = @"elronexRefreshToken"), global::System.ComponentModel.DefaultValue("")]
    public string ElronexRefreshToken
    {
      get => __pbn__ElronexRefreshToken ?? "";
      set { __pbn__ElronexRefreshToken = value; }
    }
    /// <summary>
    /// Passed to the log builder, so a missing token is logged as absent rather than as "".
    /// </summary>
    public bool ShouldSerializeElronexRefreshToken() => __pbn__ElronexRefreshToken != null;
    public void ResetElronexRefreshToken() => __pbn__ElronexRefreshToken = null;
    private string __pbn__ElronexRefreshToken;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder) {
      builder
        .Property(CtidTraderAccount, "CtidTraderAccount")
        .SecureProperty(ElronexRefreshToken, ShouldSerializeElronexRefreshToken(), "ElronexRefreshToken")
        .Property(Profile, "Profile");
    }

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;
}
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHElronexGetOneTimeTokenReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject, IElronexRequestWithBrokerId, IElronexRequestWithClientId {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_ELRONEX_GET_ONE_TIME_TOKEN_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_ELRONEX_GET_ONE_TIME_TOKEN_REQ;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Both fields of this request are optional strings, so a fresh instance writes no fields at
    /// all, not even the payload type. It is the only class here implementing
    /// IElronexRequestWithClientId as well as IElronexRequestWithBrokerId.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"clientId"), global::System.ComponentModel.DefaultValue("")]
    public string ClientId
    {
      get => __pbn__ClientId ?? "";
      set { __pbn__ClientId = value; }
    }
    /// <summary>
    /// Example: assigning ClientId = "" makes this true, so field 2 is written as an empty string;
    /// leaving it unassigned keeps this false and field 2 absent, though ClientId reads "" in both
    /// cases.
    /// </summary>
    public bool ShouldSerializeClientId() => __pbn__ClientId != null;
    public void ResetClientId() => __pbn__ClientId = null;
    private string __pbn__ClientId;

    [global::ProtoBuf.ProtoMember(3, Name = @"brokerId"), global::System.ComponentModel.DefaultValue("")]
    public string BrokerId
    {
      get => __pbn__BrokerId ?? "";
      set { __pbn__BrokerId = value; }
    }
    public bool ShouldSerializeBrokerId() => __pbn__BrokerId != null;
    public void ResetBrokerId() => __pbn__BrokerId = null;
    private string __pbn__BrokerId;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

    /// <summary>
    /// Both optional fields are logged with their presence flags, in name order.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) {
      protoLogger
        .Property(BrokerId, ShouldSerializeBrokerId(), "BrokerId")
        .Property(ClientId, ShouldSerializeClientId(), "ClientId");
    }

  }
}

namespace Core.Connection.Protobuf.CId.Messages {
  [global::ProtoBuf.ProtoContract()]
  public partial class ProtoCHElronexGetOneTimeTokenRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject {

    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_ELRONEX_GET_ONE_TIME_TOKEN_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_ELRONEX_GET_ONE_TIME_TOKEN_RES;
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// The only field besides the type; it is required and has no fallback, so it is null until
    /// assigned or decoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"oneTimeToken", IsRequired = true)]
    public string OneTimeToken { get; set; }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

    /// <summary>
    /// The token is the sole logged field and goes through SecureProperty without a presence flag.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) {
      protoLogger
        .SecureProperty(OneTimeToken, "OneTimeToken");
    }
  }
}
