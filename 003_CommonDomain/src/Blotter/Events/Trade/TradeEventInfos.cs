using Common.Domain.CId.Account;
using Common.Domain.Deals;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
	/// <summary>
	/// Fill details for a pending order; TakeProfit and StopLoss are null when not set.
	/// </summary>
	public interface IPendingOrderFilledEventInfo
	{
		string SymbolName { get; }
		TradeSide TradeSide { get; }
		OrderType OrderType { get; }
		double? TakeProfit { get; }
		double? StopLoss { get; }
		long OrderId { get; }
		long PositionId { get; }
		IBlotterSize Size { get; }
		string MeasurementUnits { get; }
		double OrderPrice { get; }
		ICIdTraderAccount TraderAccount { get; }
	}

	/// <summary>
	/// What a position modification changed.
	/// </summary>
	public enum PositionModifiedType
	{
		StopLoss,
		TakeProfit,
		StopLossAndTakeProfit
	}

	/// <summary>
	/// Details of a position modification; TakeProfit and StopLoss are the new levels, null when not set.
	/// </summary>
	public interface IPositionModifiedEventInfo
	{
		PositionModifiedType PositionModifiedType { get; }
		string SymbolName { get; }
		TradeSide TradeSide { get; }
		double? TakeProfit { get; }
		double? StopLoss { get; }
		long PositionId { get; }
		IBlotterSize Size { get; }
		ICIdTraderAccount TraderAccount { get; }
	}

	/// <summary>
	/// Why a position was closed.
	/// </summary>
	public enum PositionClosedType
	{
		Closed,
		StopLoss,
		TakeProfit,
		StopOut
	}

	/// <summary>
	/// Details of a closed position and the deal that closed it.
	/// </summary>
	public interface IPositionClosedEventInfo
	{
		PositionClosedType PositionClosedType { get; }
		double ExecutionPrice { get; }
		DealType DealType { get; }
		long DealId { get; }
		decimal NetProfit { get; }
		string MeasurementUnits { get; }
		string SymbolName { get; }
		TradeSide TradeSide { get; }
		double? TakeProfit { get; }
		double? StopLoss { get; }
		long PositionId { get; }
		IBlotterSize Size { get; }
		ICIdTraderAccount TraderAccount { get; }
	}

	/// <summary>Closed position; details are held in EventInfo.</summary>
	public interface IPositionClosedBlotterItem : IBlotterItem
	{
		IPositionClosedEventInfo EventInfo { get; }
	}

	/// <summary>Modified position; details are held in EventInfo.</summary>
	public interface IPositionModifiedBlotterItem : IBlotterItem
	{
		IPositionModifiedEventInfo EventInfo { get; }
	}
}
