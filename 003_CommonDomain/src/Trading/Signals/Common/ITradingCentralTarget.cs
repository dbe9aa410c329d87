/*
 * Target with resistance and support level arrays, pivot, term, UTC publish time, story and image
 * link; IsRising and TargetPrice may be null.
 */
using Common.Domain.Trading.Signals.TradingCentral;
using System;

namespace Common.Domain.Trading.Signals.Common
{
	public interface ITradingCentralTarget : ITarget
	{
		decimal[] ResistanceLevels { get; }

		decimal[] SupportLevels { get; }

		decimal Pivot { get; }

		string SymbolAlias { get; }

		string ImageUrl { get; }

		TargetTerm Term { get; }

		DateTime UtcPublishTime { get; }

		ITradingCentralTargetStory Story { get; }

		bool? IsRising { get; }

		decimal? TargetPrice { get; }
	}
}
