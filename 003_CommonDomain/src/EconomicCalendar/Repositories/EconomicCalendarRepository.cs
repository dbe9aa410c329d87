/*
 * Fetches calendar events from the hub for a set of currencies and a period, caches each
 * successful answer, and mirrors the hub connection's readiness. Both public lookups go through
 * Load. Load builds a cache key from the currencies and the interval, sends the request when
 * needed, and returns the events sorted by time, or null on failure. Interval turns a named filter
 * into a concrete UTC period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.EconomicCalendar.TimeFilter;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.EconomicCalendar.Repositories
{
	/// <summary>
	/// The hub's economic calendar: the events of a base and a quote asset's currencies in a period, and one event by id.
	/// Answers are kept per request when the caller allows the cache. Ready while the hub connection is.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IEconomicCalendarRepository))]
	public class EconomicCalendarRepository : ReadyStatusProviderBase, IEconomicCalendarRepository
	{
		private readonly CIdCommunicator _communicator;
		/// <summary>
		/// Keyed by the currency list and the interval's ticks; entries are only ever added or
		/// overwritten, never removed.
		/// </summary>
		private readonly Dictionary<string, IEconomicEventInfo[]> _cache = new Dictionary<string, IEconomicEventInfo[]>();

		public EconomicCalendarRepository(CIdCommunicator communicator)
		{
			_communicator = communicator;
			_communicator.Ready += () => IsReady = true;
			_communicator.NotReady += () => IsReady = false;
			IsReady = _communicator.IsReady;
		}

		/// <summary>
		/// The filter is resolved against the current UTC time on each call, so Today moves to the
		/// next day after midnight UTC.
		/// </summary>
		public Task<LoadingEconomicCalendarResult> GetAsync(string baseAssetName, string quoteAssetName, DateTimeFilter filter, bool useCache,
			IPublicCancellationToken cancellationToken) => GetAsync(baseAssetName, quoteAssetName, Interval(filter, DateTime.UtcNow), useCache, cancellationToken);

		public async Task<LoadingEconomicCalendarResult> GetAsync(string baseAssetName, string quoteAssetName, DateTimeInterval interval, bool useCache,
			IPublicCancellationToken cancellationToken)
		{
			// Empty names are dropped and a repeated name is kept once, e.g. (USD, USD) asks for
			// USD alone. Order is kept, so (EUR, USD) and (USD, EUR) get different cache keys.
			var currencies = new[] { baseAssetName, quoteAssetName }.Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList();
			var news = await Load(currencies, interval, useCache, cancellationToken);
			// Success is reported whenever Load returned an array, even an empty one.
			return new LoadingEconomicCalendarResult(news != null, news);
		}

		/// <summary>The event is looked for among the asset's events of the event's day.</summary>
		public async Task<GetEconomicEventByIdPromiseResult> GetByIdAsync(string asset, string newsInfoId, DateTime date, bool useCache,
			IPublicCancellationToken cancellationToken)
		{
			var day = DateTime.SpecifyKind(date.Date, DateTimeKind.Utc);
			// The window runs from midnight of the day before to midnight after the next day, e.g.
			// 5 March gives 4 March 00:00 to 7 March 00:00.
			var news = await Load(new List<string> { asset }, new DateTimeInterval(day.AddDays(-1), day.AddDays(2)), useCache, cancellationToken);
			var found = news?.FirstOrDefault(n => n.Id == newsInfoId);
			return new GetEconomicEventByIdPromiseResult(found != null, found);
		}

		private async Task<IEconomicEventInfo[]> Load(List<string> currencies, DateTimeInterval interval, bool useCache, IPublicCancellationToken cancellationToken)
		{
			var key = string.Join(",", currencies) + "|" + interval.From.Ticks + "|" + interval.To.Ticks;
			if (useCache && _cache.TryGetValue(key, out var cached))
				return cached;
			// The kind is forced to UTC so that DateTimeOffset does not apply the local time-zone
			// offset to Unspecified or Local values.
			var request = new ProtoCIDGetCalendarReq
			{
				FromTimestamp = new DateTimeOffset(DateTime.SpecifyKind(interval.From, DateTimeKind.Utc)).ToUnixTimeMilliseconds(),
				ToTimestamp = new DateTimeOffset(DateTime.SpecifyKind(interval.To, DateTimeKind.Utc)).ToUnixTimeMilliseconds()
			};
			request.Currency.AddRange(currencies);
			var result = await _communicator.SendRequestAsTask<ProtoCIDGetCalendarRes>(request, cancellationToken);
			// A failed answer is not cached, so the next call asks the hub again.
			if (!result.Succeed || result.Response == null)
				return null;
			// Sorted ascending by event time; events at the same moment keep the hub's order.
			var news = result.Response.News.Select(n => (IEconomicEventInfo) new EconomicEventInfo(n)).OrderBy(n => n.UtcDateTime).ToArray();
			_cache[key] = news;
			return news;
		}

		/// <summary>The period a named filter stands for, in whole UTC days around now (All: a month either side).</summary>
		public static DateTimeInterval Interval(DateTimeFilter filter, DateTime utcNow)
		{
			var today = utcNow.Date;
			// Steps back to Monday: (DayOfWeek + 6) % 7 maps Monday to 0 and Sunday to 6, e.g. a
			// Wednesday steps back 2 days.
			var weekStart = today.AddDays(-(((int) today.DayOfWeek + 6) % 7));
			switch (filter)
			{
				case DateTimeFilter.LastWeek: return new DateTimeInterval(weekStart.AddDays(-7), weekStart);
				case DateTimeFilter.Yesterday: return new DateTimeInterval(today.AddDays(-1), today);
				case DateTimeFilter.Today: return new DateTimeInterval(today, today.AddDays(1));
				case DateTimeFilter.Tomorrow: return new DateTimeInterval(today.AddDays(1), today.AddDays(2));
				case DateTimeFilter.TodayAndTomorrow: return new DateTimeInterval(today, today.AddDays(2));
				case DateTimeFilter.ThisWeek: return new DateTimeInterval(weekStart, weekStart.AddDays(7));
				case DateTimeFilter.NextWeek: return new DateTimeInterval(weekStart.AddDays(7), weekStart.AddDays(14));
				default: return new DateTimeInterval(today.AddDays(-30), today.AddDays(31));
			}
		}
	}
}
