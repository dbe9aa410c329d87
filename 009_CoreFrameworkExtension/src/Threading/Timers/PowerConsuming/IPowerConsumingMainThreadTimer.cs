using System;
using Core.Framework.Extension.Implementation.Threading.Timers;

namespace Core.Framework.Extension.Threading.Timers.PowerConsuming
{
	/// <summary>
	/// A main-thread timer that keeps ticking in the background too, so it costs power.
	/// </summary>
	public interface IPowerConsumingMainThreadTimer : IDispatcherTimer
	{
	}

	public interface IPowerConsumingMainThreadTimerFactory
	{
		IPowerConsumingMainThreadTimer Create(ScheduleMode scheduleMode);

		/// <summary>
		/// A periodic timer with onTick subscribed to Tick; start says whether it starts at once.
		/// </summary>
		IPowerConsumingMainThreadTimer Create(Action onTick, TimeSpan interval, bool start);
	}
}
