/*
 * Exposes second-passed and date-changed notifications both as listener-based IEvent properties
 * and as plain Action events, and is disposable.
 */
using System;
using Common.Domain.Application.Events;

namespace Common.Domain.Time
{
	public interface IActiveStateClockService : IDisposable
	{
		IEvent<ISecondPassedEventListener> SecondPassedEvent { get; }

		IEvent<IDateChangedEventListener> DateChangedEvent { get; }

		event Action SecondPassed;

		event Action DateChanged;
	}
}
