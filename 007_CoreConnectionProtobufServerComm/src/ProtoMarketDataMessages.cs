// Market-data requests of the trading server that the app sends (symbols, spot subscriptions).
// Field numbers are this program's own choice (part 007 names these messages but ships none of their fields):
// 1 is the payload type, as in every message of the part; 2 the list each message carries. Client and stand-in share them.
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>The light symbols (the symbol tree's entries) of the trader's group.</summary>
    [ProtoContract]
    public class ProtoLightSymbolListReq : IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        public ProtoCSPayloadType PayloadType { get; set; } = ProtoCSPayloadType.PROTO_LIGHT_SYMBOL_LIST_REQ;
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    /// <summary>Reply: the light symbols.</summary>
    [ProtoContract]
    public class ProtoLightSymbolListRes : IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        public ProtoCSPayloadType PayloadType { get; set; } = ProtoCSPayloadType.PROTO_LIGHT_SYMBOL_LIST_RES;
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        [ProtoMember(2, Name = @"symbol")]
        public List<ProtoLightSymbol> Symbol { get; } = new List<ProtoLightSymbol>();
    }

    /// <summary>The full symbols of the ids.</summary>
    [ProtoContract]
    public class ProtoSymbolByIdReq : IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        public ProtoCSPayloadType PayloadType { get; set; } = ProtoCSPayloadType.PROTO_SYMBOL_BY_ID_REQ;
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        [ProtoMember(2, Name = @"symbolId")]
        public List<long> SymbolId { get; } = new List<long>();
    }

    /// <summary>Reply: the full symbols that exist, in the order asked.</summary>
    [ProtoContract]
    public class ProtoSymbolByIdRes : IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        public ProtoCSPayloadType PayloadType { get; set; } = ProtoCSPayloadType.PROTO_SYMBOL_BY_ID_RES;
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        [ProtoMember(2, Name = @"symbol")]
        public List<ProtoSymbol> Symbol { get; } = new List<ProtoSymbol>();
    }

    /// <summary>Starts spot events (ProtoSpotEvent) of the symbols for this connection.</summary>
    [ProtoContract]
    public class ProtoSubscribeSpotQuotesReq : IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        public ProtoCSPayloadType PayloadType { get; set; } = ProtoCSPayloadType.PROTO_SUBSCRIBE_SPOT_QUOTES_REQ;
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        [ProtoMember(2, Name = @"symbolId")]
        public List<long> SymbolId { get; } = new List<long>();
    }

    /// <summary>Reply: subscribed; the first spot event of each symbol follows.</summary>
    [ProtoContract]
    public class ProtoSubscribeSpotQuotesRes : IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        public ProtoCSPayloadType PayloadType { get; set; } = ProtoCSPayloadType.PROTO_SUBSCRIBE_SPOT_QUOTES_RES;
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    /// <summary>Stops the spot events of the symbols.</summary>
    [ProtoContract]
    public class ProtoUnsubscribeSpotQuotesReq : IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        public ProtoCSPayloadType PayloadType { get; set; } = ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SPOT_QUOTES_REQ;
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        [ProtoMember(2, Name = @"symbolId")]
        public List<long> SymbolId { get; } = new List<long>();
    }

    /// <summary>Reply: unsubscribed.</summary>
    [ProtoContract]
    public class ProtoUnsubscribeSpotQuotesRes : IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        public ProtoCSPayloadType PayloadType { get; set; } = ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SPOT_QUOTES_RES;
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
