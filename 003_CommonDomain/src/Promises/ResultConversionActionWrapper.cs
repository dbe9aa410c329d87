/*
 * Promise that completes with the output of one of two converters applied to another promise's
 * result: one converter on success, the other on failure.
 */
using System;

namespace Common.Domain.Promises
{
  public class ResultConversionActionWrapper<T1, T2> : Promise<T2>
    where T1 : IPromiseResult where T2 : IPromiseResult
  {
    public ResultConversionActionWrapper(IPromise<T1> promise,
      Func<T1, T2> successResultConverter,
      Func<T1, T2> errorResultConverter)
    {
      promise.OnSuccess(obj => RaiseCompleted(successResultConverter(obj)));
      promise.OnFailure(obj => RaiseCompleted(errorResultConverter(obj)));
    }
  }
}
