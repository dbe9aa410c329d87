/*
 * Chains two promises. When the first completes successfully, a second promise is built from its
 * result, and that promise's result completes this one. On failure, this one completes with the
 * error factory's result.
 */
using System;

namespace Common.Domain.Promises
{
  public class
    PromiseWithParameterWrapper<T1, T2> : Promise<T2> where T1 : IPromiseResult where T2 : IPromiseResult
  {
    private readonly Func<T1, T2> _errorResultFactory;
    private readonly Func<T1, IPromise<T2>> _secondActionFactory;

    [Obsolete("Use async await instead")]
    public PromiseWithParameterWrapper(IPromise<T1> firstAction,
      Func<T1, IPromise<T2>> secondActionFactory, Func<T1, T2> errorResultFactory = null)
    {
      _secondActionFactory = secondActionFactory;
      _errorResultFactory = errorResultFactory;
      // Subscribing last means both factories are already set if the first promise completes
      // during this call.
      firstAction.OnCompleted(OnFirstActionCompleted);
    }

    private void OnFirstActionCompleted(T1 result)
    {
      if (result.Succeed)
      {
        _secondActionFactory(result).Complete(this);
      }
      else
      {
        // A failure completes this promise only when a factory was given. ContinueWith supplies
        // one; OnSuccessContinueWith does not.
        if (_errorResultFactory != null)
        {
          RaiseCompleted(_errorResultFactory(result));
        }
      }
    }
  }
}
