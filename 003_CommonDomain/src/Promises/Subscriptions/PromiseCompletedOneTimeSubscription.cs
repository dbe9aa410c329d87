/*
 * Runs an action once, the first time a promise raises Completed, and optionally only if a
 * predicate accepts the result. The handler unsubscribes before anything else, so a rejected
 * result still ends the subscription for good.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.Promises.Subscriptions
{
  public class PromiseCompletedOneTimeSubscription<TResult> where TResult : IPromiseResult
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("PromiseCompletedOneTimeSubscription");
    private readonly Action<TResult> _action;
    private readonly string _callerFilePath;
    private readonly Predicate<TResult> _predicate;
    private readonly IPromise<TResult> _promise;

    public PromiseCompletedOneTimeSubscription(IPromise<TResult> promise, Action<TResult> action, string callerFilePath, Predicate<TResult> predicate = null)
    {
      _promise = promise;
      _action = action;
      _callerFilePath = callerFilePath;
      _predicate = predicate;
      _promise.Completed += OnPromiseCompleted;
    }

    private void OnPromiseCompleted(TResult promiseResult)
    {
      _promise.Completed -= OnPromiseCompleted;
      // A null predicate accepts every result.
      if (_predicate == null || _predicate(promiseResult))
      {
        try
        {
          _action(promiseResult);
        }
        catch (Exception)
        {
          // The caller's file path is logged to locate the failing callback. The bare throw then
          // rethrows the original exception with its stack trace.
          _logger.Info("CallerFilePath: " + _callerFilePath);
          throw;
        }
      }
    }
  }
}
