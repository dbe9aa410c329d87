/*
 * Defines the protobuf-net response carrying a page of positions under tag 2 and the cursor for
 * the following page under tag 3. NextCursor uses the nullable-field presence pattern, the payload
 * type defaults to the position-list response constant, and unknown wire fields are kept in the
 * extension object.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages;

[ProtoContract]
public class ProtoCHCtidTraderAccountPositionListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = @"payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_POSITION_LIST_RES)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_POSITION_LIST_RES;
        set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, Name = @"position")]
    public List<ProtoCHPosition> Position { get; } = new();

    private string __pbn__NextCursor;
    [ProtoBuf.ProtoMember(3, Name = @"nextCursor")]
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
        // Logged alphabetically; the list goes through ListProperty, which takes no presence flag.
        builder.Property(NextCursor, ShouldSerializeNextCursor(), "NextCursor")
               .ListProperty(Position, "Position");
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
}
