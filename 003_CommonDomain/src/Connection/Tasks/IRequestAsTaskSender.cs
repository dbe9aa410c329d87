/*
 * Sends an untyped request as an awaitable task whose result is typed to TResponse, which must be
 * a reference type. The two overloads differ only in taking the framework's
 * IPublicCancellationToken or a standard CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Connection.Tasks {
  public interface IRequestAsTaskSender {
    Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, IPublicCancellationToken cancellationToken)
      where TResponse : class;
    Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, CancellationToken cancellationToken)
      where TResponse : class;
  }
}
