/*
 * Defines the protobuf-net response to the deposit and withdrawal history request: a list of
 * history entries plus a cursor for the next page. NextCursor follows the same presence pattern as
 * the request, with nullable storage, ShouldSerialize and Reset, and the payload type defaults to
 * the matching response constant.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages;

[ProtoContract]
public class ProtoCHCtidTraderAccountDepositWithdrawHistoryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = @"payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_DEPOSIT_WITHDRAW_HISTORY_RES)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_DEPOSIT_WITHDRAW_HISTORY_RES;
        set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, Name = @"history")]
    public List<ProtoCHDepositWithdraw> History { get; } = new();

    private string __pbn__NextCursor;
    /// <summary>
    /// The wire tag is 4; no member here uses tag 3, and the number has to match the peer's schema.
    /// </summary>
    [ProtoBuf.ProtoMember(4, Name = @"nextCursor")]
    [System.ComponentModel.DefaultValue("")]
    public string NextCursor
    {
        get => __pbn__NextCursor ?? "";
        set => __pbn__NextCursor = value;
    }
    public bool ShouldSerializeNextCursor() => __pbn__NextCursor != null;
    public void ResetNextCursor() => __pbn__NextCursor = null;

    public void Log(IProtoLogBuilder builder)
    {
        builder.ListProperty(History, "History")
               .Property(NextCursor, ShouldSerializeNextCursor(), "NextCursor");
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
}
