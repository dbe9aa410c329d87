using System;

namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// An event raised some time after it is requested: each request within the interval pushes the raise
	/// back by another interval, up to a number of intervals, so a burst of requests raises it once.
	/// </summary>
	public interface IDeferredEvent : IDisposable
	{
		event Action Raised;

		void RaiseIfNeeded();
	}

	public interface IDeferredEventsFactory
	{
		IDeferredEvent Create(TimeSpan deferInterval, int maxDeferIntervals);
	}
}
