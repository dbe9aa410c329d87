/*
 * Wraps a promise with a timeout. Whichever comes first completes this promise: the wrapped
 * promise's result or the timer tick producing the factory's timeout result. The base's
 * synchronization ignores the later one.
 */
using System;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Promises
{
  public class TimeoutPromiseWrapper<TResult> : PromiseWithTimeoutBase<TResult> where TResult : PromiseResult
  {
    private readonly Func<TResult> _timeoutResultFactory;
    private readonly IPromise<TResult> _wrappedPromise;

    [Obsolete("Use async await instead")]
    public TimeoutPromiseWrapper(IPromise<TResult> wrappedPromise,
      IPowerConsumingMainThreadTimerFactory timerFactory,
      TimeSpan timeoutInterval, Func<TResult> timeoutResultFactory)
      : base(timerFactory, timeoutInterval)
    {
      _wrappedPromise = wrappedPromise;
      _timeoutResultFactory = timeoutResultFactory;
      // This subscription is made after the base constructor has already started the timer.
      _wrappedPromise.Completed += OnWrappedPromiseCompleted;
    }

    protected override void OnTimeout()
    {
      RaiseCompleteWithSynchronization(_timeoutResultFactory());
    }

    private void OnWrappedPromiseCompleted(TResult result)
    {
      RaiseCompleteWithSynchronization(result);
    }

    protected override void Cleanup()
    {
      // Detaches from the wrapped promise before the base detaches and disposes the timer.
      _wrappedPromise.Completed -= OnWrappedPromiseCompleted;
      base.Cleanup();
    }
  }
}
