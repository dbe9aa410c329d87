using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;

namespace Common.Domain.Protection
{
	/// <summary>
	/// A stop loss set as a distance in pips from the price the order fills at.
	/// </summary>
	public class RelativeStopLoss : IStopLoss
	{
		public RelativeStopLoss(decimal pips, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed)
		{
			Pips = pips;
			TriggerMethod = triggerMethod;
			IsTrailing = isTrailing;
			IsGuaranteed = isGuaranteed;
		}

		public decimal Pips { get; }
		public bool IsTrailing { get; }
		public bool IsGuaranteed { get; }
		public OrderTriggerMethod TriggerMethod { get; }

		/// <summary>Null when there is no distance, i.e. no stop loss.</summary>
		public static RelativeStopLoss TryCreate(decimal? pips, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed) =>
			pips == null ? null : new RelativeStopLoss(pips.Value, triggerMethod, isTrailing, isGuaranteed);
	}

	/// <summary>
	/// A stop loss set as a price.
	/// </summary>
	public class AbsoluteStopLoss : IStopLoss
	{
		public AbsoluteStopLoss(decimal price, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed)
		{
			Price = price;
			TriggerMethod = triggerMethod;
			IsTrailing = isTrailing;
			IsGuaranteed = isGuaranteed;
		}

		public decimal Price { get; }
		public bool IsTrailing { get; }
		public bool IsGuaranteed { get; }
		public OrderTriggerMethod TriggerMethod { get; }

		/// <summary>Null when there is no price, i.e. no stop loss.</summary>
		public static AbsoluteStopLoss TryCreate(decimal? price, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed) =>
			price == null ? null : new AbsoluteStopLoss(price.Value, triggerMethod, isTrailing, isGuaranteed);

		/// <summary>A stop loss at the given price with the position's own stop loss flags.</summary>
		public static AbsoluteStopLoss TryCreateFrom(IPosition position, decimal? price) =>
			TryCreate(price, position.StopLossTriggerMethod.GetValueOrDefault(), position.IsStopLossTrailing, position.IsGuaranteedStopLoss);
	}

	/// <summary>
	/// A take profit, either as a price or as a distance in pips from the price the order fills at.
	/// </summary>
	public readonly struct TakeProfitProtection
	{
		private TakeProfitProtection(decimal value, bool isRelative)
		{
			Value = value;
			IsRelative = isRelative;
		}

		/// <summary>The price, or the distance in pips when <see cref="IsRelative"/>.</summary>
		public decimal Value { get; }
		public bool IsRelative { get; }

		public static TakeProfitProtection FromRelativeTakeProfit(decimal pips) => new TakeProfitProtection(pips, true);

		public static TakeProfitProtection FromAbsoluteTakeProfit(decimal price) => new TakeProfitProtection(price, false);
	}
}
