/*
 * Returns the multiplier a guaranteed stop-loss schedule gives for a given time.
 */
using System;

namespace Common.Domain.Symbols.GuaranteedStopLoss {
	public interface IGslScheduleService {
		decimal GetMultiplier(GslSchedule gslSchedule, DateTime dateTime);
	}
}
