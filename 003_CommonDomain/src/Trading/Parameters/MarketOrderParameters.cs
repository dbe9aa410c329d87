using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading.Parameters
{
	/// <summary>
	/// What a new market order is made of; the protections are distances in pips from the fill price.
	/// </summary>
	public class MarketOrderParameter
	{
		public MarketOrderParameter(string methodName, TradeSide tradeSide, ISymbol symbol, Size size, VwapCalculationMode vwapCalculationMode)
		{
			MethodName = methodName;
			TradeSide = tradeSide;
			Symbol = symbol;
			Size = size;
			VwapCalculationMode = vwapCalculationMode;
		}

		public string MethodName { get; }
		public TradeSide TradeSide { get; }
		public ISymbol Symbol { get; }
		public Size Size { get; }
		public VwapCalculationMode VwapCalculationMode { get; }
		public RelativeStopLoss StopLoss { get; set; }
		public decimal? TakeProfitProtection { get; set; }
	}

	/// <summary>A market order that may fill at most SlippageInPips away from the current price.</summary>
	public class MarketRangeOrderParameter : MarketOrderParameter
	{
		public MarketRangeOrderParameter(string methodName, TradeSide tradeSide, ISymbol symbol, Size size, VwapCalculationMode vwapCalculationMode, decimal slippageInPips)
			: base(methodName, tradeSide, symbol, size, vwapCalculationMode)
		{
			SlippageInPips = slippageInPips;
		}

		public decimal SlippageInPips { get; }
	}

	/// <summary>A market order made from an open position.</summary>
	public abstract class PositionOrderParameterBase
	{
		protected PositionOrderParameterBase(string methodName, IPosition position)
		{
			MethodName = methodName;
			Position = position;
		}

		public string MethodName { get; }
		public IPosition Position { get; }
	}

	/// <summary>Opens another position like the given one.</summary>
	public class DoubleMarketOrderParameter : PositionOrderParameterBase
	{
		public DoubleMarketOrderParameter(string methodName, IPosition position) : base(methodName, position)
		{
		}
	}

	/// <summary>Turns the given position to the other side.</summary>
	public class ReverseMarketOrderParameter : PositionOrderParameterBase
	{
		public ReverseMarketOrderParameter(string methodName, IPosition position) : base(methodName, position)
		{
		}
	}

	/// <summary>A market order of the given size and side on the symbol of the given position.</summary>
	public class PositionMarketOrderParameter : PositionOrderParameterBase
	{
		public PositionMarketOrderParameter(string methodName, IPosition position, Size size, TradeSide tradeSide) : base(methodName, position)
		{
			Size = size;
			TradeSide = tradeSide;
		}

		public Size Size { get; }
		public TradeSide TradeSide { get; }
	}

	/// <summary>Closes the whole position.</summary>
	public class ClosePositionParameter : PositionOrderParameterBase
	{
		public ClosePositionParameter(string methodName, IPosition position) : base(methodName, position)
		{
		}
	}

	/// <summary>Closes Size of the position.</summary>
	public class PartialClosePositionParameter : PositionOrderParameterBase
	{
		public PartialClosePositionParameter(string methodName, IPosition position, Size size) : base(methodName, position)
		{
			Size = size;
		}

		public Size Size { get; }
	}
}
