/*
 * A paged request carrying a broker name, a limit and a cursor, serialized with protobuf-net. Each
 * field keeps a nullable backing field whose null means "not sent". In that state the getter
 * returns a default, the ShouldSerialize method returns false so the field is left off the wire,
 * and the Reset method puts the field back into that state.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDMarketingCtidListReq : IExtensible, IHasPayloadType, ILoggableProtoObject, IPagedRequest
{
    /// <summary>
    /// Unknown fields read from the wire are kept in __pbn__extensionData, which is created here
    /// only when createIfMissing is true, so they survive a decode and re-encode.
    /// </summary>
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private ProtoBuf.IExtension __pbn__extensionData;

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CID_MANAGER_MARKETING_CTID_LIST_REQ)]
    public ProtoCHPayloadType PayloadType
    {
        // Falls back to this message's own payload type constant when field 1 was not sent, so a
        // decoded message still reports its type.
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_MARKETING_CTID_LIST_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType()
    {
        return __pbn__PayloadType != null;
    }

    public void ResetPayloadType()
    {
        __pbn__PayloadType = null;
    }

    private ProtoCHPayloadType? __pbn__PayloadType;

    [ProtoMember(2, Name = "brokerName")]
    [DefaultValue("")]
    public string BrokerName
    {
        get { return __pbn__BrokerName ?? ""; }
        set { __pbn__BrokerName = value; }
    }

    public bool ShouldSerializeBrokerName()
    {
        return __pbn__BrokerName != null;
    }

    public void ResetBrokerName()
    {
        __pbn__BrokerName = null;
    }

    private string __pbn__BrokerName;

    [ProtoMember(3, Name = "limit")]
    public int Limit
    {
        // An unset Limit reads as 0 but is still distinct from an explicit 0: after Limit = 0,
        // ShouldSerializeLimit returns true and field 3 is written with the value 0.
        get => __pbn__Limit ?? 0;
        set => __pbn__Limit = value;
    }

    public bool ShouldSerializeLimit()
    {
        return __pbn__Limit != null;
    }

    public void ResetLimit()
    {
        __pbn__Limit = null;
    }

    private int? __pbn__Limit;

    [ProtoMember(4, Name = "cursor")]
    public long Cursor
    {
        get => __pbn__Cursor ?? 0L;
        set => __pbn__Cursor = value;
    }

    public bool ShouldSerializeCursor()
    {
        return __pbn__Cursor != null;
    }

    public void ResetCursor()
    {
        __pbn__Cursor = null;
    }

    private long? __pbn__Cursor;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Only Cursor and Limit are logged, each with its presence flag; BrokerName and PayloadType
    /// are not passed to the builder.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(Cursor, ShouldSerializeCursor(), nameof(Cursor))
            .Property(Limit, ShouldSerializeLimit(), nameof(Limit));
    }
}
