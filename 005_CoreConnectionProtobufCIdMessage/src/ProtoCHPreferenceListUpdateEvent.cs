/*
 * Announces a change to a preference list, naming the list and the affected entry id in required
 * fields 2 and 3, with an optional user id in field 4. Nullable backing fields record whether the
 * payload type and user id were set, so unset ones are left out of the encoded message.
 */
#nullable disable
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHPreferenceListUpdateEvent : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    private long? __pbn__UserId;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_PREFERENCE_LIST_UPDATE_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_PREFERENCE_LIST_UPDATE_EVENT;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsRequired = true, Name = "name")]
    public string Name { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "preferenceEntryId")]
    public long PreferenceEntryId { get; set; }

    [ProtoMember(4, Name = "userId")]
    public long UserId
    {
      // An absent user id reads as 0, so a real 0 can only be told apart from unset through
      // ShouldSerializeUserId.
      get => this.__pbn__UserId ?? 0L;
      set => this.__pbn__UserId = new long?(value);
    }

    public bool ShouldSerializeUserId() => this.__pbn__UserId.HasValue;

    public void ResetUserId() => this.__pbn__UserId = new long?();

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    /// <summary>
    /// UserId and the payload type are not logged; only the list name and entry id reach the
    /// builder.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<string>(this.Name, nameof (Name)).Property<long>(this.PreferenceEntryId, nameof (PreferenceEntryId));
  }
}
