/*
 * Declares a disposable Raised event that is requested through RaiseIfNeeded and has an adjustable
 * throttling interval.
 */
using System;

namespace Common.Domain.Timers
{
	public interface IEventWithThrottling : IDisposable
	{
		TimeSpan ThrottlingInterval { get; set; }

		event Action Raised;

		void RaiseIfNeeded();
	}
}
