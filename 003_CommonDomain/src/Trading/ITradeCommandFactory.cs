/*
 * Builds trade commands for order and position modification, limit, stop and stop-limit pending
 * orders, full and partial close, cancellation, and market, range, double and reverse market
 * orders, and reports readiness.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Delete;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.Domain.Traders;

namespace Common.Domain.Trading
{
	public interface ITradeCommandFactory : IReadyStatusProvider
	{
		/// <summary>
		/// No argument has a default, so unchanged fields must still be supplied, and the nullable
		/// ones accept null.
		/// </summary>
		IModifyOrderCommand ModifyOrderCommand(
			IOrder order,
			decimal entryPrice,
			Sizes.Size size,
			System.DateTime? expirationTime,
			OrderTriggerMethod? stopTriggerMethod,
			IStopLoss? stopLoss,
			TakeProfitProtection? takeProfitProtection,
			decimal? slippageInPips);

		/// <summary>
		/// The stop loss here is an AbsoluteStopLoss and the take profit is a plain decimal, unlike
		/// the IStopLoss and TakeProfitProtection used for orders.
		/// </summary>
		IModifyPositionCommand ModifyPositionCommand(
			IPosition position,
			AbsoluteStopLoss? absoluteStopLoss,
			decimal? takeProfitProtection);

	/// <summary>
	/// Expiry, label, comment, stop loss and take profit default to null; only the method name,
	/// symbol, size, price and side are required.
	/// </summary>
	ICreatePendingOrderCommand CreateLimitPendingOrderCommand(
		string methodName,
		ISymbol symbol,
		Sizes.Size size,
		decimal price,
		TradeSide tradeSide,
		System.DateTime? expirationDate = null,
		string? label = null,
		string? comment = null,
		IStopLoss? stopLoss = null,
		TakeProfitProtection? takeProfitProtection = null);

	/// <summary>
	/// Adds a nullable trigger method, placed before the trade side, to the limit order arguments.
	/// </summary>
	ICreatePendingOrderCommand CreateStopPendingOrderCommand(
		string methodName,
		ISymbol symbol,
		Sizes.Size size,
		decimal price,
		OrderTriggerMethod? stopTriggerMethod,
		TradeSide tradeSide,
		System.DateTime? expirationDate = null,
		string? label = null,
		string? comment = null,
		IStopLoss? stopLoss = null,
		TakeProfitProtection? takeProfitProtection = null);

	/// <summary>
	/// Adds a required slippage in pips after the side; unlike the slippage in ModifyOrderCommand,
	/// it is not nullable.
	/// </summary>
	ICreatePendingOrderCommand CreateStopLimitPendingOrderCommand(
		string methodName,
		ISymbol symbol,
		Sizes.Size size,
		decimal price,
		OrderTriggerMethod? stopTriggerMethod,
		TradeSide tradeSide,
		decimal slippageInPips,
		System.DateTime? expirationDate = null,
		string? label = null,
		string? comment = null,
		IStopLoss? stopLoss = null,
		TakeProfitProtection? takeProfitProtection = null);

		/// <summary>
		/// Full and partial close take distinct parameter types; the partial one takes the same
		/// type as IClosePositionCommandFactory.Create.
		/// </summary>
		IClosePositionCommand ClosePositionCommand(ClosePositionParameter closePositionParameter);

		IClosePositionCommand PartialClosePositionCommand(PartialClosePositionParameter partialClosePositionParameter);

		ICancelOrderCommand CancelOrderCommand(IOrder order);

		IMarketOrderCommand CreateMarketOrderCommand(MarketOrderParameter parameter);

		IMarketOrderCommand CreateMarketRangeOrderCommand(MarketRangeOrderParameter parameter);

		IMarketOrderCommand DoubleMarketOrderCommand(DoubleMarketOrderParameter parameter);

		/// <summary>
		/// This overload returns a plain ITradeCommand rather than an IMarketOrderCommand.
		/// </summary>
		ITradeCommand CreateMarketOrderCommand(PositionMarketOrderParameter parameter);

		IMarketOrderCommand ReverseMarketOrderCommand(ReverseMarketOrderParameter parameter);
	}
}
