/*
 * Carries a margin call update for one trader account as a protobuf-net message. PayloadType lives
 * in a nullable field whose getter falls back to CH_MARGIN_CALL_UPDATE_EVENT, so a new object
 * reports its own type yet writes field 1 only after PayloadType is set. The account id and margin
 * call are required members, and Log hands both to the log builder.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHMarginCallUpdateEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    /// <summary>
    /// Keeps fields this contract does not know, so protobuf-net can carry them through a read and
    /// a later write.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_MARGIN_CALL_UPDATE_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MARGIN_CALL_UPDATE_EVENT;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    /// <summary>
    ///     <para> Unique identifier of the trader's account. Used to match responses to trader's accounts.</para>
    /// </summary>
    [ProtoMember(3, Name = "ctidTraderAccountId", IsRequired = true)]
    public long CtidTraderAccountId { get; set; }
    /// <summary>
    ///     <para> Margin call information</para>
    /// </summary>
    [ProtoMember(4, Name = "marginCall", IsRequired = true)]
    public ProtoCHMarginCall MarginCall { get; set; }

    uint IHasPayloadType.PayloadType => (uint) PayloadType;

    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(CtidTraderAccountId, "CtidTraderAccountId")
            .Property(MarginCall, "MarginCall");
    }
}
