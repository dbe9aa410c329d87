/*
 * Creates throttled events; by default the first raise is not immediate and the priority is
 * TimerPriority.AboveNormal.
 */
using System;
using Core.Framework.Extension.Threading.Timers;

namespace Common.Domain.Timers
{
	public interface IEventWithThrottlingFactory
	{
		IEventWithThrottling Create(TimeSpan throttlingInterval, bool raiseFirstTimeImmediately = false, TimerPriority priority = TimerPriority.AboveNormal);
	}
}
