/*
 * Finds the multiplier in force at a moment by scanning tiers from last to first for the latest
 * one starting at or before that weekday and time, so tiers must be in weekly order.
 */
using System;
using System.Linq;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.GuaranteedStopLoss;

[Export(typeof(IGslScheduleService))]
public sealed class GslScheduleService : IGslScheduleService
{
	public decimal GetMultiplier(GslSchedule gslSchedule, DateTime dateTime)
	{
		var tiers = gslSchedule.Tiers;
		for (var i = tiers.Count - 1; i >= 0; i--)
		{
			var tier = tiers[i];

			if (dateTime.DayOfWeek > tier.DayOfWeek)
			{
				return tier.Multiplier;
			}

			if (dateTime.DayOfWeek == tier.DayOfWeek && dateTime.TimeOfDay >= tier.Time)
			{
				return tier.Multiplier;
			}
		}

		// No tier has started yet this week, for example Sunday 10:00 with Monday as the first
		// tier, so the last tier carries over; empty Tiers throws.
		return tiers.Last().Multiplier;
	}
}
