/*
 * Describes one depth level as a protobuf-net message: a required volume and optional bid and ask
 * prices. Each price is stored as a nullable, so an unset price differs from a price of zero. Log
 * reports each price with its presence flag.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
   [global::ProtoBuf.ProtoContract()]
  public class ProtoDepthSnapshotEntry : IExtensible, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// TwosComplement writes the unsigned value as a plain varint, not ZigZag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"volume", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Volume { get; set; }

    private ulong? __pbn__Bid;
    [global::ProtoBuf.ProtoMember(4, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Bid
    {
      get { return __pbn__Bid ?? default(ulong); }
      set { __pbn__Bid = value; }
    }
    /// <summary>
    /// Example: a fresh entry reads Bid as 0 and this returns false, so tag 4 is skipped. After Bid
    /// = 0 it returns true, and a zero is written.
    /// </summary>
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

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(Ask, ShouldSerializeAsk(), nameof(Ask)).Property(Bid, ShouldSerializeBid(), nameof(Bid)).Property(Volume, nameof(Volume));
    }
  }
}
