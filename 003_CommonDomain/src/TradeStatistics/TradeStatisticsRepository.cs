/*
 * Fetches the signed-in trader's trade statistics for one symbol from the trading server and folds
 * the per-day messages it returns into one row per statistic. GetAsync sends the request up to now
 * and hands the days to Aggregate. Aggregate scales money fields by each day's money digits and
 * combines long and short values, either by summing them or by picking the extreme. Row names are
 * built from the message field names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Domain.TradeStatistics
{
	/// <summary>A statistic of the trader's trades on a symbol: its name, how it is formatted and its value over long and short trades.</summary>
	public sealed class TradeStatisticItem
	{
		/// <summary>
		/// MoneyDigits is the same for every row of one result: that of the first day that carries
		/// it, or 2.
		/// </summary>
		public TradeStatisticItem(string name, TradeStatisticItemType type, decimal all, int moneyDigits)
		{
			Name = name;
			Type = type;
			All = all;
			MoneyDigits = moneyDigits;
		}

		public string Name { get; }
		public TradeStatisticItemType Type { get; }
		public decimal All { get; }
		public int MoneyDigits { get; }
	}

	public interface ITradeStatisticsRepository
	{
		/// <summary>The signed-in trader's statistics on the symbol over all its closed trades; null when the server does not answer.</summary>
		Task<IReadOnlyList<TradeStatisticItem>> GetAsync(ISymbol symbol);
	}

	/// <summary>
	/// Asks the trading server for the account's statistics on a symbol (ProtoCalculateTradeStatisticsReq, a message per
	/// day) and adds the days up: a row per statistic that the message carries, long and short summed (the largest and
	/// extreme ones the larger or smaller over the sides that have trades, the average duration weighed by the trades).
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ITradeStatisticsRepository))]
	public class TradeStatisticsRepository : ITradeStatisticsRepository
	{
		private readonly IServerCommunicator _communicator;

		public TradeStatisticsRepository(IServerCommunicator communicator)
		{
			_communicator = communicator;
		}

		public async Task<IReadOnlyList<TradeStatisticItem>> GetAsync(ISymbol symbol)
		{
			// A trader id of 0 is sent when no account is signed in; the range ends at the current
			// UTC time.
			var request = new ProtoCalculateTradeStatisticsReq
			{
				TraderId = _communicator.CurrentTraderAccount?.TraderId ?? 0, SymbolId = symbol.Id, ToTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
			};
			var result = await _communicator.SendRequestAsTask<ProtoCalculateTradeStatisticsRes>(request, CancellationToken.None);
			// A failed request gives null, not an empty list.
			return result.Succeed ? Aggregate(result.Response.TradeStatistics) : null;
		}

		public static IReadOnlyList<TradeStatisticItem> Aggregate(IReadOnlyCollection<ProtoCalculateTradeStatistics> days)
		{
			var digits = (int) (days.FirstOrDefault(d => d.ShouldSerializeMoneyDigits())?.MoneyDigits ?? 2);
			// Each day is scaled by its own digits, 2 when unset: 12345 with 2 digits is 123.45.
			decimal Money(double value, ProtoCalculateTradeStatistics day) => (decimal) value / (decimal) Math.Pow(10, day.ShouldSerializeMoneyDigits() ? day.MoneyDigits : 2);
			// All trades of both sides over all days, used to weight the average duration.
			var trades = days.Sum(d => (decimal) (d.WinningTradesLong + d.LosingTradesLong + d.WinningTradesShort + d.LosingTradesShort));
			var items = new List<TradeStatisticItem>();
			void Add(string field, TradeStatisticItemType type, Func<ProtoCalculateTradeStatistics, decimal> @long, Func<ProtoCalculateTradeStatistics, decimal> @short,
				Func<decimal, decimal, decimal> pick = null)
			{
				// Without pick, long and short are summed over every day. With pick, only days and
				// sides that have trades take part, so an empty side's zero cannot win a max or
				// min, and the result is 0 when nothing has trades. Long 50 on a day with long
				// trades and short 80 on a day with short trades give Max 80.
				var all = pick == null ? days.Sum(@long) + days.Sum(@short)
					: days.Where(d => d.WinningTradesLong + d.LosingTradesLong > 0).Select(@long)
						.Concat(days.Where(d => d.WinningTradesShort + d.LosingTradesShort > 0).Select(@short)).DefaultIfEmpty(0).Aggregate(pick);
				items.Add(new TradeStatisticItem(NameOf(field), type, all, digits));
			}

			const TradeStatisticItemType money = TradeStatisticItemType.MoneyWithPrecisionOfDepositAsset;
			// Net profit has no field of its own: it is positive plus negative net profit for each
			// side.
			Add("NetProfit", money, d => Money(d.PositiveNetProfitLong + d.NegativeNetProfitLong, d), d => Money(d.PositiveNetProfitShort + d.NegativeNetProfitShort, d));
			Add(nameof(ProtoCalculateTradeStatistics.PositiveNetProfitLong), money, d => Money(d.PositiveNetProfitLong, d), d => Money(d.PositiveNetProfitShort, d));
			Add(nameof(ProtoCalculateTradeStatistics.NegativeNetProfitLong), money, d => Money(d.NegativeNetProfitLong, d), d => Money(d.NegativeNetProfitShort, d));
			Add(nameof(ProtoCalculateTradeStatistics.GrossProfitLong), money, d => Money(d.GrossProfitLong, d), d => Money(d.GrossProfitShort, d));
			Add(nameof(ProtoCalculateTradeStatistics.GrossLossLong), money, d => Money(d.GrossLossLong, d), d => Money(d.GrossLossShort, d));
			Add(nameof(ProtoCalculateTradeStatistics.CommissionLong), money, d => Money(d.CommissionLong, d), d => Money(d.CommissionShort, d));
			Add(nameof(ProtoCalculateTradeStatistics.MirroringCommissionsLong), money, d => Money(d.MirroringCommissionsLong, d), d => Money(d.MirroringCommissionsShort, d));
			Add(nameof(ProtoCalculateTradeStatistics.WinningTradesLong), TradeStatisticItemType.Integer, d => d.WinningTradesLong, d => d.WinningTradesShort);
			Add(nameof(ProtoCalculateTradeStatistics.LosingTradesLong), TradeStatisticItemType.Integer, d => d.LosingTradesLong, d => d.LosingTradesShort);
			Add(nameof(ProtoCalculateTradeStatistics.LargestWinningTradeLong), money, d => Money(d.LargestWinningTradeLong, d), d => Money(d.LargestWinningTradeShort, d), Math.Max);
			Add(nameof(ProtoCalculateTradeStatistics.LargestLosingTradeLong), money, d => Money(d.LargestLosingTradeLong, d), d => Money(d.LargestLosingTradeShort, d), Math.Min);
			Add(nameof(ProtoCalculateTradeStatistics.MaxNetProfitLong), money, d => Money(d.MaxNetProfitLong, d), d => Money(d.MaxNetProfitShort, d), Math.Max);
			Add(nameof(ProtoCalculateTradeStatistics.MinNetProfitLong), money, d => Money(d.MinNetProfitLong, d), d => Money(d.MinNetProfitShort, d), Math.Min);
			// Pips are summed as they come, without money scaling.
			Add(nameof(ProtoCalculateTradeStatistics.TotalPipsWonLong), TradeStatisticItemType.Money, d => (decimal) d.TotalPipsWonLong, d => (decimal) d.TotalPipsWonShort);
			// Each day-side contributes its average times its trade count over all trades, so the
			// sum is a weighted mean: 60 over 2 trades and 120 over 1 give (120 + 120) / 3 = 80;
			// Max(trades, 1) keeps the divisor nonzero when there are no trades.
			Add(nameof(ProtoCalculateTradeStatistics.AverageTradeDurationLong), TradeStatisticItemType.TotalTime,
				d => (decimal) d.AverageTradeDurationLong * (d.WinningTradesLong + d.LosingTradesLong) / Math.Max(trades, 1),
				d => (decimal) d.AverageTradeDurationShort * (d.WinningTradesShort + d.LosingTradesShort) / Math.Max(trades, 1));
			Add(nameof(ProtoCalculateTradeStatistics.UsdVolumeTradedLong), TradeStatisticItemType.MoneyWithUsdSignAsPrefix, d => Money(d.UsdVolumeTradedLong, d), d => Money(d.UsdVolumeTradedShort, d));
			return items;
		}

		/// <summary>A statistic's name from its field: "WinningTradesLong" is "Winning trades".</summary>
		private static string NameOf(string field)
		{
			// Drops a trailing Long and puts a space before every capital but the first:
			// "UsdVolumeTradedLong" becomes "Usd volume traded", and "NetProfit" becomes "Net
			// profit".
			var words = Regex.Replace(field.EndsWith("Long") ? field.Substring(0, field.Length - 4) : field, "(?<!^)([A-Z])", " $1").ToLowerInvariant();
			return char.ToUpperInvariant(words[0]) + words.Substring(1);
		}
	}
}
