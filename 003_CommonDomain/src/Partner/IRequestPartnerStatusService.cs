/*
 * Sends a partner status request, returns a promise of the server result, and reports readiness
 * status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.Partner
{
    public interface IRequestPartnerStatusService : IReadyStatusProvider
    {
        IPromise<ServerResult> Request();
    }
}
