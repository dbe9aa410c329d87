/*
 * Joins into one server-facing contract the communicator, readiness and current trader account
 * members, sending as handle, promise or task, and a send without subscription.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Common.Domain.User;

namespace Common.Domain.Connection {
  public interface IServerCommunicator : ICommunicator,
    IRequestSender,
    IReadyStatusProviderExtended,
    IRequestAsPromiseSender,
    ICurrentTraderAccountProvider,
    IRequestAsTaskSender {
    void SendRequestWithoutSubscription(object request);
  }
}
