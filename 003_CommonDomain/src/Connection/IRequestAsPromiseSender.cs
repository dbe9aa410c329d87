/*
 * Sends an untyped request object and returns a promise carrying its result and response; the
 * cancellation token is optional and defaults to null.
 */
using System.Threading;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.Connection {
  public interface IRequestAsPromiseSender {
    IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null);
  }
}
