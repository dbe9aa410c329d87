/*
 * Defines a protobuf-net message that asks for a trader account's deposit and withdrawal history,
 * with paging by limit and cursor, a from/to time window and identifying fields. Each optional
 * field is held in a nullable backing field so the class can tell "never set" from "set to zero or
 * empty". The public getter substitutes a default, the ShouldSerialize method reports presence to
 * protobuf-net, and the Reset method clears it. Unknown wire fields are kept in the extension
 * object, and the message type is exposed both as the enum and, through IHasPayloadType, as a raw
 * uint. Log hands each field and its presence flag to a log builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages;

[ProtoContract]
public class ProtoCHCtidTraderAccountDepositWithdrawHistoryReq : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    /// <summary>
    /// Holds fields protobuf-net does not recognise, so they survive a read and re-write;
    /// GetExtensionObject creates it lazily when createIfMissing is true.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = @"payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_DEPOSIT_WITHDRAW_HISTORY_REQ)]
    public ProtoCHPayloadType PayloadType
    {
        // An unset payload type reads as this message's own type, so a fresh instance already
        // identifies itself; it is only written when assigned, since ShouldSerializePayloadType
        // checks the backing field.
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_DEPOSIT_WITHDRAW_HISTORY_REQ;
        set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    private long? __pbn__CtidTraderAccountId;
    /// <summary>
    /// Marked obsolete as a warning rather than an error, so existing callers still compile; Log
    /// still reads it.
    /// </summary>
    [ProtoBuf.ProtoMember(2, Name = @"ctidTraderAccountId")]
    [System.Obsolete(null, false)]
    public long CtidTraderAccountId
    {
        get => __pbn__CtidTraderAccountId ?? default;
        set => __pbn__CtidTraderAccountId = value;
    }
    public bool ShouldSerializeCtidTraderAccountId() => __pbn__CtidTraderAccountId != null;
    public void ResetCtidTraderAccountId() => __pbn__CtidTraderAccountId = null;

    private int? __pbn__Limit;
    [ProtoBuf.ProtoMember(3, Name = @"limit")]
    public int Limit
    {
        // Unset reads as 0 and is left off the wire; an explicit Limit = 0 is written, because
        // presence is tracked by the nullable field, not by the value.
        get => __pbn__Limit ?? default;
        set => __pbn__Limit = value;
    }
    public bool ShouldSerializeLimit() => __pbn__Limit != null;
    public void ResetLimit() => __pbn__Limit = null;

    private string __pbn__Cursor;
    [ProtoBuf.ProtoMember(4, Name = @"cursor")]
    [System.ComponentModel.DefaultValue("")]
    public string Cursor
    {
        get => __pbn__Cursor ?? "";
        // Assigning null returns the field to the unset state, after which the getter yields an
        // empty string and nothing is serialized.
        set => __pbn__Cursor = value;
    }
    public bool ShouldSerializeCursor() => __pbn__Cursor != null;
    public void ResetCursor() => __pbn__Cursor = null;

    private long? __pbn__FromTimestamp;
    [ProtoBuf.ProtoMember(5, Name = @"fromTimestamp")]
    public long FromTimestamp
    {
        get => __pbn__FromTimestamp ?? default;
        set => __pbn__FromTimestamp = value;
    }
    public bool ShouldSerializeFromTimestamp() => __pbn__FromTimestamp != null;
    public void ResetFromTimestamp() => __pbn__FromTimestamp = null;

    private long? __pbn__ToTimestamp;
    [ProtoBuf.ProtoMember(6, Name = @"toTimestamp")]
    public long ToTimestamp
    {
        get => __pbn__ToTimestamp ?? default;
        set => __pbn__ToTimestamp = value;
    }
    public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
    public void ResetToTimestamp() => __pbn__ToTimestamp = null;

    private long? __pbn__TraderLogin;
    [ProtoBuf.ProtoMember(7, Name = @"traderLogin")]
    public long TraderLogin
    {
        get => __pbn__TraderLogin ?? default;
        set => __pbn__TraderLogin = value;
    }
    public bool ShouldSerializeTraderLogin() => __pbn__TraderLogin != null;
    public void ResetTraderLogin() => __pbn__TraderLogin = null;

    private string __pbn__PlantId;
    [ProtoBuf.ProtoMember(8, Name = @"plantId")]
    [System.ComponentModel.DefaultValue("")]
    public string PlantId
    {
        get => __pbn__PlantId ?? "";
        set => __pbn__PlantId = value;
    }
    public bool ShouldSerializePlantId() => __pbn__PlantId != null;
    public void ResetPlantId() => __pbn__PlantId = null;

    private string __pbn__SharingCode;
    [ProtoBuf.ProtoMember(9, Name = @"sharingCode")]
    [System.ComponentModel.DefaultValue("")]
    public string SharingCode
    {
        get => __pbn__SharingCode ?? "";
        set => __pbn__SharingCode = value;
    }
    public bool ShouldSerializeSharingCode() => __pbn__SharingCode != null;
    public void ResetSharingCode() => __pbn__SharingCode = null;

    /// <summary>
    /// Fields go to the builder in alphabetical order, not tag order, and PayloadType is not
    /// logged; the two timestamps use TimestampProperty instead of Property.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(CtidTraderAccountId, ShouldSerializeCtidTraderAccountId(), "CtidTraderAccountId")
               .Property(Cursor, ShouldSerializeCursor(), "Cursor")
               .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), "FromTimestamp")
               .Property(Limit, ShouldSerializeLimit(), "Limit")
               .Property(PlantId, ShouldSerializePlantId(), "PlantId")
               .Property(SharingCode, ShouldSerializeSharingCode(), "SharingCode")
               .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp")
               .Property(TraderLogin, ShouldSerializeTraderLogin(), "TraderLogin");
    }

    /// <summary>
    /// Casts the enum to uint so code working only through IHasPayloadType can read the message
    /// type without the concrete class.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
}
