/*
 * Defines a paged protobuf-net response that lists marketing profile entries. The profiles arrive
 * in a repeated field, and an optional cursor marks where the next page starts. Beyond its own
 * members, it implements IPagedResponse, exposing the same list as Items and the cursor as a
 * nullable long. This lets paging code tell a missing cursor from a cursor of 0.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDMarketingCtidListRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IPagedResponse<ProtoCIDMarketingCtid>
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Null when no cursor was received; NextCursor then reads 0.
    /// </summary>
    private long? __pbn__NextCursor;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_MARKETING_CTID_LIST_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => (ProtoCHPayloadType)(this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_MARKETING_CTID_LIST_RES);
      set => this.__pbn__PayloadType = (ProtoCHPayloadType?)value;
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    /// <summary>
    /// Uses field number 3 even though it is declared before field 2. Only the tag numbers fix the
    /// wire layout, not the declaration order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"nextCursor")]
    public long NextCursor
    {
      get => this.__pbn__NextCursor.GetValueOrDefault();
      set => this.__pbn__NextCursor = value;
    }
    public bool ShouldSerializeNextCursor() => this.__pbn__NextCursor != null;
    public void ResetNextCursor() => this.__pbn__NextCursor = null;

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)this.PayloadType;

    [global::ProtoBuf.ProtoMember(2, Name=@"profile")]
    public global::System.Collections.Generic.List<ProtoCIDMarketingCtid> Profile { get; } = new global::System.Collections.Generic.List<ProtoCIDMarketingCtid>();

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
    {
      protoLogger.Property(NextCursor, ShouldSerializeNextCursor(), nameof (NextCursor)).ListProperty((global::System.Collections.Generic.IList<ProtoCIDMarketingCtid>) this.Profile, nameof (Profile));
    }

    /// <summary>
    /// Returns the Profile list itself rather than a copy, so changes made through Items show in
    /// Profile.
    /// </summary>
    public global::System.Collections.Generic.IList<ProtoCIDMarketingCtid> Items => Profile;

    long? global::Core.Connection.Protobuf.Common.IPagedResponse<ProtoCIDMarketingCtid>.NextCursor
    {
      get
      {
        // With no cursor received, this returns null. With a cursor of 0 received, it returns 0, a
        // case the plain NextCursor getter cannot distinguish from unset.
        if (!ShouldSerializeNextCursor())
          return new long?();
        return new long?(NextCursor);
      }
    }
  }
}
