/*
 * Converts trading values between the domain model and the server's protobuf messages. Sides and
 * trigger methods map both ways, while order types and statuses map only from the wire. Volumes
 * and times go through fixed scalings, and server error names become domain error codes. Every
 * method is a pure static function with no shared state, so calls can come in any order.
 */
using System;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Trading.Protection;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Domain.Trading
{
	/// <summary>
	/// The trading server's wire forms of sides, order types, trigger methods, volumes, times and error codes.
	/// Volumes travel as units x 100 and times as Unix milliseconds (the stand-in uses the same).
	/// </summary>
	public static class TradingProtoConverter
	{
		public static ProtoTradeSide ToProto(this TradeSide side) => side == TradeSide.Buy ? ProtoTradeSide.BUY : ProtoTradeSide.SELL;

		public static TradeSide ToDomain(this ProtoTradeSide side) => side == ProtoTradeSide.BUY ? TradeSide.Buy : TradeSide.Sell;

		/// <summary>
		/// Rounds after scaling, using decimal Math.Round's default of halving to even: 1.005 units
		/// give 100.5 and become 100, while 1.015 give 101.5 and become 102; a result beyond long's
		/// range throws OverflowException on the cast.
		/// </summary>
		public static long ToProtoVolume(decimal units) => (long) Math.Round(units * 100m);

		public static decimal FromProtoVolume(long volume) => volume / 100m;

		/// <summary>
		/// The domain value sits one below its wire value: domain 0 goes out as 1 and wire 1 reads
		/// back as 0.
		/// </summary>
		public static ProtoOrderTriggerMethod ToProto(this OrderTriggerMethod method) => (ProtoOrderTriggerMethod) ((int) method + 1);

		/// <summary>
		/// Wire values of 0 or below clamp to domain 0 instead of going negative, so wire 0 and
		/// wire 1 both read as domain 0.
		/// </summary>
		public static OrderTriggerMethod ToDomain(this ProtoOrderTriggerMethod method) => (OrderTriggerMethod) Math.Max(0, (int) method - 1);

		public static OrderType ToDomain(this ProtoOrderType type)
		{
			switch (type)
			{
				case ProtoOrderType.LIMIT: return OrderType.Limit;
				case ProtoOrderType.STOP: return OrderType.Stop;
				case ProtoOrderType.STOP_LIMIT: return OrderType.StopLimit;
				case ProtoOrderType.STOP_LOSS_TAKE_PROFIT: return OrderType.StopLossTakeProfit;
				case ProtoOrderType.MARKET_RANGE: return OrderType.MarketRange;
				// Any wire value not listed above, plain market orders included, becomes Market.
				default: return OrderType.Market;
			}
		}

		public static OrderStatus ToDomain(this ProtoOrderStatus status)
		{
			switch (status)
			{
				case ProtoOrderStatus.ORDER_STATUS_FILLED: return OrderStatus.Filled;
				case ProtoOrderStatus.ORDER_STATUS_EXPIRED: return OrderStatus.Expired;
				// A rejected order surfaces as Error, and the default branch makes every unlisted
				// status read as Accepted.
				case ProtoOrderStatus.ORDER_STATUS_REJECTED: return OrderStatus.Error;
				case ProtoOrderStatus.ORDER_STATUS_CANCELLED: return OrderStatus.Cancelled;
				default: return OrderStatus.Accepted;
			}
		}

		public static DateTime ToUtcDateTime(long timestamp) => DateTimeOffset.FromUnixTimeMilliseconds(timestamp).UtcDateTime;

		/// <summary>
		/// SpecifyKind only relabels the value as UTC without shifting it, so a local or
		/// unspecified time is read as if it were already UTC; the Unix epoch plus 1.5 seconds
		/// gives 1500.
		/// </summary>
		public static long ToTimestamp(DateTime utc) => new DateTimeOffset(DateTime.SpecifyKind(utc, DateTimeKind.Utc)).ToUnixTimeMilliseconds();

		/// <summary>The domain code of a server error code (ProtoCSErrorCode's names).</summary>
		public static ErrorCode ToErrorCode(string serverCode)
		{
			switch (serverCode)
			{
				case "NOT_ENOUGH_MONEY": return ErrorCode.TradeNoMoney;
				case "TRADING_BAD_VOLUME":
				case "TRADING_BAD_STAKE": return ErrorCode.TradeBadVolume;
				case "TRADING_BAD_STOPS":
				case "TRADING_BAD_PRICES": return ErrorCode.TradeBadStops;
				case "TRADING_BAD_EXPIRATION_DATE": return ErrorCode.BadExpirationDate;
				case "NO_QUOTES": return ErrorCode.TradeOffQuotes;
				case "TRADING_DISABLED":
				case "TRADING_NOT_ALLOWED": return ErrorCode.TradeDisable;
				case "POSITION_NOT_FOUND":
				case "ORDER_NOT_FOUND": return ErrorCode.EntityNotFound;
				case "SHORT_SELLING_NOT_ALLOWED": return ErrorCode.ShortSellingNotAllowed;
				case "PROTECTION_IS_TOO_CLOSE_TO_MARKET": return ErrorCode.ProtectionIsTooCloseToMarket;
				case "TOO_MANY_POSITIONS": return ErrorCode.TooManyPositions;
				case "INVALID_DATA": return ErrorCode.InvalidData;
				case "MAX_EXPOSURE_REACHED": return ErrorCode.MaxExposureReached;
				// A null or unmatched name falls through to UnknownError; several server names
				// share one domain code, so the mapping cannot be reversed.
				default: return ErrorCode.UnknownError;
			}
		}
	}
}
