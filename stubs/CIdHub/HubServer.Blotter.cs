// Stand-in for the hub's market information (part of the hub stand-in, see HubServer.cs): news, economic calendar
// events, chart patterns, Trading Central technical analyses and the traders' buy/sell sentiment, kept in memory from a small file (--feed <file>, see
// LoadFeed) or added by a test. Each answer is the part of that state the request asks for (period, currencies,
// symbols, feed); a sentiment subscription gets the symbol's current split at once and each later change.
// File lines (fields split by '|'; times relative to the start, so a file stays current; '#' starts a comment):
//   news|<minutes from now>|<title>|<summary>|<image url or empty>|<symbols, comma-separated>
//   event|<hours from now>|<currency>|<country>|<name>|<volatility 1-3>|<actual>|<consensus>|<previous>|<unit>   (empty figure: not known)
//   pattern|<symbol>|<pattern>|<direction 1 up, -1 down>|<minutes from now it ended>|<price>
//   sentiment|<symbol>|<buyers' share in percent>
//   target|<symbol>|intraday|short|<minutes from now it was published>|<title>|<summary>|<pivot>|<first support>|<first resistance>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        public sealed partial class Session
        {
            /// <summary>The symbols whose sentiment this connection follows.</summary>
            public readonly HashSet<string> Sentiments = new HashSet<string>();
        }

        private readonly List<ProtoCIDFXStreetNews> _news = new List<ProtoCIDFXStreetNews>();
        private readonly List<ProtoCIDNews> _calendar = new List<ProtoCIDNews>();
        private readonly List<ProtoCIDAutochartist> _patterns = new List<ProtoCIDAutochartist>();
        private readonly Dictionary<string, double> _sentiments = new Dictionary<string, double>();
        private readonly List<ProtoCIDTradingCentral> _targets = new List<ProtoCIDTradingCentral>();

        /// <summary>Reads the file's news, events, patterns and sentiments (format at the top of this file); returns how many lines it took.</summary>
        public int LoadFeed(string path)
        {
            var taken = 0;
            foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                var f = line.Split('|');
                var now = DateTime.UtcNow;
                switch (f[0])
                {
                    case "news" when f.Length >= 6:
                        AddNews(f[2], f[3], now.AddMinutes(Number(f[1]).Value), f[4], f[5].Split(',', StringSplitOptions.RemoveEmptyEntries));
                        break;
                    case "event" when f.Length >= 10:
                        AddCalendarEvent(f[4], f[2], f[3], now.AddHours(Number(f[1]).Value), (int) Number(f[5]).Value, Number(f[6]), Number(f[7]), Number(f[8]), f[9]);
                        break;
                    case "pattern" when f.Length >= 6:
                        AddPattern(f[1], f[2], (int) Number(f[3]).Value, now.AddMinutes(Number(f[4]).Value), Number(f[5]).Value);
                        break;
                    case "sentiment" when f.Length >= 3:
                        SetSentiment(f[1], Number(f[2]).Value);
                        break;
                    case "target" when f.Length >= 9:
                        AddTarget(f[1], f[2] == "intraday" ? ProtoCIDAnalyticalDataTargetTerm.INTRADAY : ProtoCIDAnalyticalDataTargetTerm.SHORT_TERM,
                            now.AddMinutes(Number(f[3]).Value), f[4], f[5], Number(f[6]).Value, Number(f[7]).Value, Number(f[8]).Value);
                        break;
                    default:
                        continue;
                }
                taken++;
            }
            return taken;
        }

        private static double? Number(string text) =>
            string.IsNullOrWhiteSpace(text) ? (double?) null : double.Parse(text, CultureInfo.InvariantCulture);

        private static long Timestamp(DateTime utc) => new DateTimeOffset(DateTime.SpecifyKind(utc, DateTimeKind.Utc)).ToUnixTimeMilliseconds();

        public void AddNews(string title, string summary, DateTime utcPublished, string imageUrl = null, params string[] symbols)
        {
            lock (_lock)
            {
                var news = new ProtoCIDFXStreetNews
                {
                    NewsId = "news-" + (_news.Count + 1), Title = title, Summary = summary, Html = "<p>" + summary + "</p>",
                    PublicationDate = Timestamp(utcPublished), FeedType = ProtoCIDFXStreetNewsFeed.GENERAL_FEED
                };
                if (!string.IsNullOrEmpty(imageUrl))
                    news.ImageUrl = imageUrl;
                news.Symbol.AddRange(symbols);
                _news.Add(news);
            }
        }

        public void AddCalendarEvent(string name, string currency, string country, DateTime utcTime, int volatility,
                                     double? actual = null, double? consensus = null, double? previous = null, string unit = "")
        {
            lock (_lock)
            {
                var news = new ProtoCIDNews
                {
                    IdNews = "event-" + (_calendar.Count + 1), Name = name, Currency = currency, Country = country, Timestamp = Timestamp(utcTime),
                    Volatility = volatility, Unit = unit, Description = name + " (" + currency + ")", HtmlDescription = "<p>" + name + "</p>",
                    NewsType = ProtoCIDNewsType.CONSUMPTION_AND_INFLATION
                };
                if (actual != null)
                    news.ActualResult = actual.Value;
                if (consensus != null)
                    news.ConsensusResult = consensus.Value;
                if (previous != null)
                    news.PreviousResult = previous.Value;
                _calendar.Add(news);
            }
        }

        public void AddPattern(string symbol, string pattern, int direction, DateTime utcEnded, double price)
        {
            lock (_lock)
                _patterns.Add(new ProtoCIDAutochartist
                {
                    ResultUid = "pattern-" + (_patterns.Count + 1), Symbol = symbol, Pattern = pattern, Direction = direction, PatternEndTime = Timestamp(utcEnded),
                    Price = price, Predictionpricefrom = price, Interval = 60, Quality = 7, Type = ProtoCIDAutochartistType.CHART, Url = string.Empty
                });
        }

        /// <summary>A technical analysis: its pivot, and a second support and resistance as far again from it as the first.</summary>
        public void AddTarget(string symbol, ProtoCIDAnalyticalDataTargetTerm term, DateTime utcPublished, string title, string summary, double pivot, double support, double resistance)
        {
            lock (_lock)
                _targets.Add(new ProtoCIDTradingCentral
                {
                    Id = _targets.Count + 1, Symbol = symbol, Type = ProtoCIDTradingCentralType.TECHNICAL_ANALYSIS, Term = term, Timestamp = Timestamp(utcPublished),
                    Title = title, Summary = summary, Pivot = pivot, Support1 = support, Support2 = 2 * support - pivot, Resistance1 = resistance,
                    Resistance2 = 2 * resistance - pivot, Image = string.Empty
                });
        }

        /// <summary>Sets the buyers' share of a symbol and tells the connections that follow it.</summary>
        public void SetSentiment(string symbol, double buyPercentage)
        {
            lock (_lock)
            {
                _sentiments[symbol] = buyPercentage;
                foreach (var session in Sessions.Where(s => s.Sentiments.Contains(symbol)))
                    session.Push(SentimentEvent(symbol));
            }
        }

        private ProtoCHMarketSentimentEvent SentimentEvent(string symbol) =>
            new ProtoCHMarketSentimentEvent { SymbolName = symbol, BuySentiment = _sentiments[symbol], UtcSentimentTimestamp = Timestamp(DateTime.UtcNow) };

        private IHasPayloadType Handle(Session session, ProtoCIDGetFXStreetNewsListReq request)
        {
            if (session.User == null)
                return Error("CH_ACCESS_DENIED", "Not signed in");
            var res = new ProtoCIDGetFXStreetNewsListRes();
            res.FxStreetNews.AddRange(_news.Where(n => n.PublicationDate >= request.MinPublicationDate && n.FeedType == request.FeedType)
                .OrderByDescending(n => n.PublicationDate));
            return res;
        }

        private IHasPayloadType Handle(Session session, ProtoCIDGetCalendarReq request)
        {
            if (session.User == null)
                return Error("CH_ACCESS_DENIED", "Not signed in");
            var res = new ProtoCIDGetCalendarRes();
            res.News.AddRange(_calendar.Where(n => n.Timestamp >= request.FromTimestamp && n.Timestamp < request.ToTimestamp
                                                   && (request.Currency.Count == 0 || request.Currency.Contains(n.Currency))
                                                   && (request.Country.Count == 0 || request.Country.Contains(n.Country)))
                .OrderBy(n => n.Timestamp));
            return res;
        }

        private IHasPayloadType Handle(Session session, ProtoCIDGetAutochartistReq request)
        {
            if (session.User == null)
                return Error("CH_ACCESS_DENIED", "Not signed in");
            var res = new ProtoCIDGetAutochartistRes();
            var found = _patterns.Where(p => request.Symbol.Count == 0 || request.Symbol.Contains(p.Symbol)).OrderByDescending(p => p.PatternEndTime);
            res.Pattern.AddRange(request.Count > 0 ? found.Take((int) request.Count) : found);
            return res;
        }

        private IHasPayloadType Handle(Session session, ProtoCIDGetTradingCentralReq request)
        {
            if (session.User == null)
                return Error("CH_ACCESS_DENIED", "Not signed in");
            var res = new ProtoCIDGetTradingCentralRes();
            res.Data.AddRange(_targets.Where(t => t.Type == request.Type && t.Term == request.Term && (request.Symbol.Count == 0 || request.Symbol.Contains(t.Symbol)))
                .OrderByDescending(t => t.Timestamp));
            return res;
        }

        private IHasPayloadType Handle(Session session, ProtoCHSubscribeMarketSentimentReq request)
        {
            if (session.User == null)
                return Error("CH_ACCESS_DENIED", "Not signed in");
            session.Sentiments.Add(request.SymbolName);
            if (_sentiments.ContainsKey(request.SymbolName))
                session.Push(SentimentEvent(request.SymbolName));
            return new ProtoCHSubscribeMarketSentimentRes();
        }

        private IHasPayloadType Handle(Session session, ProtoCHUnsubscribeMarketSentimentReq request)
        {
            session.Sentiments.Remove(request.SymbolName);
            return new ProtoCHUnsubscribeMarketSentimentRes();
        }
    }
}
