/*
 * Builds the trade command objects, each bound to the shared server communicator and given the
 * caller's parameters. The pending-order methods differ only in order type, trigger method and
 * slippage. The close methods differ in the size they close. The market-order methods either open
 * a new position or, when given a position id, act on an existing one. Readiness comes from the
 * base wrapper over the communicator.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Delete;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Core.Container.Attributes;

namespace Common.Domain.Trading
{
	/// <summary>Creates the trade commands over the trading server's connection; ready while the connection is.</summary>
	[Export(InstanceKind.Single, typeof(ITradeCommandFactory))]
	public class TradeCommandFactory : ReadyStatusWrapper, ITradeCommandFactory
	{
		private readonly IServerCommunicator _communicator;

		public TradeCommandFactory(IServerCommunicator communicator) : base(communicator)
		{
			_communicator = communicator;
		}

		public IModifyOrderCommand ModifyOrderCommand(IOrder order, decimal entryPrice, Size size, DateTime? expirationTime,
			OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection, decimal? slippageInPips) =>
			new ModifyOrderCommand(_communicator, order, entryPrice, size, expirationTime, stopTriggerMethod, stopLoss, takeProfitProtection, slippageInPips);

		public IModifyPositionCommand ModifyPositionCommand(IPosition position, AbsoluteStopLoss absoluteStopLoss, decimal? takeProfitProtection) =>
			new ModifyPositionCommand(_communicator, position, absoluteStopLoss, takeProfitProtection);

		/// <summary>
		/// A limit order takes no trigger method and no slippage.
		/// </summary>
		public ICreatePendingOrderCommand CreateLimitPendingOrderCommand(string methodName, ISymbol symbol, Size size, decimal price, TradeSide tradeSide,
			DateTime? expirationDate = null, string label = null, string comment = null, IStopLoss stopLoss = null,
			TakeProfitProtection? takeProfitProtection = null) =>
			new CreatePendingOrderCommand(_communicator, methodName, symbol, size, price, OrderType.Limit, tradeSide, null, null, expirationDate, label,
				comment, stopLoss, takeProfitProtection);

		/// <summary>
		/// A stop order takes a trigger method but no slippage.
		/// </summary>
		public ICreatePendingOrderCommand CreateStopPendingOrderCommand(string methodName, ISymbol symbol, Size size, decimal price,
			OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide, DateTime? expirationDate = null, string label = null, string comment = null,
			IStopLoss stopLoss = null, TakeProfitProtection? takeProfitProtection = null) =>
			new CreatePendingOrderCommand(_communicator, methodName, symbol, size, price, OrderType.Stop, tradeSide, stopTriggerMethod, null, expirationDate,
				label, comment, stopLoss, takeProfitProtection);

		/// <summary>
		/// A stop-limit order takes both a trigger method and slippage.
		/// </summary>
		public ICreatePendingOrderCommand CreateStopLimitPendingOrderCommand(string methodName, ISymbol symbol, Size size, decimal price,
			OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide, decimal slippageInPips, DateTime? expirationDate = null, string label = null,
			string comment = null, IStopLoss stopLoss = null, TakeProfitProtection? takeProfitProtection = null) =>
			new CreatePendingOrderCommand(_communicator, methodName, symbol, size, price, OrderType.StopLimit, tradeSide, stopTriggerMethod, slippageInPips,
				expirationDate, label, comment, stopLoss, takeProfitProtection);

		/// <summary>
		/// A full close always uses the position's own current size and passes false for the last
		/// argument. A partial close uses the parameter's size and passes true.
		/// </summary>
		public IClosePositionCommand ClosePositionCommand(ClosePositionParameter closePositionParameter) =>
			new ClosePositionCommand(_communicator, closePositionParameter.MethodName, closePositionParameter.Position, closePositionParameter.Position.Size, false);

		public IClosePositionCommand PartialClosePositionCommand(PartialClosePositionParameter partialClosePositionParameter) =>
			new ClosePositionCommand(_communicator, partialClosePositionParameter.MethodName, partialClosePositionParameter.Position,
				partialClosePositionParameter.Size, true);

		public ICancelOrderCommand CancelOrderCommand(IOrder order) => new CancelOrderCommand(_communicator, order);

		public IMarketOrderCommand CreateMarketOrderCommand(MarketOrderParameter parameter) =>
			new MarketOrderCommand(_communicator, parameter.MethodName, parameter.Symbol, parameter.Size, parameter.TradeSide, parameter.StopLoss,
				parameter.TakeProfitProtection);

		/// <summary>
		/// Same as the plain market order, but slippage in pips is passed on.
		/// </summary>
		public IMarketOrderCommand CreateMarketRangeOrderCommand(MarketRangeOrderParameter parameter) =>
			new MarketOrderCommand(_communicator, parameter.MethodName, parameter.Symbol, parameter.Size, parameter.TradeSide, parameter.StopLoss,
				parameter.TakeProfitProtection, parameter.SlippageInPips);

		/// <summary>Opens another position of the same size and side on the position's symbol.</summary>
		public IMarketOrderCommand DoubleMarketOrderCommand(DoubleMarketOrderParameter parameter) =>
			new MarketOrderCommand(_communicator, parameter.MethodName, parameter.Position.Symbol, parameter.Position.Size, parameter.Position.TradeSide,
				null, null);

		/// <summary>A market order on the position itself: the other side reduces or turns it, the same side adds to it.</summary>
		public ITradeCommand CreateMarketOrderCommand(PositionMarketOrderParameter parameter) =>
			new MarketOrderCommand(_communicator, parameter.MethodName, parameter.Position.Symbol, parameter.Size, parameter.TradeSide, null, null,
				positionId: parameter.Position.Id);

		/// <summary>Twice the position's size on the other side: the position closes and one of its size opens the other way.</summary>
		public IMarketOrderCommand ReverseMarketOrderCommand(ReverseMarketOrderParameter parameter)
		{
			// Example: a buy of 10000 gives a market sell of 20000 on that position, keeping the
			// lot size.
			var size = parameter.Position.Size;
			return new MarketOrderCommand(_communicator, parameter.MethodName, parameter.Position.Symbol, Size.FromVolume(size.Volume * 2, size.LotSize),
				parameter.Position.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy, null, null, positionId: parameter.Position.Id);
		}
	}
}
