/*
 * Announces a new depth quote as a protobuf-net message: a required id, symbol id and volume, with
 * optional bid, ask and quote id held in nullable backing fields. Each optional member reads as 0
 * or "" when unset and is written only when its ShouldSerialize method returns true. Log reports
 * the fields alphabetically, with presence flags for the optional ones.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
   [global::ProtoBuf.ProtoContract()]
  public class ProtoNewDepthQuote : IExtensible, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default, IsRequired = true)]
    public string Id { get; set; }

    [global::ProtoBuf.ProtoMember(2, Name=@"symbolId", IsRequired = true)]
    public long SymbolId { get; set; }

    /// <summary>
    /// Volume, Bid and Ask use TwosComplement, the plain varint encoding, not ZigZag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"volume", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Volume { get; set; }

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
    /// <summary>
    /// Example: Ask = 0 makes this true and writes tag 5 with 0. ResetAsk makes it false again.
    /// </summary>
    public bool ShouldSerializeAsk()
    {
        return __pbn__Ask != null;
    }

    public void ResetAsk()
    {
        __pbn__Ask = null;
    }

    /// <summary>
    /// QuoteId is optional, while Id is required. An unset QuoteId reads as "" just like an
    /// explicitly empty one, so use ShouldSerializeQuoteId to tell them apart.
    /// </summary>
    private string __pbn__QuoteId;
    [global::ProtoBuf.ProtoMember(6, Name=@"quoteId", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string QuoteId
    {
      get { return __pbn__QuoteId ?? ""; }
      set { __pbn__QuoteId = value; }
    }
    public bool ShouldSerializeQuoteId()
    {
        return __pbn__QuoteId != null;
    }

    public void ResetQuoteId()
    {
        __pbn__QuoteId = null;
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(Ask, ShouldSerializeAsk(), nameof(Ask)).Property(Bid, ShouldSerializeBid(), nameof(Bid)).Property(Id, nameof(Id)).Property(QuoteId, ShouldSerializeQuoteId(), nameof(QuoteId)).Property(SymbolId, nameof(SymbolId)).Property(Volume, nameof(Volume));
    }
  }
}
