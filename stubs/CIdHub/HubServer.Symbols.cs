// Stand-in for the trading server's market data (part of the hub stand-in, see HubServer.cs): asset classes, symbol
// categories, assets and symbols from the command line (--symbol NAME:PRICE:DIGITS:CLASS, repeatable; else the same
// lines from the file symbols.txt beside the program), spot prices that move by a seeded random walk (one step a second, pushed as ProtoSpotEvent to the
// connections subscribed to the symbol), and bars computed from the same walk (two days of one-minute history before
// the start, then the live steps). Prices on the wire are whole hundred-thousandths (QuotesUpdatingService.PriceScale).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        private const double PriceScale = 100000;
        private const int Seed = 7;
        private static readonly string[] AssetClassNames = { "Forex", "Metals", "Indices", "Crypto" };

        /// <summary>A symbol of the stand-in and its walk: (time, bid) points, oldest first.</summary>
        internal sealed class MarketSymbol
        {
            public long Id;
            public string Name;
            public int Digits;
            public int AssetClassId;
            public double Spread;
            public double Step;
            public Random Walk;
            public readonly List<(DateTime Time, double Bid)> Points = new List<(DateTime, double)>();
            public double Bid => Points[^1].Bid;
            public double Ask => Math.Round(Bid + Spread, Digits);
        }

        public sealed partial class Session
        {
            /// <summary>The symbols whose spot events this connection takes.</summary>
            public readonly HashSet<long> SpotSubscriptions = new HashSet<long>();

            /// <summary>The symbols whose depth this connection takes, with the entry ids it last got.</summary>
            public readonly Dictionary<long, ulong[]> DepthSubscriptions = new Dictionary<long, ulong[]>();
        }

        private readonly List<MarketSymbol> _market = new List<MarketSymbol>();
        private Timer _ticker;

        /// <summary>Adds a symbol of the asset class (Forex, Metals, Indices, Crypto) that starts at the price.</summary>
        public long AddSymbol(string name, double price, int digits, string assetClass)
        {
            lock (_lock)
                return AddMarketSymbol(name, price, digits, Math.Max(1, Array.IndexOf(AssetClassNames, assetClass) + 1)).Id;
        }

        private MarketSymbol AddMarketSymbol(string name, double price, int digits, int assetClassId)
        {
            var pip = Math.Pow(10, -Math.Max(digits - 1, 0));
            var symbol = new MarketSymbol
            {
                Id = _market.Count + 1, Name = name, Digits = digits, AssetClassId = assetClassId, Spread = 2 * pip, Step = 3 * pip,
                Walk = new Random(Seed * 1000 + _market.Count)
            };
            // Two days of history, one point a minute, walked back from the start price: the quotes start at the price given.
            var start = DateTime.UtcNow.AddDays(-2);
            start = new DateTime(start.Ticks - start.Ticks % TimeSpan.TicksPerMinute, DateTimeKind.Utc);
            var times = new List<DateTime>();
            var bids = new List<double> { Math.Round(price, digits) };
            for (var time = start; time < DateTime.UtcNow; time = time.AddMinutes(1))
            {
                times.Add(time);
                bids.Add(NextPrice(symbol, bids[^1]));
            }
            bids.Reverse();
            symbol.Points.AddRange(times.Select((time, minute) => (time, bids[minute])));
            symbol.Points.Add((DateTime.UtcNow, bids[^1]));
            _market.Add(symbol);
            return symbol;
        }

        private static double NextPrice(MarketSymbol symbol, double bid) =>
            Math.Max(symbol.Step, Math.Round(bid + (symbol.Walk.Next(3) - 1) * symbol.Step, symbol.Digits));

        /// <summary>The symbols, those of symbols.txt when none was added.</summary>
        private List<MarketSymbol> Market
        {
            get
            {
                if (_market.Count == 0)
                {
                    foreach (var line in System.IO.File.ReadAllLines(System.IO.Path.Combine(AppContext.BaseDirectory, "symbols.txt")))
                        if (line.Split(':') is { Length: 4 } f)
                            AddMarketSymbol(f[0], double.Parse(f[1], System.Globalization.CultureInfo.InvariantCulture), int.Parse(f[2]),
                                Math.Max(1, Array.IndexOf(AssetClassNames, f[3]) + 1));
                }
                _ticker ??= new Timer(_ => Tick(), null, 1000, 1000);
                return _market;
            }
        }

        /// <summary>The current bid and ask of a symbol (for the other areas: orders fill at these).</summary>
        public (double Bid, double Ask) SpotPrice(long symbolId)
        {
            var symbol = Market.FirstOrDefault(s => s.Id == symbolId) ?? throw new KeyNotFoundException($"No symbol {symbolId}");
            return (symbol.Bid, symbol.Ask);
        }

        /// <summary>The id of the symbol of that name (null: none).</summary>
        internal long? SymbolIdByName(string name) => Market.FirstOrDefault(s => s.Name == name)?.Id;

        /// <summary>One step of every symbol's walk; subscribed connections get the new prices.</summary>
        private void Tick()
        {
            lock (_lock)
            {
                var now = DateTime.UtcNow;
                foreach (var symbol in _market)
                {
                    symbol.Points.Add((now, NextPrice(symbol, symbol.Bid)));
                    foreach (var session in Sessions.Where(s => s.Account != null && s.SpotSubscriptions.Contains(symbol.Id)))
                        session.Push(Spot(symbol));
                    foreach (var session in Sessions.Where(s => s.Account != null && s.DepthSubscriptions.ContainsKey(symbol.Id)))
                        session.Push(Depth(session, symbol));
                }
            }
        }

        private static ulong Wire(double price) => (ulong) Math.Round(price * PriceScale);

        /// <summary>The symbol's spot event: bid, ask, the day's high and low and the previous day's close.</summary>
        private static ProtoSpotEvent Spot(MarketSymbol symbol)
        {
            var dayStart = DateTime.UtcNow.Date;
            var today = symbol.Points.Where(p => p.Time >= dayStart).Select(p => p.Bid).DefaultIfEmpty(symbol.Bid).ToList();
            var close = symbol.Points.LastOrDefault(p => p.Time < dayStart).Bid;
            var spot = new ProtoSpotEvent
            {
                SymbolId = symbol.Id, Bid = Wire(symbol.Bid), Ask = Wire(symbol.Ask), High = Wire(today.Max()), Low = Wire(today.Min()),
                Timestamp = new DateTimeOffset(symbol.Points[^1].Time).ToUnixTimeMilliseconds()
            };
            if (close > 0)
                spot.SessionClose = Wire(close);
            return spot;
        }

        private IHasPayloadType Handle(Session session, ProtoAssetClassListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var reply = new ProtoAssetClassListRes();
            reply.AssetClass.AddRange(AssetClassNames.Select((name, i) => new ProtoAssetClass { Id = i + 1, Name = name, SortingNumber = i + 1, DefaultLots = i == 0 }));
            return reply;
        }

        /// <summary>One category an asset class, of the same id and name.</summary>
        private IHasPayloadType Handle(Session session, ProtoSymbolCategoryListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var reply = new ProtoSymbolCategoryListRes();
            reply.Categories.AddRange(AssetClassNames.Select((name, i) => new ProtoSymbolCategory
                { Id = i + 1, AssetClassId = i + 1, Name = name, SortingNumber = i + 1, Expanded = true, IsDefault = i == 0, IsDomEnabled = true }));
            return reply;
        }

        /// <summary>The assets the symbols' names make: the first and the rest (or the last three letters of a currency pair).</summary>
        private IHasPayloadType Handle(Session session, ProtoAssetListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var reply = new ProtoAssetListRes();
            reply.Asset.AddRange(Market.SelectMany(AssetNames).Distinct().Select(AssetOf));
            return reply;
        }

        private static IEnumerable<string> AssetNames(MarketSymbol symbol) =>
            symbol.Name.Length == 6 ? new[] { symbol.Name[..3], symbol.Name[3..] } : new[] { symbol.Name, "USD" };

        private static ProtoAsset AssetOf(string name) => new ProtoAsset
            { AssetId = Math.Abs(name.GetHashCode(StringComparison.Ordinal)) % 100000 + 1, Name = name, DisplayName = name, Description = name, Digits = 2, Depositable = name == "USD" };

        private IHasPayloadType Handle(Session session, ProtoLightSymbolListReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var reply = new ProtoLightSymbolListRes();
            // The first four symbols are the popular markets (the server's favourites).
            reply.Symbol.AddRange(Market.Select(s => new ProtoLightSymbol
                { Id = s.Id, Name = s.Name, Description = Description(s), SymbolCategoryId = s.AssetClassId, SortingNumber = s.Id, Enabled = true, Favorite = s.Id <= 4 }));
            return reply;
        }

        /// <summary>Symbols whose market is closed now (--closed): their one session opens an hour from now, for an hour.</summary>
        public HashSet<string> ClosedMarkets { get; } = new HashSet<string>();

        /// <summary>The hour that starts an hour from now, in seconds of the UTC week from Sunday (the schedule's form).</summary>
        private static ProtoInterval NextHour()
        {
            const int week = 7 * 24 * 3600;
            var now = DateTime.UtcNow;
            var start = ((int)(now - now.Date.AddDays(-(int)now.DayOfWeek)).TotalSeconds + 3600) % week;
            return new ProtoInterval { StartSecond = (uint)start, EndSecond = (uint)Math.Min(start + 3600, week - 1) };
        }

        private static string Description(MarketSymbol symbol) => symbol.Name.Length == 6 ? $"{symbol.Name[..3]} vs {symbol.Name[3..]}" : symbol.Name;

        private IHasPayloadType Handle(Session session, ProtoSymbolByIdReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var reply = new ProtoSymbolByIdRes();
            foreach (var symbol in request.SymbolId.Select(id => Market.FirstOrDefault(s => s.Id == id)).Where(s => s != null))
            {
                var names = AssetNames(symbol).ToArray();
                var lotSize = symbol.AssetClassId == 1 ? 100000 : 1;
                var full = new ProtoSymbol
                {
                    SymbolId = symbol.Id, Name = symbol.Name, Digits = symbol.Digits, PipPosition = Math.Max(symbol.Digits - 1, 0), Enabled = true,
                    Description = Description(symbol), SymbolCategoryId = symbol.AssetClassId, Favorite = symbol.Id <= 4, SortingNumber = symbol.Id,
                    // Volumes in hundredths of a unit.
                    // The least volume is the step: a hundredth of a lot, at least one unit.
                    MinVolume = Math.Max(lotSize / 100, 1) * 100, MaxVolume = 10000L * lotSize * 100, StepVolume = Math.Max(lotSize / 100, 1) * 100, LotSize = lotSize * 100L,
                    EnableTrading = true, EnableShortSelling = true, BaseAssetId = AssetOf(names[0]).AssetId, QuoteAssetId = AssetOf(names[1]).AssetId,
                    UtcLastUpdateTimestamp = new DateTimeOffset(DateTime.UtcNow.Date).ToUnixTimeMilliseconds()
                };
                full.Schedule.Add(ClosedMarkets.Contains(symbol.Name) ? NextHour() : new ProtoInterval { StartSecond = 0, EndSecond = 7 * 24 * 3600 - 1 });
                reply.Symbol.Add(full);
            }
            return reply;
        }

        /// <summary>Subscribes; the symbols' current prices follow at once as spot events.</summary>
        private IHasPayloadType Handle(Session session, ProtoSubscribeSpotQuotesReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var symbols = request.SymbolId.Select(id => Market.FirstOrDefault(s => s.Id == id)).Where(s => s != null).ToList();
            session.SpotSubscriptions.UnionWith(symbols.Select(s => s.Id));
            var events = symbols.Select(Spot).ToList();
            ThreadPool.QueueUserWorkItem(_ => { Thread.Sleep(20); foreach (var spot in events) session.Push(spot); });
            return new ProtoSubscribeSpotQuotesRes();
        }

        /// <summary>
        /// The symbol's depth: five levels a side around the current bid and ask, one step apart, sizes growing away from
        /// the price; it replaces the entries this connection got before (their ids are deleted). Sizes in hundredths.
        /// </summary>
        private static ProtoDepthEvent Depth(Session session, MarketSymbol symbol)
        {
            var depth = new ProtoDepthEvent { SymbolId = (ulong) symbol.Id, DeletedQuotes = session.DepthSubscriptions[symbol.Id] };
            var baseId = (ulong) symbol.Points.Count * 10;
            for (var level = 0; level < 5; level++)
            {
                var size = (ulong) ((level + 1) * 100000 * 100);
                depth.NewQuotes.Add(new ProtoDepthQuote { Id = baseId + (ulong) level, Bid = Wire(symbol.Bid - level * symbol.Step), Size = size });
                depth.NewQuotes.Add(new ProtoDepthQuote { Id = baseId + 5 + (ulong) level, Ask = Wire(symbol.Ask + level * symbol.Step), Size = size });
            }
            session.DepthSubscriptions[symbol.Id] = depth.NewQuotes.Select(q => q.Id).ToArray();
            return depth;
        }

        /// <summary>Subscribes to the symbols' depth; the current depth follows at once.</summary>
        private IHasPayloadType Handle(Session session, ProtoSubscribeDepthQuotesReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var symbols = (request.SymbolId ?? Array.Empty<long>()).Select(id => Market.FirstOrDefault(s => s.Id == id)).Where(s => s != null).ToList();
            foreach (var symbol in symbols)
                session.DepthSubscriptions[symbol.Id] = session.DepthSubscriptions.GetValueOrDefault(symbol.Id) ?? Array.Empty<ulong>();
            // The first depth is made when it is sent, under the lock as a tick's is: made here and sent later, a tick's depth
            // that deletes its entries could reach the connection before it, and its entries would stay.
            ThreadPool.QueueUserWorkItem(_ => { Thread.Sleep(20); lock (_lock) foreach (var symbol in symbols.Where(s => session.DepthSubscriptions.ContainsKey(s.Id))) session.Push(Depth(session, symbol)); });
            return new ProtoSubscribeDepthQuotesRes();
        }

        private IHasPayloadType Handle(Session session, ProtoUnsubscribeDepthQuotesReq request)
        {
            foreach (var id in request.SymbolId ?? Array.Empty<long>())
                session.DepthSubscriptions.Remove(id);
            return new ProtoUnsubscribeDepthQuotesRes();
        }

        /// <summary>The symbol's description: its name, asset class and price digits, written out as HTML.</summary>
        private IHasPayloadType Handle(Session session, ProtoGetSymbolDescriptionReq request)
        {
            if (session.Account == null)
                return NotSignedIn();
            var symbol = Market.FirstOrDefault(s => s.Id == request.SymbolId);
            return new ProtoGetSymbolDescriptionRes
            {
                SymbolDescription = symbol == null ? null : new ProtoSymbolDescription
                {
                    SymbolId = symbol.Id,
                    LongDescription = $"<p><b>{symbol.Name}</b>: {Description(symbol)}, {AssetClassNames[symbol.AssetClassId - 1]}, quoted with {symbol.Digits} digits.</p>"
                }
            };
        }

        private IHasPayloadType Handle(Session session, ProtoUnsubscribeSpotQuotesReq request)
        {
            session.SpotSubscriptions.ExceptWith(request.SymbolId);
            return new ProtoUnsubscribeSpotQuotesRes();
        }
    }
}
