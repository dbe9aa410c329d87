/*
 * Contract for one live position, joining base interfaces for update notice, disposal,
 * calculation, identity, margin and last-update time. Update takes data from another IPosition and
 * returns a flag set of changed fields; UpdateCalculatedValues, UpdateTrailingStopLoss and
 * UpdateUsedMargin set derived values. Updated, Recalculated, ProfitChanged and SpotPriceChanged
 * report the different kinds of change.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Deals;
using Common.Domain.Equality;
using Common.Domain.Instrumentation;
using Common.Domain.Legacy;
using Common.Domain.Trading.Protection;
using Common.Domain.Trade;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Trading.Positions
{
	public interface IPosition :INotifyUpdatedEvent, IDisposable, IPositionForCalculation, IDomainObjectWithId, IMarginInfo, IHasUtcLastUpdateTime
	{
		ProfitSign NetProfitSign { get; }

		decimal? Pips { get; }

		decimal Quantity { get; }

		string Channel { get; }

		List<AdditionalChannel> AdditionalChannel { get; }
		string Label { get; }

		string Comment { get; }

		DateTime OpenTime { get; }

		DateTime? CloseTime { get; }

		event Action ProfitChanged;

		PositionStatus Status { get; }

		decimal? TakeProfit { get; }

		decimal? StopLoss { get; }

		ISymbol Symbol { get; }

		bool IsStopLossTrailing { get; }

		OrderTriggerMethod? StopLossTriggerMethod { get; }

		bool IsGuaranteedStopLoss { get; }

		event Action<IPosition> Updated;

		event Action<IPosition> Recalculated;

		void UpdateCalculatedValues(IPositionCalculatedValues positionCalculatedValues, IPositionProfits profits);

		/// <summary>
		/// Returns flags that combine; e.g. changed volume and stop loss give Volume | StopLoss =
		/// 0x02 | 0x04 = 0x06, and None (0) means no listed field changed.
		/// </summary>
		PositionUpdatedFieldsEnum Update(IPosition position);

		void UpdateTrailingStopLoss(decimal stopPrice);

		void UpdateUsedMargin(decimal usedMargin);

		event Action SpotPriceChanged;
	}

	/// <summary>
	/// Two nullable derived values handed to UpdateCalculatedValues.
	/// </summary>
	public interface IPositionCalculatedValues
	{
		decimal? EstimatedClosePrice { get; }
		decimal? Pips { get; }
	}
}
