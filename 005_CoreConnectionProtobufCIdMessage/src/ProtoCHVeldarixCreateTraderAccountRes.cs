/*
 * Defines a protobuf-net message that returns a created trader account (field 2) tagged with a
 * payload type (field 1). The tag has a fixed default. Unknown fields read from the wire are kept
 * in the extension object. Logging reports only the account. The enum tag is also exposed as a raw
 * uint through IHasPayloadType.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHVeldarixCreateTraderAccountRes : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    private IExtension __pbn__extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_VELDARIX_CREATE_TRADER_ACCOUNT_RES)]
    public ProtoCHPayloadType PayloadType
    {
        // Falls back to CH_VELDARIX_CREATE_TRADER_ACCOUNT_RES while nothing has been assigned, so
        // reads never see null.
        get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_VELDARIX_CREATE_TRADER_ACCOUNT_RES; }
        set { __pbn__PayloadType = value; }
    }
    private ProtoCHPayloadType? __pbn__PayloadType;
    /// <summary>
    /// protobuf-net writes field 1 only after the setter has run, even if it assigned the default
    /// value.
    /// </summary>
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, Name = "ctidTraderAccount", IsRequired = true)]
    public ProtoCHCtidTraderAccount CtidTraderAccount { get; set; }

    public void Log(IProtoLogBuilder builder) => builder
            .Property(CtidTraderAccount, nameof(CtidTraderAccount));

    /// <summary>
    /// Casts the enum to its numeric value so callers can dispatch on a plain uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
}
