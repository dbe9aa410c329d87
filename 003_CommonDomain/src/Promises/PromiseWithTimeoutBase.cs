/*
 * Base for promises that finish either from their own source or from a one-shot main-thread timer
 * started during construction. Subclasses implement OnTimeout and complete through
 * RaiseCompleteWithSynchronization, which lets only the first of the competing completions
 * through. Cleanup detaches and disposes the timer.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Promises
{
  public abstract class PromiseWithTimeoutBase<TResult> : Promise<TResult>
    where TResult : PromiseResult
  {
    private readonly IPowerConsumingMainThreadTimer _timer;
    /// <summary>
    /// This is 0 until the first completion and then 1. It is switched atomically.
    /// </summary>
    private int _hasBeenCompletedTimes;

    protected PromiseWithTimeoutBase(IPowerConsumingMainThreadTimerFactory timerFactory,
      TimeSpan timeoutInterval)
      : this(timerFactory, timeoutInterval, CancellationToken.None)
    {
    }

    protected PromiseWithTimeoutBase(IPowerConsumingMainThreadTimerFactory timerFactory,
      TimeSpan timeoutInterval,
      CancellationToken cancellationToken)
      : base(cancellationToken)
    {
      _timer = timerFactory.Create(ScheduleMode.Once);
      _timer.Interval = timeoutInterval;
      _timer.Tick += OnTimeout;
      _timer.Start();
    }

    protected abstract void OnTimeout();

    protected void RaiseCompleteWithSynchronization(TResult promiseResult)
    {
      // CompareExchange sets 0 to 1 and returns the old value, so only the caller that sees 0
      // raises completion. A timeout that fires after the source has finished, or a source that
      // finishes after the timeout, is dropped.
      if (Interlocked.CompareExchange(ref _hasBeenCompletedTimes, 1, 0) == 0)
      {
        RaiseCompleted(promiseResult);
      }
    }

    protected override void Cleanup()
    {
      _timer.Tick -= OnTimeout;
      _timer.Dispose();
      base.Cleanup();
    }
  }
}
