/*
 * Represents one quote in a snapshot as a protobuf-net message: a required volume, feed id and
 * quote id, plus an optional locked volume, bid, ask and full-amount flag. The optional members
 * keep nullable backing fields, so a 0 or false can be sent on purpose and told apart from a value
 * never set. Log reports each field alphabetically and passes presence flags for the optional
 * ones.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
   [global::ProtoBuf.ProtoContract()]
  public class ProtoQuoteSnapshotEntry : IExtensible, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"volume", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Volume { get; set; }

    /// <summary>
    /// LockedVolume sits at tag 2, between the two required ulongs. As with Bid and Ask, an unset
    /// value reads as 0 and is left off the wire.
    /// </summary>
    private ulong? __pbn__LockedVolume;
    [global::ProtoBuf.ProtoMember(2, Name=@"lockedVolume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong LockedVolume
    {
      get { return __pbn__LockedVolume ?? default(ulong); }
      set { __pbn__LockedVolume = value; }
    }
    public bool ShouldSerializeLockedVolume()
    {
        return __pbn__LockedVolume != null;
    }

    public void ResetLockedVolume()
    {
        __pbn__LockedVolume = null;
    }

    /// <summary>
    /// FeedId, like Volume, is a required ulong encoded as a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"feedId", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong FeedId { get; set; }

    private ulong? __pbn__Bid;
    [global::ProtoBuf.ProtoMember(4, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Bid
    {
      get { return __pbn__Bid ?? default(ulong); }
      set { __pbn__Bid = value; }
    }
    public bool ShouldSerializeBid()
    {
        return __pbn__Bid != null;
    }

    public void ResetBid()
    {
        __pbn__Bid = null;
    }

    private ulong? __pbn__Ask;
    [global::ProtoBuf.ProtoMember(5, Name=@"ask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Ask
    {
      get { return __pbn__Ask ?? default(ulong); }
      set { __pbn__Ask = value; }
    }
    public bool ShouldSerializeAsk()
    {
        return __pbn__Ask != null;
    }

    public void ResetAsk()
    {
        __pbn__Ask = null;
    }

    /// <summary>
    /// QuoteId is required here, unlike in ProtoNewDepthQuote. It has no presence tracking and is
    /// passed to Log without a flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"quoteId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string QuoteId { get; set; }

    /// <summary>
    /// This has three states: absent, false or true. IsFullAmount reads false for both absent and
    /// false, so callers that need the difference check ShouldSerializeIsFullAmount.
    /// </summary>
    private bool? __pbn__IsFullAmount;
    [global::ProtoBuf.ProtoMember(7, Name=@"isFullAmount")]
    public bool IsFullAmount
    {
      get { return __pbn__IsFullAmount ?? default(bool); }
      set { __pbn__IsFullAmount = value; }
    }
    public bool ShouldSerializeIsFullAmount()
    {
        return __pbn__IsFullAmount != null;
    }

    public void ResetIsFullAmount()
    {
        __pbn__IsFullAmount = null;
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(Ask, ShouldSerializeAsk(), nameof(Ask)).Property(Bid, ShouldSerializeBid(), nameof(Bid)).Property(FeedId, nameof(FeedId)).Property(IsFullAmount, ShouldSerializeIsFullAmount(), nameof(IsFullAmount)).Property(LockedVolume, ShouldSerializeLockedVolume(), nameof(LockedVolume)).Property(QuoteId, nameof(QuoteId)).Property(Volume, nameof(Volume));
    }
  }
}
