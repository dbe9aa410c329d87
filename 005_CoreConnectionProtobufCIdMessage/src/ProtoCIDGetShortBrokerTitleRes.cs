/*
 * Response carrying a repeated field of ProtoCIDShortBrokerTitle messages. The payload type falls
 * back to the response constant when unassigned, and Log forwards the list to ListProperty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCIDGetShortBrokerTitleRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    [ProtoMember(1, Name = @"payloadType")]
    [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_SHORT_BROKER_TITLE_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_SHORT_BROKER_TITLE_RES;
      set => this.__pbn__PayloadType = value;
    }
    /// <summary>
    /// This is true only after an explicit assignment, even if the assigned value equals the
    /// default constant.
    /// </summary>
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    /// <summary>
    /// The list is getter-only and pre-initialised, so code fills it with Add rather than by
    /// assignment. Each element is serialized as its own field-2 entry, and zero elements write
    /// nothing.
    /// </summary>
    [ProtoMember(2, Name = @"shortBrokerTitle")]
    public List<ProtoCIDShortBrokerTitle> ShortBrokerTitle { get; } = new List<ProtoCIDShortBrokerTitle>();

    public void Log(IProtoLogBuilder builder)
    {
      builder.ListProperty(this.ShortBrokerTitle, nameof (this.ShortBrokerTitle));
    }

    uint IHasPayloadType.PayloadType => checked((uint) this.PayloadType);
  }
}
