/*
 * Defines the social sign-in request as a protobuf-net contract. It mixes required auto-properties
 * (access token, client agent, provider, preferred language) with optional fields that each keep a
 * nullable backing field and a ShouldSerialize/Reset pair. Optional strings read as "" and
 * optional booleans read as false when unset, but they are written only after an assignment.
 * CustomUserParams is a repeated field held in a list created with the instance. Log reports a
 * subset of the members and sends the access token through SecureProperty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
 [global::System.Serializable, ProtoContract(Name=@"ProtoCHSocialAuthCtidReq")]
 #nullable disable
 public class ProtoCHSocialAuthCtidReq : global::Core.Connection.Protobuf.Common.IHasPayloadType, global::ProtoBuf.IExtensible
 , global::Core.Connection.Protobuf.Common.ILoggableProtoObject
 {
  private global::ProtoBuf.IExtension __pbn__extensionData;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
   => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

  private ProtoCHPayloadType? __pbn__PayloadType;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SOCIAL_AUTH_CTID_REQ)]
  public ProtoCHPayloadType PayloadType
  {
   get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SOCIAL_AUTH_CTID_REQ;
   set => __pbn__PayloadType = value;
  }
  public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
  public void ResetPayloadType() => __pbn__PayloadType = null;

  /// <summary>
  /// AccessToken, ClientAgent and PreferredLanguage are plain IsRequired auto-properties. They
  /// start as null and have no presence flag.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"accessToken")]
  public string AccessToken { get; set; }

  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"clientAgent")]
  public string ClientAgent { get; set; }

  /// <summary>
  /// Marked Obsolete, so references to it, including the one in Log, raise a compile-time warning.
  /// An unset value reads as "" and tag 4 is omitted.
  /// </summary>
  private string __pbn__ClientIp;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"clientIp")]
  [global::System.ComponentModel.DefaultValue("")]
  [global::System.Obsolete]
  public string ClientIp
  {
   get => __pbn__ClientIp ?? "";
   set => __pbn__ClientIp = value;
  }
  public bool ShouldSerializeClientIp() => __pbn__ClientIp != null;
  public void ResetClientIp() => __pbn__ClientIp = null;

  private string __pbn__SpecificBrokerName;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"specificBrokerName")]
  [global::System.ComponentModel.DefaultValue("")]
  public string SpecificBrokerName
  {
   get => __pbn__SpecificBrokerName ?? "";
   set => __pbn__SpecificBrokerName = value;
  }
  public bool ShouldSerializeSpecificBrokerName() => __pbn__SpecificBrokerName != null;
  public void ResetSpecificBrokerName() => __pbn__SpecificBrokerName = null;

  /// <summary>
  /// Starts as FACEBOOK without any assignment by the caller, so a new request already names that
  /// provider.
  /// </summary>
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"provider", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ProtoCHSocialProvider Provider { get; set; } = ProtoCHSocialProvider.FACEBOOK;

  /// <summary>
  /// No member of this contract uses tag 7 or tag 12, so fields with those numbers arriving from a
  /// sender go into the extension data.
  /// </summary>
  [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"preferredLanguage")]
  public string PreferredLanguage { get; set; }

  /// <summary>
  /// Get-only and created with the instance, so it is never null. Callers and the deserializer add
  /// items to this list rather than replace it. An empty list contributes nothing to the wire.
  /// </summary>
  [global::ProtoBuf.ProtoMember(9, Name=@"customUserParams")]
  public List<ProtoCHCustomUserParams> CustomUserParams { get; } = new List<ProtoCHCustomUserParams>();

  private string __pbn__AppName;
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"appName")]
  [global::System.ComponentModel.DefaultValue("")]
  public string AppName
  {
   get => __pbn__AppName ?? "";
   set => __pbn__AppName = value;
  }
  public bool ShouldSerializeAppName() => __pbn__AppName != null;
  public void ResetAppName() => __pbn__AppName = null;

  private string __pbn__DeviceName;
  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"deviceName")]
  [global::System.ComponentModel.DefaultValue("")]
  public string DeviceName
  {
   get => __pbn__DeviceName ?? "";
   set => __pbn__DeviceName = value;
  }
  public bool ShouldSerializeDeviceName() => __pbn__DeviceName != null;
  public void ResetDeviceName() => __pbn__DeviceName = null;

  /// <summary>
  /// Absent and explicit false both read as false; only ShouldSerializeKeepLoggedIn tells them
  /// apart, and Log receives that flag.
  /// </summary>
  private bool? __pbn__KeepLoggedIn;
  [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"keepLoggedIn")]
  public bool KeepLoggedIn
  {
   get => __pbn__KeepLoggedIn ?? default(bool);
   set => __pbn__KeepLoggedIn = value;
  }
  public bool ShouldSerializeKeepLoggedIn() => __pbn__KeepLoggedIn != null;
  public void ResetKeepLoggedIn() => __pbn__KeepLoggedIn = null;

  private string __pbn__BrokerName;
  [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"brokerName")]
  [global::System.ComponentModel.DefaultValue("")]
  public string BrokerName
  {
   get => __pbn__BrokerName ?? "";
   set => __pbn__BrokerName = value;
  }
  public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
  public void ResetBrokerName() => __pbn__BrokerName = null;

  private string __pbn__Clid;
  [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"clid")]
  [global::System.ComponentModel.DefaultValue("")]
  public string Clid
  {
   get => __pbn__Clid ?? "";
   set => __pbn__Clid = value;
  }
  public bool ShouldSerializeClid() => __pbn__Clid != null;
  public void ResetClid() => __pbn__Clid = null;

  /// <summary>
  /// Defaults to false when unset. Assigning false still marks the field as present and writes tag
  /// 16.
  /// </summary>
  private bool? __pbn__SendMarketingNewsletters;
  [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"sendMarketingNewsletters")]
  public bool SendMarketingNewsletters
  {
   get => __pbn__SendMarketingNewsletters ?? default(bool);
   set => __pbn__SendMarketingNewsletters = value;
  }
  public bool ShouldSerializeSendMarketingNewsletters() => __pbn__SendMarketingNewsletters != null;
  public void ResetSendMarketingNewsletters() => __pbn__SendMarketingNewsletters = null;

  /// <summary>
  /// BrokerName, Clid, SendMarketingNewsletters and DeviceId are serialized but are not passed to
  /// the logger in Log.
  /// </summary>
  private string __pbn__DeviceId;
  [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"deviceId")]
  [global::System.ComponentModel.DefaultValue("")]
  public string DeviceId
  {
   get => __pbn__DeviceId ?? "";
   set => __pbn__DeviceId = value;
  }
  public bool ShouldSerializeDeviceId() => __pbn__DeviceId != null;
  public void ResetDeviceId() => __pbn__DeviceId = null;
  uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;

  /// <summary>
  /// Lists members in alphabetical order of name. Only AccessToken goes through SecureProperty. The
  /// required ClientAgent, PreferredLanguage and Provider pass no presence flag, while the optional
  /// fields pass their ShouldSerialize result.
  /// </summary>
  public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger) =>
   protoLogger
     .SecureProperty(AccessToken, nameof(AccessToken))
     .Property(AppName, ShouldSerializeAppName(), nameof(AppName))
     .Property(ClientAgent, nameof(ClientAgent))
     .Property(ClientIp, ShouldSerializeClientIp(), nameof(ClientIp))
     .ListProperty(CustomUserParams, nameof(CustomUserParams))
     .Property(DeviceName, ShouldSerializeDeviceName(), nameof(DeviceName))
     .Property(KeepLoggedIn, ShouldSerializeKeepLoggedIn(), nameof(KeepLoggedIn))
     .Property(PreferredLanguage, nameof(PreferredLanguage))
     .Property(Provider, nameof(Provider))
     .Property(SpecificBrokerName, ShouldSerializeSpecificBrokerName(), nameof(SpecificBrokerName))
  ;
 }
}
