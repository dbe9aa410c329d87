/*
 * Holds a depth update for one symbol as a protobuf-net contract: depth quote entries to add,
 * packed ids of quotes to remove, and a timestamp tail. Each optional scalar keeps its value in a
 * nullable backing field, where null means never set or reset. In that case the getter returns a
 * default and the matching ShouldSerialize method returns false, so protobuf-net leaves the field
 * out. Log passes the same presence flags to the log builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  using global::ProtoBuf;

  [ProtoContract]
  public class ProtoDepthEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    /// <summary>
    /// Holds wire fields that have no member in this contract; protobuf-net creates it on demand
    /// through GetExtensionObject.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;
    private ulong? __pbn__SymbolId;
    private uint? __pbn__TailOfTimestamp;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_DEPTH_EVENT)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        var current = __pbn__PayloadType;
        // An unset payload type reads as PROTO_DEPTH_EVENT, matching the DefaultValue attribute.
        // Assigning any value, even that same one, makes ShouldSerializePayloadType return true.
        return (current.HasValue ? current.GetValueOrDefault() : ProtoCSPayloadType.PROTO_DEPTH_EVENT);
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

    [ProtoMember(2, Name = "symbolId")]
    public ulong SymbolId
    {
      get
      {
        return __pbn__SymbolId ?? default(ulong);
      }
      set
      {
        __pbn__SymbolId = value;
      }
    }
    public bool ShouldSerializeSymbolId()
    {
      return __pbn__SymbolId != null;
    }
    public void ResetSymbolId()
    {
      __pbn__SymbolId = null;
    }

    /// <summary>
    /// This list is getter-only, so decoding appends items to this instance rather than replacing
    /// it; an empty list writes nothing.
    /// </summary>
    [ProtoMember(3, Name = "newQuotes")]
    public List<ProtoDepthQuote> NewQuotes { get; }
      = new List<ProtoDepthQuote>();

    /// <summary>
    /// Packed encoding writes all ids as one length-delimited block. The array stays null until it
    /// is assigned or decoded.
    /// </summary>
    [ProtoMember(4, Name = "deletedQuotes", IsPacked = true)]
    public ulong[] DeletedQuotes { get; set; }

    [ProtoMember(5, Name = "tailOfTimestamp")]
    public uint TailOfTimestamp
    {
      get
      {
        return __pbn__TailOfTimestamp ?? default(uint);
      }
      set
      {
        __pbn__TailOfTimestamp = value;
      }
    }
    public bool ShouldSerializeTailOfTimestamp()
    {
      return __pbn__TailOfTimestamp != null;
    }
    public void ResetTailOfTimestamp()
    {
      __pbn__TailOfTimestamp = null;
    }

    /// <summary>
    /// Gives callers using IHasPayloadType the numeric enum value, which is the PROTO_DEPTH_EVENT
    /// number while unset.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// PayloadType is not logged. Each scalar is passed with its presence flag next to its value,
    /// and both lists use the condensed option.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger
        .Property(SymbolId, ShouldSerializeSymbolId(), nameof(SymbolId))
        .Property(TailOfTimestamp, ShouldSerializeTailOfTimestamp(), nameof(TailOfTimestamp))
        .ListProperty(NewQuotes, nameof(NewQuotes), ListPropertyOptions.Condensed)
        .ListProperty(DeletedQuotes, nameof(DeletedQuotes), ListPropertyOptions.Condensed);
    }
  }
}
