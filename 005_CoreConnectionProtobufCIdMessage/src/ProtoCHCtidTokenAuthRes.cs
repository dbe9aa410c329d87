/*
 * Defines the protobuf-net contract for the reply to a token login, holding the account profile
 * and an optional reconnect token. It implements IProtoCHAuthCtidRes, as the credential-login
 * reply does, and takes AuthToken from Profile.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHCtidTokenAuthRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoCHAuthCtidRes
{
    private IExtension? __pbn__extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CTID_TOKEN_AUTH_RES)]
    public ProtoCHPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TOKEN_AUTH_RES; set => __pbn__PayloadType = value; }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// A required auto-property that starts as null despite its type; AuthToken depends on it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"profile", IsRequired = true)]
    public ProtoCHCtidProfile Profile { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(3, Name = @"reconnectToken")]
    [global::System.ComponentModel.DefaultValue("")]
    public string ReconnectToken { get => __pbn__ReconnectToken ?? ""; set => __pbn__ReconnectToken = value; }
    /// <summary>
    /// Becomes true once ReconnectToken is assigned, even to an empty string. Log passes it so the
    /// builder can tell an absent token from an empty one.
    /// </summary>
    public bool ShouldSerializeReconnectToken() => __pbn__ReconnectToken != null;
    public void ResetReconnectToken() => __pbn__ReconnectToken = null;
    private string? __pbn__ReconnectToken;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .SecureProperty(ReconnectToken, ShouldSerializeReconnectToken(), nameof(ReconnectToken))
            .Property(Profile, nameof(Profile));
    }

    /// <summary>
    /// Returns null instead of throwing when Profile is null.
    /// </summary>
    public string AuthToken => Profile?.AuthToken;
    public string? OneTimeAuthToken { get; }
}
