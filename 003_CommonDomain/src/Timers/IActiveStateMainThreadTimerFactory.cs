/*
 * Creates IActiveStateMainThreadTimer instances; the schedule mode defaults to
 * ScheduleMode.FixedInterval when omitted.
 */
using Core.Framework.Extension.Implementation.Threading.Timers;

namespace Common.Domain.Timers
{
	public interface IActiveStateMainThreadTimerFactory
	{
		IActiveStateMainThreadTimer Create(ScheduleMode scheduleMode = ScheduleMode.FixedInterval);
	}
}
