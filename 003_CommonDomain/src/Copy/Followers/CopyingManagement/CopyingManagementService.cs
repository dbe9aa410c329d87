/*
 * Runs the start, stop and restart copying operations against the server and publishes the outcome
 * through the shared event source. Each method follows the same path. It waits until the request
 * service reports ready, sends the request, raises the matching event on success, and then returns
 * the server result unchanged. A failed result raises no event, so callers must inspect the
 * returned value themselves. Because the event is raised before the method returns, subscribers
 * have already run by the time the awaiting caller continues.
 */
using System.Threading.Tasks;

using Common.Domain.Async;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Extensions;

using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.CopyingManagement
{
    [Export(typeof(ICopyingManagementService))]
    public class CopyingManagementService : ICopyingManagementService
    {
        private readonly ICopyingManagementEventSource _copyingManagementEventSource;
        private readonly ICopyingManagementRequestService _copyingManagementRequestService;

        public CopyingManagementService(ICopyingManagementRequestService copyingManagementRequestService, ICopyingManagementEventSource copyingManagementEventSource)
        {
            _copyingManagementRequestService = copyingManagementRequestService;
            _copyingManagementEventSource = copyingManagementEventSource;
        }

        public async Task<StartCopyingResult> StartCopyingAsync(IStrategyProvider strategyProvider, decimal deposit, decimal equityStopLossValue, ICIdTraderAccount cIdTraderAccount,
                                                                IPublicCancellationToken cancellationToken)
        {
            // Sending before the request service is ready is not attempted; the wait honours the
            // same cancellation token as the request.
            await ReadyStatusAsyncAwaiter.ReadyAsync(cancellationToken, _copyingManagementRequestService);
            var result = await _copyingManagementRequestService.SendStartCopyingAsync(strategyProvider, cIdTraderAccount, deposit, equityStopLossValue, cancellationToken);
            if (result.Succeed)
            {
                // The event carries the id assigned by the server, which only a successful result
                // holds, and the caller's deposit rather than any value echoed back.
                _copyingManagementEventSource.RaiseCopyingStarted(result.StrategyFollowerId, deposit);
            }

            return result;
        }

        public async Task<bool> StopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            await _copyingManagementRequestService.ReadyAsync(cancellationToken);
            var result = await _copyingManagementRequestService.SendStopCopyingAsync(follower, cancellationToken);

            // The stop request reports plain success or failure as a bool, so the event is keyed
            // on the follower's existing id.
            if (result)
            {
                _copyingManagementEventSource.RaiseCopyingStopped(follower.Id);
            }

            return result;
        }

        public async Task<RestartCopyingResult> RestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount, decimal equityStopLoss,
                                                                    IPublicCancellationToken cancellationToken)
        {
            await _copyingManagementRequestService.ReadyAsync(cancellationToken);
            var result = await _copyingManagementRequestService.SendRestartCopyingAsync(follower, cIdTraderAccount, equityStopLoss, cancellationToken);

            // A restart keeps the follower's id, so the event carries that id rather than anything
            // read from the result.
            if (result.Succeed)
            {
                _copyingManagementEventSource.RaiseCopyingRestarted(follower.Id);
            }

            return result;
        }
    }
}
