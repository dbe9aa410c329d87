/*
 * Defines the protobuf-net contract for logging in with an existing auth token instead of a
 * password, with an optional reconnect token plus client and device details. Apart from the
 * required AuthToken, every string field keeps a nullable backing field. Its getter returns an
 * empty string when unset, ShouldSerialize reports whether a value was assigned, and Reset clears
 * it. Log sends the two tokens through SecureProperty and the other fields through Property, each
 * with its presence flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHCtidTokenAuthReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    private IExtension? __pbn__extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// The field numbers belong to this message alone: AppName is 6 here but 8 in the credential
    /// request. Renumbering a field breaks exchange with peers using the same schema.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CTID_TOKEN_AUTH_REQ)]
    public ProtoCHPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TOKEN_AUTH_REQ; set => __pbn__PayloadType = value; }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(2, Name = @"authToken", IsRequired = true)]
    public string AuthToken { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(3, Name = @"clientAgent")]
    [global::System.ComponentModel.DefaultValue("")]
    public string ClientAgent { get => __pbn__ClientAgent ?? ""; set => __pbn__ClientAgent = value; }
    public bool ShouldSerializeClientAgent() => __pbn__ClientAgent != null;
    public void ResetClientAgent() => __pbn__ClientAgent = null;
    private string? __pbn__ClientAgent;

    [global::ProtoBuf.ProtoMember(4, Name = @"clientIp")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Obsolete]
    public string ClientIp { get => __pbn__ClientIp ?? ""; set => __pbn__ClientIp = value; }
    public bool ShouldSerializeClientIp() => __pbn__ClientIp != null;
    public void ResetClientIp() => __pbn__ClientIp = null;
    private string? __pbn__ClientIp;

    [global::ProtoBuf.ProtoMember(5, Name = @"reconnectToken")]
    [global::System.ComponentModel.DefaultValue("")]
    public string ReconnectToken { get => __pbn__ReconnectToken ?? ""; set => __pbn__ReconnectToken = value; }
    public bool ShouldSerializeReconnectToken() => __pbn__ReconnectToken != null;
    public void ResetReconnectToken() => __pbn__ReconnectToken = null;
    private string? __pbn__ReconnectToken;

    [global::ProtoBuf.ProtoMember(6, Name = @"appName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppName { get => __pbn__AppName ?? ""; set => __pbn__AppName = value; }
    public bool ShouldSerializeAppName() => __pbn__AppName != null;
    public void ResetAppName() => __pbn__AppName = null;
    private string? __pbn__AppName;

    [global::ProtoBuf.ProtoMember(7, Name = @"deviceName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string DeviceName { get => __pbn__DeviceName ?? ""; set => __pbn__DeviceName = value; }
    public bool ShouldSerializeDeviceName() => __pbn__DeviceName != null;
    public void ResetDeviceName() => __pbn__DeviceName = null;
    private string? __pbn__DeviceName;

    [global::ProtoBuf.ProtoMember(8, Name = @"brokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string BrokerName { get => __pbn__BrokerName ?? ""; set => __pbn__BrokerName = value; }
    public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
    public void ResetBrokerName() => __pbn__BrokerName = null;
    private string? __pbn__BrokerName;

    /// <summary>
    /// Casts the enum to its number; an unset value gives the number of CH_CTID_TOKEN_AUTH_REQ.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    public void Log(IProtoLogBuilder protoLogger)
    {
        // AuthToken, being required, uses the SecureProperty overload without a flag, while
        // ReconnectToken passes its ShouldSerialize result.
        protoLogger
            .Property(AppName, ShouldSerializeAppName(), nameof(AppName))
            .SecureProperty(AuthToken, nameof(AuthToken))
            .Property(ClientAgent, ShouldSerializeClientAgent(), nameof(ClientAgent))
            .Property(ClientIp, ShouldSerializeClientIp(), nameof(ClientIp))
            .Property(DeviceName, ShouldSerializeDeviceName(), nameof(DeviceName))
            .SecureProperty(ReconnectToken, ShouldSerializeReconnectToken(), nameof(ReconnectToken));
    }
}
