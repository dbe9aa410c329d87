/*
 * One schedule step: from DayOfWeek at Time of day, Multiplier applies until the next tier's
 * start.
 */
using System;

namespace Common.Domain.Symbols.GuaranteedStopLoss;

public sealed class GslScheduleTier
{
	public DayOfWeek DayOfWeek { get; }
	public TimeSpan Time { get; }
	public decimal Multiplier { get; }

	public GslScheduleTier(DayOfWeek dayOfWeek, TimeSpan time, decimal multiplier)
	{
		DayOfWeek = dayOfWeek;
		Time = time;
		Multiplier = multiplier;
	}
}
