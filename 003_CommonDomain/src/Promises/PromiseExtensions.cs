/*
 * Fluent extension methods over IPromise that attach one-shot completion callbacks or compose
 * promises by converting results, chaining a second promise, or adding a cancellation token or a
 * timeout. The callback methods create a PromiseCompletedOneTimeSubscription and return the same
 * promise so calls can be chained. The composition methods return a new wrapper promise that
 * completes from the source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises.Subscriptions;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Promises
{
  public static class PromiseExtensions
  {
    public static IPromise<T2> ConvertResult<T1, T2>(this IPromise<T1> promise,
      Func<T1, T2> resultConverter)
      where T1 : IPromiseResult
      where T2 : IPromiseResult
    {
      // The same converter is applied whether the source succeeds or fails.
      return promise.ConvertResult(resultConverter, resultConverter);
    }

    public static IPromise<T2> ConvertResult<T1, T2>(this IPromise<T1> promise,
      Func<T1, T2> successResultConverter,
      Func<T1, T2> errorResultConverter)
      where T1 : IPromiseResult
      where T2 : IPromiseResult
    {
      return new ResultConversionActionWrapper<T1, T2>(promise, successResultConverter,
        errorResultConverter);
    }

    /// <summary>
    /// The compiler fills callerFilePath with the calling source file. The subscription logs it if
    /// the action throws.
    /// </summary>
    public static IPromise<T> OnFailure<T>(
      this IPromise<T> promise,
      Action<T> action,
      [CallerFilePath] string callerFilePath = "")
      where T : IPromiseResult
    {
      // The subscription is not stored. It stays reachable through the promise's Completed event
      // until it fires and removes itself. The predicate restricts the action to results whose
      // Succeed is false.
      _ = new PromiseCompletedOneTimeSubscription<T>(promise, action, callerFilePath,
        r => r.Succeed == false);
      return promise;
    }

    public static IPromise<T> OnFailure<T>(
      this IPromise<T> promise,
      Action action,
      [CallerFilePath] string callerFilePath = "")
      where T : IPromiseResult
    {
      // Adapts a parameterless action by ignoring the result. The caller path is passed through so
      // the log names the original caller rather than this file.
      return promise.OnFailure(r => action.Invoke(), callerFilePath);
    }

    public static IPromise<T> OnCompleted<T>(
      this IPromise<T> promise,
      Action<T> action,
      [CallerFilePath] string callerFilePath = "")
      where T : IPromiseResult
    {
      // With no predicate, the action runs on success and on failure alike.
      _ = new PromiseCompletedOneTimeSubscription<T>(promise, action, callerFilePath);
      return promise;
    }

    public static IPromise<T> OnSuccess<T>(
      this IPromise<T> promise,
      Action<T> action,
      [CallerFilePath] string callerFilePath = "")
      where T : IPromiseResult
    {
      // The predicate restricts the action to results whose Succeed is true.
      _ = new PromiseCompletedOneTimeSubscription<T>(promise, action, callerFilePath,
        r => r.Succeed);
      return promise;
    }

    public static IPromise<T1> WithCancellation<T1>(this IPromise<T1> originalPromiseWithoutCancellation,
      CancellationToken cancellationToken) where T1 : IPromiseResult
    {
      return new PromiseCancellationWrapper<T1>(originalPromiseWithoutCancellation,
        cancellationToken);
    }

    public static IPromise<T2> OnSuccessContinueWith<T1, T2>(this IPromise<T1> firstAction,
      Func<T1, IPromise<T2>> secondActionFactory)
      where T1 : IPromiseResult
      where T2 : IPromiseResult
    {
      // No error result factory is passed, so a failed first promise never completes the returned
      // one. Only a successful result reaches secondActionFactory.
      return new PromiseWithParameterWrapper<T1, T2>(firstAction, secondActionFactory);
    }

    public static IPromise<T2> ContinueWith<T1, T2>(this IPromise<T1> firstAction,
      Func<T1, IPromise<T2>> secondActionFactory,
      Func<T1, T2> errorResultFactory)
      where T1 : IPromiseResult
      where T2 : IPromiseResult
    {
      return new PromiseWithParameterWrapper<T1, T2>(firstAction, secondActionFactory, errorResultFactory);
    }

    public static IPromise<T> ContinueWith<T>(this IPromise<T> firstAction,
      Func<T, IPromise<T>> secondActionFactory) where T : IPromiseResult
    {
      // A failed first result is passed through unchanged as the returned promise's result.
      return new PromiseWithParameterWrapper<T, T>(firstAction, secondActionFactory, arg => arg);
    }

    public static IPromise<T1> OnFailureComplete<T1>(this IPromise<T1> initialAction,
      Promise<T1> completedAction) where T1 : IPromiseResult
    {
      // Only failures are forwarded: on failure, completedAction completes with the same result,
      // and on success it is left untouched.
      initialAction.OnFailure(completedAction.RaiseCompleted);
      return initialAction;
    }

    public static TCompletedAsyncAction Complete<T1, TCompletedAsyncAction>(this IPromise<T1> initialAction,
      TCompletedAsyncAction completedAction) where T1 : IPromiseResult
      where TCompletedAsyncAction : Promise<T1>
    {
      // Every result of the initial promise is forwarded into completedAction, and completedAction
      // is returned. PromiseWithParameterWrapper uses this to pipe the second promise's result
      // into itself.
      initialAction.OnCompleted(completedAction.RaiseCompleted);
      return completedAction;
    }

    public static TimeoutPromiseWrapper<PromiseResultWithResponse> WrapWithTimeout(
      this IPromise<PromiseResultWithResponse> promise,
      IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval)
    {
      // On timeout, the wrapper completes with a failed PromiseResultWithResponse that has no
      // response and carries a TimeoutError.
      return new TimeoutPromiseWrapper<PromiseResultWithResponse>(promise, timerFactory,
        timeoutInterval, () => new PromiseResultWithResponse(false, null, new TimeoutError()));
    }

    public static TimeoutPromiseWrapper<PromiseResult> WrapWithTimeout(
      this IPromise<PromiseResult> promise,
      IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval)
    {
      // The timeout result is a PromiseResultWithResponse. The Func<PromiseResult> accepts it
      // because that type converts to PromiseResult.
      return new TimeoutPromiseWrapper<PromiseResult>(promise, timerFactory,
        timeoutInterval, () => new PromiseResultWithResponse(false, null, new TimeoutError()));
    }
  }
}
