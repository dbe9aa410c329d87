/*
 * One kind of position change: IsMatch tests whether it fits a position, desired size and side,
 * and CreateCommand builds the trade command from parameters carrying those inputs plus Vwap mode,
 * tolerance flag and method.
 */
using Common.Domain.Sizes;
using Common.Domain.Traders;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;

namespace Common.Domain.Trading.Positions.Modification
{
	public interface IModifyAction
	{
		ModifyActionType ModifyActionType { get; }
		bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide);
		ITradeCommand CreateCommand(IModifyActionParams modifyActionParams);
	}

	public interface IModifyActionParams
	{
		IPosition Position { get; }

		Size DesiredSize { get; }

		TradeSide TradeSide { get; }

		VwapCalculationMode VwapCalculationMode { get; }

		bool? CheckTolerance { get; }

		string Method { get; }
	}
}
