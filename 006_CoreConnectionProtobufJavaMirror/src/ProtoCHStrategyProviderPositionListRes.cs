/*
 * Defines the protobuf-net response to the position list request: a list of positions and a
 * cursor. The list property is always present and the cursor keeps a nullable backing field. Log
 * and the explicit IHasPayloadType member read these same properties.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHStrategyProviderPositionListRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
  {
    /// <summary>
    /// Preserves fields this class does not declare, so they round-trip through protobuf-net. The
    /// field stays null until requested.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_STRATEGY_PROVIDER_POSITION_LIST_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_STRATEGY_PROVIDER_POSITION_LIST_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
  
    [global::ProtoBuf.ProtoMember(2, Name=@"position")]
    public global::System.Collections.Generic.List<ProtoCHPosition> Position { get; } = new global::System.Collections.Generic.List<ProtoCHPosition>();

    private string __pbn__NextCursor;

    [global::ProtoBuf.ProtoMember(3, Name=@"nextCursor")]
    [global::System.ComponentModel.DefaultValue("")]
    public string NextCursor
    {
      // Yields "" when no cursor was present, so use ShouldSerializeNextCursor to tell an absent
      // cursor from an empty one.
      get => __pbn__NextCursor ?? "";
      set => __pbn__NextCursor = value;
    }
    public bool ShouldSerializeNextCursor() => __pbn__NextCursor != null;
    public void ResetNextCursor() => __pbn__NextCursor = null;

    public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Name order puts NextCursor before Position. The third ListProperty argument is left at its
      // default value.
      builder
        .Property(NextCursor, ShouldSerializeNextCursor(), nameof(NextCursor))
        .ListProperty(Position, nameof(Position), default)

        ;
    }

    /// <summary>
    /// Returns the enum's number, which falls back to this response's own code when unset.
    /// </summary>
    uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType { get => (uint)PayloadType; }
  }
}
