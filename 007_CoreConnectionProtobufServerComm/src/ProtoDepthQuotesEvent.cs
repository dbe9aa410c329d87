/*
 * Holds a depth update as a protobuf-net contract made of two lists: new quote entries and deleted
 * quote entries. The payload type reads as PROTO_DEPTH_QUOTES_EVENT until it is set, and it is
 * written only once assigned. Both lists are getter-only, so decoding fills the existing
 * instances.
 */
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  using global::ProtoBuf;

  [ProtoContract]
  public class ProtoDepthQuotesEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_DEPTH_QUOTES_EVENT)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        var current = __pbn__PayloadType;
        // An explicit assignment, even of PROTO_DEPTH_QUOTES_EVENT itself, makes
        // ShouldSerializePayloadType return true.
        return (current.HasValue ? current.GetValueOrDefault() : ProtoCSPayloadType.PROTO_DEPTH_QUOTES_EVENT);
      }
      set
      {
        __pbn__PayloadType = value;
      }
    }
    public bool ShouldSerializePayloadType()
    {
      return __pbn__PayloadType != null;
    }
    public void ResetPayloadType()
    {
      __pbn__PayloadType = null;
    }

    [ProtoMember(2, Name = "newQuote")]
    public List<ProtoNewDepthQuote> NewQuote { get; }
      = new List<ProtoNewDepthQuote>();

    [ProtoMember(3, Name = "deletedQuote")]
    public List<ProtoDeletedDepthQuote> DeletedQuote { get; }
      = new List<ProtoDeletedDepthQuote>();

    /// <summary>
    /// Deletions are logged before additions, without the condensed option that ProtoDepthEvent
    /// uses. PayloadType is not logged.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder
        .ListProperty(DeletedQuote, nameof(DeletedQuote))
        .ListProperty(NewQuote, nameof(NewQuote));

    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }
}
