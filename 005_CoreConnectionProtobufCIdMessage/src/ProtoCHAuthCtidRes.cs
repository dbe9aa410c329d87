/*
 * Defines the protobuf-net contract for the reply to a credential login: the account profile, a
 * required reconnect token and an optional one-time token. It also implements IProtoCHAuthCtidRes,
 * taking AuthToken from the profile, so callers can handle this reply and the token-login reply
 * alike.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHAuthCtidRes : IExtensible, IHasPayloadType, IProtoCHAuthCtidRes, ILoggableProtoObject
{
    private IExtension? __pbn__extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_AUTH_CTID_RES)]
    public ProtoCHPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_AUTH_CTID_RES; set => __pbn__PayloadType = value; }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(2, Name = @"profile", IsRequired = true)]
    public ProtoCHCtidProfile Profile { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(3, Name = @"reconnectToken", IsRequired = true)]
    public string ReconnectToken { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(4, Name = @"oneTimeAuthToken")]
    [global::System.ComponentModel.DefaultValue("")]
    public string OneTimeAuthToken { get => __pbn__OneTimeAuthToken ?? ""; set => __pbn__OneTimeAuthToken = value; }
    /// <summary>
    /// Becomes true once OneTimeAuthToken is assigned, even to an empty string. Log forwards this
    /// flag so that an absent token is not confused with an empty one.
    /// </summary>
    public bool ShouldSerializeOneTimeAuthToken() => __pbn__OneTimeAuthToken != null;
    public void ResetOneTimeAuthToken() => __pbn__OneTimeAuthToken = null;

    private string? __pbn__OneTimeAuthToken;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    public void Log(IProtoLogBuilder protoLogger)
    {
        // Both tokens are routed through SecureProperty, but only the optional one carries a
        // presence flag.
        protoLogger
            .Property(Profile, nameof(Profile))
            .SecureProperty(OneTimeAuthToken, ShouldSerializeOneTimeAuthToken(), nameof(OneTimeAuthToken))
            .SecureProperty(ReconnectToken, nameof(ReconnectToken));
    }

    /// <summary>
    /// Yields null instead of throwing when Profile is null, for example on an instance whose
    /// profile was never assigned.
    /// </summary>
    public string AuthToken => Profile?.AuthToken;
}
