/*
 * Holds one symbol's market snapshot as a protobuf-net contract: bid, ask, high, low and
 * session-close values, a timestamp, a gap flag, and lists of trendbars, tickbars and depth
 * quotes. SymbolId is a plain required property. Every other scalar keeps a nullable backing field
 * whose null means unset; the getter then returns zero or false, and the matching ShouldSerialize
 * method returns false so protobuf-net omits the field. Reset methods put a field back into that
 * unset state. Log reports each scalar together with its presence flag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  using global::ProtoBuf;

  [ProtoContract]
  public class ProtoSpotEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    /// <summary>
    /// Stores wire fields unknown to this contract; it is created lazily through
    /// GetExtensionObject.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;
    private ulong? __pbn__Bid;
    private ulong? __pbn__Ask;
    private ulong? __pbn__High;
    private ulong? __pbn__Low;
    private ulong? __pbn__SessionClose;
    private long? __pbn__Timestamp;
    private bool? __pbn__HasGap;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_SPOT_EVENT)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        var current = __pbn__PayloadType;
        // An unset payload type reads as PROTO_SPOT_EVENT, matching the DefaultValue attribute,
        // but it is written only after an explicit assignment.
        return (current.HasValue ? current.GetValueOrDefault() : ProtoCSPayloadType.PROTO_SPOT_EVENT);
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

    /// <summary>
    /// Because the field is required, protobuf-net writes it even when it is zero. It has no
    /// presence flag, so a zero cannot be told apart from an unset value. Note that it is signed
    /// here but ulong in ProtoDepthEvent.
    /// </summary>
    [ProtoMember(2, Name = "symbolId", IsRequired = true)]
    public long SymbolId { get; set; }

    [ProtoMember(3, Name = "bid")]
    public ulong Bid
    {
      get
      {
        // An unset bid reads as 0, the same as a sent zero; only ShouldSerializeBid tells the two
        // apart. Ask, High, Low and SessionClose follow the same pattern.
        return __pbn__Bid ?? default(ulong);
      }
      set
      {
        __pbn__Bid = value;
      }
    }
    public bool ShouldSerializeBid()
    {
      return __pbn__Bid != null;
    }
    public void ResetBid()
    {
      __pbn__Bid = null;
    }

    [ProtoMember(4, Name = "ask")]
    public ulong Ask
    {
      get
      {
        return __pbn__Ask ?? default(ulong);
      }
      set
      {
        __pbn__Ask = value;
      }
    }
    public bool ShouldSerializeAsk()
    {
      return __pbn__Ask != null;
    }
    public void ResetAsk()
    {
      __pbn__Ask = null;
    }

    [ProtoMember(5, Name = "high")]
    public ulong High
    {
      get
      {
        return __pbn__High ?? default(ulong);
      }
      set
      {
        __pbn__High = value;
      }
    }
    public bool ShouldSerializeHigh()
    {
      return __pbn__High != null;
    }
    public void ResetHigh()
    {
      __pbn__High = null;
    }

    [ProtoMember(6, Name = "low")]
    public ulong Low
    {
      get
      {
        return __pbn__Low ?? default(ulong);
      }
      set
      {
        __pbn__Low = value;
      }
    }
    public bool ShouldSerializeLow()
    {
      return __pbn__Low != null;
    }
    public void ResetLow()
    {
      __pbn__Low = null;
    }

    [ProtoMember(7, Name = "sessionClose")]
    public ulong SessionClose
    {
      get
      {
        return __pbn__SessionClose ?? default(ulong);
      }
      set
      {
        __pbn__SessionClose = value;
      }
    }
    public bool ShouldSerializeSessionClose()
    {
      return __pbn__SessionClose != null;
    }
    public void ResetSessionClose()
    {
      __pbn__SessionClose = null;
    }

    /// <summary>
    /// These lists are getter-only, so decoding appends into these instances, and empty lists are
    /// not written.
    /// </summary>
    [ProtoMember(8, Name = "trendbar")]
    public List<ProtoTrendbar> Trendbar { get; }
      = new List<ProtoTrendbar>();

    /// <summary>
    /// Unlike the unsigned value fields, this one is a signed 64-bit number, and Log passes it to
    /// TimestampProperty rather than Property.
    /// </summary>
    [ProtoMember(9, Name = "timestamp")]
    public long Timestamp
    {
      get
      {
        return __pbn__Timestamp ?? default(long);
      }
      set
      {
        __pbn__Timestamp = value;
      }
    }
    public bool ShouldSerializeTimestamp()
    {
      return __pbn__Timestamp != null;
    }
    public void ResetTimestamp()
    {
      __pbn__Timestamp = null;
    }

    [ProtoMember(10, Name = "tickbar")]
    public List<ProtoTickbar> Tickbar { get; }
      = new List<ProtoTickbar>();

    [ProtoMember(11, Name = "depth")]
    public List<ProtoDepthQuote> Depth { get; }
      = new List<ProtoDepthQuote>();

    [ProtoMember(12, Name = "hasGap")]
    public bool HasGap
    {
      get
      {
        // An unset flag reads as false; ShouldSerializeHasGap separates it from a false that was
        // actually sent.
        return __pbn__HasGap ?? default(bool);
      }
      set
      {
        __pbn__HasGap = value;
      }
    }
    public bool ShouldSerializeHasGap()
    {
      return __pbn__HasGap != null;
    }
    public void ResetHasGap()
    {
      __pbn__HasGap = null;
    }

    /// <summary>
    /// Fields go to the builder in alphabetical order by name, Ask through Trendbar, not in tag
    /// order. SymbolId is passed without a presence flag because it has none, and PayloadType is
    /// left out.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder
      .Property(Ask, ShouldSerializeAsk(), nameof(Ask))
      .Property(Bid, ShouldSerializeBid(), nameof(Bid))
      .ListProperty(Depth, nameof(Depth))
      .Property(HasGap, ShouldSerializeHasGap(), nameof(HasGap))
      .Property(High, ShouldSerializeHigh(), nameof(High))
      .Property(Low, ShouldSerializeLow(), nameof(Low))
      .Property(SessionClose, ShouldSerializeSessionClose(), nameof(SessionClose))
      .Property(SymbolId, nameof(SymbolId))
      .ListProperty(Tickbar, nameof(Tickbar))
      .TimestampProperty(Timestamp, ShouldSerializeTimestamp(), nameof(Timestamp))
      .ListProperty(Trendbar, nameof(Trendbar));
    }
    /// <summary>
    /// Gives the numeric form of PayloadType, which is the PROTO_SPOT_EVENT number while unset.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }
}
