/*
 * Defines the protobuf-net request and response for fetching a user's anonym history. The request
 * names the user by a required long id. The response returns two repeated lists, one of history
 * entries and one of marketing links. Both messages keep their payload type in a nullable field
 * that falls back to their own enum value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

#nullable disable
namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCIDManagerGetAnonymHistoryReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CID_MANAGER_GET_ANONYM_HISTORY_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GET_ANONYM_HISTORY_REQ;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    /// <summary>
    /// A required long, so protobuf-net writes it even when it is 0.
    /// </summary>
    [ProtoMember(2, Name = "userId", IsRequired = true)]
    public long UserId { get; set; }

    public void Log(IProtoLogBuilder builder) => builder.Property(UserId, nameof (UserId));

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }

  [ProtoContract]
  public class ProtoCIDManagerGetAnonymHistoryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CID_MANAGER_GET_ANONYM_HISTORY_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GET_ANONYM_HISTORY_RES;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = "anonymHistory")]
    public List<ProtoCIDAnonymHistory> AnonymHistory { get; } = new List<ProtoCIDAnonymHistory>();

    [ProtoMember(3, Name = "marketingLink")]
    public List<ProtoCIDMarketingLink> MarketingLink { get; } = new List<ProtoCIDMarketingLink>();

    public void Log(IProtoLogBuilder builder)
      => builder.ListProperty(AnonymHistory, nameof (AnonymHistory), ListPropertyOptions.None).ListProperty(MarketingLink, nameof (MarketingLink), ListPropertyOptions.None);

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
