/*
 * Promise base whose protected constructor always passes CancellationToken.None, for subclasses
 * that never cancel.
 */
using System.Threading;

namespace Common.Domain.Promises
{
  public class PromiseWithoutCancellationToken<TResult> : Promise<TResult>
    where TResult : PromiseResult
  {
    protected PromiseWithoutCancellationToken() : base(CancellationToken.None)
    {
    }
  }
}
