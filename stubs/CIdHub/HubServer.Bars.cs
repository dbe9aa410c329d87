// Stand-in for the trading server's trend bars (part of the hub stand-in, see HubServer.cs and HubServer.Symbols.cs):
// the bars of a symbol for a period and a time range, computed from the symbol's price walk. A bar's length in minutes
// is the period's value (see ProtoTrendbarPeriod); bars start at whole multiples of that length since the Unix epoch.
using System;
using System.Linq;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        /// <summary>The bars whose prices fall in [from, to); with a count, the latest that many of them.</summary>
        private IHasPayloadType Handle(Session session, ProtoGetTrendbarsReq request)
        {
            var symbol = Market.FirstOrDefault(s => s.Id == request.SymbolId);
            if (symbol == null)
                return Error("SYMBOL_NOT_FOUND", $"No symbol {request.SymbolId}");
            var length = TimeSpan.FromMinutes((int) request.Period).Ticks;
            var from = DateTimeOffset.FromUnixTimeMilliseconds(request.FromTimestamp).UtcDateTime;
            var to = DateTimeOffset.FromUnixTimeMilliseconds(request.ToTimestamp).UtcDateTime;
            var bars = symbol.Points.Where(p => p.Time >= from && p.Time < to)
                .GroupBy(p => (p.Time - DateTime.UnixEpoch).Ticks / length)
                .Select(g =>
                {
                    var bids = g.Select(p => Wire(p.Bid)).ToList();
                    var low = bids.Min();
                    return new ProtoTrendbar
                    {
                        Period = request.Period, Volume = bids.Count, Low = (long) low,
                        DeltaOpen = bids[0] - low, DeltaHigh = bids.Max() - low, DeltaClose = bids[^1] - low,
                        UtcTimestampInMinutes = (uint) (g.Key * length / TimeSpan.TicksPerMinute),
                        UtcLastUpdateTimestamp = (ulong) new DateTimeOffset(g.Last().Time).ToUnixTimeMilliseconds()
                    };
                }).ToList();
            var response = new ProtoGetTrendbarsRes
            {
                SymbolId = symbol.Id, Period = request.Period, Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            };
            response.Trendbar.AddRange(request.Count > 0 ? bars.Skip(Math.Max(0, bars.Count - (int) request.Count)) : bars);
            return response;
        }
    }
}
