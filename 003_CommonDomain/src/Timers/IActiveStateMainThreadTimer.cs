using System;
using Core.Framework.Extension.Threading.Timers;

namespace Common.Domain.Timers
{
	/// <summary>
	/// It's main thread timer, that ticks only in active state.
	/// In active state the <see cref="IActiveStateMainThreadTimer.Tick"/> event is invoked inside main thread with the specified period (<see cref="IActiveStateMainThreadTimer.Interval"/>).
	/// The timer can be started \ stopped multiple times.
	/// Moreover the state of the timer (started or not) persists between different activation.
	/// </summary>
	public interface IActiveStateMainThreadTimer : IDisposable
	{
		/// <summary>
		/// Interval and Priority can be changed after creation.
		/// </summary>
		TimeSpan Interval { get; set; }

		/// <summary>
		/// Per the summary, this stays as set across activations, so it can be true while no ticks
		/// fire.
		/// </summary>
		bool IsStarted { get; }

		TimerPriority Priority { get; set; }

		void Start();

		void Stop();

		event Action Tick;
	}
}
