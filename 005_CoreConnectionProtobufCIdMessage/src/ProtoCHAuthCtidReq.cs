/*
 * Defines the protobuf-net contract for a login request that carries credentials, a client
 * description and optional device and broker details. Each optional scalar keeps a nullable
 * backing field. Its getter falls back to a default, its ShouldSerialize method reports whether a
 * value was ever assigned, and its Reset method returns it to unset. PayloadType identifies the
 * message through IHasPayloadType, and Log hands selected fields, with their presence flags, to a
 * log builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

/// <summary>
/// The number in each ProtoMember is the field's wire identity. Renumbering a field or reusing a
/// number breaks messages exchanged with peers that use the same schema.
/// </summary>
[ProtoContract]
public class ProtoCHAuthCtidReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    /// <summary>
    /// Holds wire fields that have no matching member, so they survive a read and a rewrite. It
    /// stays null until protobuf-net asks for it with createIfMissing set to true.
    /// </summary>
    private IExtension? __pbn__extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_AUTH_CTID_REQ)]
    public ProtoCHPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_AUTH_CTID_REQ; set => __pbn__PayloadType = value; }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Login, Password and ClientAgent are plain required auto-properties with no presence
    /// tracking. They start as null despite their non-nullable type, so they must be assigned
    /// before sending.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"login", IsRequired = true)]
    public string Login { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(3, Name = @"password", IsRequired = true)]
    public string Password { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(4, Name = @"clientAgent", IsRequired = true)]
    public string ClientAgent { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(5, Name = @"clientIp")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Obsolete]
    public string ClientIp { get => __pbn__ClientIp ?? ""; set => __pbn__ClientIp = value; }
    public bool ShouldSerializeClientIp() => __pbn__ClientIp != null;
    public void ResetClientIp() => __pbn__ClientIp = null;
    private string? __pbn__ClientIp;

    [global::ProtoBuf.ProtoMember(6, Name = @"specificBrokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string SpecificBrokerName { get => __pbn__SpecificBrokerName ?? ""; set => __pbn__SpecificBrokerName = value; }
    public bool ShouldSerializeSpecificBrokerName() => __pbn__SpecificBrokerName != null;
    public void ResetSpecificBrokerName() => __pbn__SpecificBrokerName = null;
    private string? __pbn__SpecificBrokerName;

    [global::ProtoBuf.ProtoMember(7, Name = @"customUserParams")]
    public List<ProtoCHCustomUserParams> CustomUserParams { get; } = new();

    [global::ProtoBuf.ProtoMember(8, Name = @"appName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppName { get => __pbn__AppName ?? ""; set => __pbn__AppName = value; }
    public bool ShouldSerializeAppName() => __pbn__AppName != null;
    public void ResetAppName() => __pbn__AppName = null;
    private string? __pbn__AppName;

    [global::ProtoBuf.ProtoMember(9, Name = @"deviceName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string DeviceName { get => __pbn__DeviceName ?? ""; set => __pbn__DeviceName = value; }
    public bool ShouldSerializeDeviceName() => __pbn__DeviceName != null;
    public void ResetDeviceName() => __pbn__DeviceName = null;
    private string? __pbn__DeviceName;

    [global::ProtoBuf.ProtoMember(11, Name = @"keepLoggedIn")]
    public bool KeepLoggedIn { get => __pbn__KeepLoggedIn ?? false; set => __pbn__KeepLoggedIn = value; }
    public bool ShouldSerializeKeepLoggedIn() => __pbn__KeepLoggedIn != null;
    public void ResetKeepLoggedIn() => __pbn__KeepLoggedIn = null;
    private bool? __pbn__KeepLoggedIn;

    [global::ProtoBuf.ProtoMember(12, Name = @"brokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string BrokerName { get => __pbn__BrokerName ?? ""; set => __pbn__BrokerName = value; }
    public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
    public void ResetBrokerName() => __pbn__BrokerName = null;
    private string? __pbn__BrokerName;

    [global::ProtoBuf.ProtoMember(13, Name = @"clid")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Clid { get => __pbn__Clid ?? ""; set => __pbn__Clid = value; }
    public bool ShouldSerializeClid() => __pbn__Clid != null;
    public void ResetClid() => __pbn__Clid = null;
    private string? __pbn__Clid;

    [global::ProtoBuf.ProtoMember(14, Name = @"sendMarketingNewsletters")]
    public bool SendMarketingNewsletters { get => __pbn__SendMarketingNewsletters ?? false; set => __pbn__SendMarketingNewsletters = value; }
    public bool ShouldSerializeSendMarketingNewsletters() => __pbn__SendMarketingNewsletters != null;
    public void ResetSendMarketingNewsletters() => __pbn__SendMarketingNewsletters = null;
    private bool? __pbn__SendMarketingNewsletters;

    [global::ProtoBuf.ProtoMember(15, Name = @"deviceId")]
    [global::System.ComponentModel.DefaultValue("")]
    public string DeviceId { get => __pbn__DeviceId ?? ""; set => __pbn__DeviceId = value; }
    public bool ShouldSerializeDeviceId() => __pbn__DeviceId != null;
    public void ResetDeviceId() => __pbn__DeviceId = null;
    private string? __pbn__DeviceId;

    /// <summary>
    /// Exposes the enum as its underlying number for code that only knows IHasPayloadType. An unset
    /// value yields the number of CH_AUTH_CTID_REQ.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Optional fields pass their ShouldSerialize result so the builder can tell unset from
    /// assigned-empty. Required fields use the overload without a flag, and Password goes through
    /// SecureProperty instead of Property.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(AppName, ShouldSerializeAppName(), nameof(AppName))
            .Property(ClientAgent, nameof(ClientAgent))
            .Property(ClientIp, ShouldSerializeClientIp(), nameof(ClientIp))
            .ListProperty(CustomUserParams, nameof(CustomUserParams))
            .Property(DeviceName, ShouldSerializeDeviceName(), nameof(DeviceName))
            .Property(KeepLoggedIn, ShouldSerializeKeepLoggedIn(), nameof(KeepLoggedIn))
            .Property(Login, nameof(Login))
            .SecureProperty(Password, nameof(Password))
            .Property(SpecificBrokerName, ShouldSerializeSpecificBrokerName(), nameof(SpecificBrokerName))
            .Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName));
    }
}
