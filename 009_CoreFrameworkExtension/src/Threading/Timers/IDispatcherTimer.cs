using System;

namespace Core.Framework.Extension.Threading.Timers
{
	public enum TimerPriority
	{
		Lowest,
		BelowNormal,
		Normal,
		AboveNormal,
		Highest,
	}

	/// <summary>
	/// A timer whose <see cref="Tick"/> is raised on its dispatcher's thread. It can be started and stopped
	/// many times; a tick due from before a Stop never arrives.
	/// </summary>
	public interface IDispatcherTimer : IDisposable
	{
		TimeSpan Interval { get; set; }
		TimerPriority Priority { get; set; }
		bool IsStarted { get; }

		void Start();
		void Stop();

		event Action Tick;
	}

	public interface IUIThreadTimer : IDispatcherTimer
	{
	}

	public interface IUIThreadTimerFactory
	{
		/// <summary>
		/// The timer ticks every interval into onTick; start says whether it starts at once.
		/// </summary>
		IUIThreadTimer CreateUIThreadTimer(Action onTick, TimeSpan interval, bool start, TimerPriority priority = TimerPriority.Normal);
	}

	/// <summary>
	/// Makes the system (thread-pool) timers that drive the dispatcher timers.
	/// </summary>
	public interface ISystemTimersFactory
	{
		/// <summary>
		/// Calls callback once, on a pool thread, after dueTime; disposing the result cancels it.
		/// </summary>
		IDisposable StartOnce(TimeSpan dueTime, Action callback);
	}

	/// <summary>
	/// A session is one run of a timer from Start to Stop; ticks of an ended session are dropped.
	/// </summary>
	public interface ITimerSessionFactory
	{
		ITimerSession Create();
	}

	public interface ITimerSession : IDisposable
	{
		bool IsActive { get; }
	}
}
