/*
 * Raw data for one target: alias, UTC publish time, level arrays, pivot, story and image link.
 */
using System;

namespace Common.Domain.Trading.Signals.TradingCentral
{
	public interface ITradingCentralTargetData
	{
		string SymbolAlias { get; }

		DateTime UtcPublishTime { get; }

		decimal[] ResistanceLevels { get; }

		decimal[] SupportLevels { get; }

		decimal Pivot { get; }

		TradingCentralTargetStory Story { get; }

		string ImageUrl { get; }
	}
}
