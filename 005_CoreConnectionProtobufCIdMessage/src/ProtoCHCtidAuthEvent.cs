/*
 * Defines the protobuf-net contract for an authentication event: a required Profile followed by
 * optional token, signup type, keep-logged-in and client agent fields. Each optional field sits on
 * a nullable private field, so the class can tell "never set" apart from "set to the default
 * value". The public getter hides the null behind a default, ShouldSerializeX reports whether the
 * field was set, and ResetX clears it again. The explicit IHasPayloadType member exposes the
 * message type as a uint. Log hands the fields to a log builder and sends both tokens through
 * SecureProperty instead of Property.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
 [global::System.Serializable, ProtoContract(Name=@"ProtoCHCtidAuthEvent")]
 #nullable disable
 public class ProtoCHCtidAuthEvent : global::Core.Connection.Protobuf.Common.IHasPayloadType, global::ProtoBuf.IExtensible
 , global::Core.Connection.Protobuf.Common.ILoggableProtoObject
 {
  /// <summary>
  /// Holds fields read from the wire that match no member of this contract. GetExtensionObject
  /// creates it lazily, and only when createIfMissing is true.
  /// </summary>
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
   => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  /// <summary>
  /// Null means PayloadType was never assigned or received. The getter still reports
  /// CH_CTID_AUTH_EVENT in that case, but ShouldSerializePayloadType returns false, so tag 1 is not
  /// written.
  /// </summary>
  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CTID_AUTH_EVENT)]
  public ProtoCHPayloadType PayloadType
  {
   get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_AUTH_EVENT;
   set => __pbn__PayloadType = value;
  }
  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"profile")]
  public ProtoCHCtidProfile Profile { get; set; }

  /// <summary>
  /// Assigning "" is not the same as calling ResetOneTimeAuthToken. Both read back as "", but only
  /// the assignment makes ShouldSerializeOneTimeAuthToken true, and that causes tag 3 to be written
  /// as an empty string.
  /// </summary>
  private string __pbn__OneTimeAuthToken;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"oneTimeAuthToken")]
  [global::System.ComponentModel.DefaultValue("")]
  public string OneTimeAuthToken
  {
   get => __pbn__OneTimeAuthToken ?? "";
   set => __pbn__OneTimeAuthToken = value;
  }
  public bool ShouldSerializeOneTimeAuthToken() => __pbn__OneTimeAuthToken != null;
  public void ResetOneTimeAuthToken() => __pbn__OneTimeAuthToken = null;

  private ProtoCHCtidSignupType? __pbn__SignupType;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"signupType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(ProtoCHCtidSignupType.SIGNUP_REGULAR)]
  public ProtoCHCtidSignupType SignupType
  {
   get => __pbn__SignupType ?? ProtoCHCtidSignupType.SIGNUP_REGULAR;
   set => __pbn__SignupType = value;
  }
  public bool ShouldSerializeSignupType() => __pbn__SignupType != null;
  public void ResetSignupType() => __pbn__SignupType = null;

  private bool? __pbn__KeepLoggedIn;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"keepLoggedIn")]
  public bool KeepLoggedIn
  {
   get => __pbn__KeepLoggedIn ?? default(bool);
   set => __pbn__KeepLoggedIn = value;
  }
  public bool ShouldSerializeKeepLoggedIn() => __pbn__KeepLoggedIn != null;
  public void ResetKeepLoggedIn() => __pbn__KeepLoggedIn = null;

  private string __pbn__ReconnectToken;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reconnectToken")]
  [global::System.ComponentModel.DefaultValue("")]
  public string ReconnectToken
  {
   get => __pbn__ReconnectToken ?? "";
   set => __pbn__ReconnectToken = value;
  }
  public bool ShouldSerializeReconnectToken() => __pbn__ReconnectToken != null;
  public void ResetReconnectToken() => __pbn__ReconnectToken = null;

  private string __pbn__ClientAgent;
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"clientAgent")]
  [global::System.ComponentModel.DefaultValue("")]
  public string ClientAgent
  {
   get => __pbn__ClientAgent ?? "";
   set => __pbn__ClientAgent = value;
  }
  public bool ShouldSerializeClientAgent() => __pbn__ClientAgent != null;
  public void ResetClientAgent() => __pbn__ClientAgent = null;
  /// <summary>
  /// Reads through the PayloadType getter, so an instance whose type was never set still reports
  /// the CH_CTID_AUTH_EVENT value here.
  /// </summary>
  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

  /// <summary>
  /// Each optional field passes its ShouldSerialize presence flag along with its value. The
  /// required Profile passes no flag, and PayloadType is not logged at all.
  /// </summary>
  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) =>
   protoLogger
     .SecureProperty(OneTimeAuthToken, nameof(OneTimeAuthToken))
     .SecureProperty(ReconnectToken, nameof(ReconnectToken))
     .Property(SignupType, ShouldSerializeSignupType(), nameof(SignupType))
     .Property(ClientAgent, ShouldSerializeClientAgent(), nameof(ClientAgent))
     .Property(KeepLoggedIn, ShouldSerializeKeepLoggedIn(), nameof(KeepLoggedIn))
     .Property(Profile, nameof(Profile))
  ;
 }
}
