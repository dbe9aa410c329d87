/*
 * Defines the protobuf-net request for a trader's position list, identified by login and plant id,
 * with optional paging, a time window and a sharing code. TraderLogin and PlantId are plain
 * required properties that are always written. Limit, Cursor, the timestamps and SharingCode use
 * nullable backing fields, so only assigned values are sent, with ShouldSerialize and Reset
 * controlling presence. Unknown wire fields are kept in the extension object, and the payload type
 * defaults to the trader-position-list request constant.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages;

[ProtoContract]
public class ProtoJMTraderPositionListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = @"payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_TRADER_POSITION_LIST_REQ)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_TRADER_POSITION_LIST_REQ;
        set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// Required and written even when 0, because this property has no presence tracking.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"traderLogin")]
    public long TraderLogin { get; set; }

    /// <summary>
    /// Unlike the optional strings, this getter has no empty-string fallback, so it reads null
    /// until assigned.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"plantId")]
    public string PlantId { get; set; }

    private int? __pbn__Limit;
    [ProtoBuf.ProtoMember(4, Name = @"limit")]
    public int Limit
    {
        get => __pbn__Limit ?? default;
        // Unset reads as 0 and is not sent; an explicit 0 is sent.
        set => __pbn__Limit = value;
    }
    public bool ShouldSerializeLimit() => __pbn__Limit != null;
    public void ResetLimit() => __pbn__Limit = null;

    private string __pbn__Cursor;
    [ProtoBuf.ProtoMember(5, Name = @"cursor")]
    [System.ComponentModel.DefaultValue("")]
    public string Cursor
    {
        get => __pbn__Cursor ?? "";
        // Setting Cursor to null makes it unset again, so the getter yields an empty string and
        // nothing is written.
        set => __pbn__Cursor = value;
    }
    public bool ShouldSerializeCursor() => __pbn__Cursor != null;
    public void ResetCursor() => __pbn__Cursor = null;

    private long? __pbn__FromTimestamp;
    [ProtoBuf.ProtoMember(6, Name = @"fromTimestamp")]
    public long FromTimestamp
    {
        get => __pbn__FromTimestamp ?? default;
        set => __pbn__FromTimestamp = value;
    }
    public bool ShouldSerializeFromTimestamp() => __pbn__FromTimestamp != null;
    public void ResetFromTimestamp() => __pbn__FromTimestamp = null;

    private long? __pbn__ToTimestamp;
    [ProtoBuf.ProtoMember(7, Name = @"toTimestamp")]
    public long ToTimestamp
    {
        get => __pbn__ToTimestamp ?? default;
        set => __pbn__ToTimestamp = value;
    }
    public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
    public void ResetToTimestamp() => __pbn__ToTimestamp = null;

    private string __pbn__SharingCode;
    [ProtoBuf.ProtoMember(8, Name = @"sharingCode")]
    [System.ComponentModel.DefaultValue("")]
    public string SharingCode
    {
        get => __pbn__SharingCode ?? "";
        set => __pbn__SharingCode = value;
    }
    public bool ShouldSerializeSharingCode() => __pbn__SharingCode != null;
    public void ResetSharingCode() => __pbn__SharingCode = null;

    public void Log(IProtoLogBuilder builder)
    {
        // Alphabetical order; PlantId and TraderLogin use the overload without a presence flag
        // since they are always sent.
        builder.Property(Cursor, ShouldSerializeCursor(), "Cursor")
               .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), "FromTimestamp")
               .Property(Limit, ShouldSerializeLimit(), "Limit")
               .Property(PlantId, "PlantId")
               .Property(SharingCode, ShouldSerializeSharingCode(), "SharingCode")
               .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp")
               .Property(TraderLogin, "TraderLogin");
    }

    /// <summary>
    /// Gives IHasPayloadType consumers a uint view of PayloadType.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
}
