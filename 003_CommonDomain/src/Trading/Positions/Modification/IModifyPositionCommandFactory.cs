/*
 * Builds trade commands that change a position: add size, partial close, market order to a desired
 * size and side, double, reverse and full close. Each takes the position, a method name, a Vwap
 * mode and an optional tolerance flag.
 */
using Common.Domain.Sizes;
using Common.Domain.Traders;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading.Positions.Modification
{
	public interface IModifyPositionCommandFactory
	{
		ITradeCommand AddSizeToPositionCommand(IPosition position, string methodName, Size size, VwapCalculationMode vwapCalculationMode, bool? checkTolerance);
		/// <summary>
		/// In this method and ClosePositionCommand checkTolerance comes before vwapCalculationMode,
		/// the reverse of the others, so pass arguments by name when changing calls.
		/// </summary>
		ITradeCommand CreatePartialClosePositionCommand(IPosition position, string methodName, Size sizeToClose, bool? checkTolerance, VwapCalculationMode vwapCalculationMode);
		ITradeCommand PositionMarketOrderCommand(IPosition position, string methodName, Size desiredSize, TradeSide tradeSide, VwapCalculationMode  vwapCalculationMode, bool? checkTolerance);
		ITradeCommand DoublePositionCommand(IPosition position, string methodName, VwapCalculationMode vwapCalculationMode, bool? checkTolerance);
		ITradeCommand ReversePositionCommand(IPosition position, string methodName, VwapCalculationMode vwapCalculationMode, bool? checkTolerance);
		ITradeCommand ClosePositionCommand(IPosition position, string methodName, bool? checkTolerance, VwapCalculationMode vwapCalculationMode);
	}
}
