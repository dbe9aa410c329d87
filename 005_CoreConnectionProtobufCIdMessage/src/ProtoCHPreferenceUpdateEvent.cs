/*
 * Announces a change to a named preference, carrying the preference name, the action taken and an
 * optional user id. Like the list update event, it keeps the payload type and user id in nullable
 * fields, so they are encoded only once set. Name and action are required.
 */
#nullable disable
using ProtoBuf;
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHPreferenceUpdateEvent : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    private long? __pbn__UserId;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_PREFERENCE_UPDATE_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_PREFERENCE_UPDATE_EVENT;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsRequired = true, Name = "name")]
    public string Name { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "action")]
    public ProtoCHPreferenceUpdateAction Action { get; set; } = ProtoCHPreferenceUpdateAction.STORE_PREFERENCE;

    [ProtoMember(4, Name = "userId")]
    public long UserId
    {
      // Reads 0 when field 4 was absent. ResetUserId restores that unset state, after which
      // ShouldSerializeUserId returns false.
      get => this.__pbn__UserId ?? 0L;
      set => this.__pbn__UserId = new long?(value);
    }

    public bool ShouldSerializeUserId() => this.__pbn__UserId.HasValue;

    public void ResetUserId() => this.__pbn__UserId = new long?();

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    /// <summary>
    /// Logs Name and Action only; UserId and the payload type are not passed to the builder.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<string>(this.Name, nameof (Name)).Property<ProtoCHPreferenceUpdateAction>(this.Action, nameof (Action));
  }
}
