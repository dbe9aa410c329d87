/*
 * Builds and sends the hub requests that start, stop and restart copying a strategy, and turns
 * each response into a result. Money amounts are scaled with the investing account's deposit
 * currency digits through CopyMessageConverter.ToMoney. An equity stop loss goes into a request
 * only when it is positive. Each call awaits one request on the shared communicator.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.StrategyProviders;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.CopyingManagement
{
    /// <summary>
    /// Start (ProtoJMCreateFollowerReq: the account, the strategy, the deposit and the equity stop loss), stop
    /// (ProtoJMStopFollowingReq) and restart (ProtoJMStartFollowingReq) of copying, sent to the hub.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICopyingManagementRequestService))]
    public class CopyingManagementRequestService : ReadyStatusWrapper, ICopyingManagementRequestService
    {
        private readonly ICIdCommunicator _communicator;

        /// <summary>
        /// The communicator also supplies the ready state of the base.
        /// </summary>
        public CopyingManagementRequestService(ICIdCommunicator communicator) : base(communicator)
        {
            _communicator = communicator;
        }

        public async Task<StartCopyingResult> SendStartCopyingAsync(IStrategyProvider strategyProvider, ICIdTraderAccount cIdTraderAccount, decimal deposit,
            decimal equityStopLossValue, IPublicCancellationToken cancellationToken)
        {
            // The investing account's currency digits scale both amounts, so a deposit of 1000.5
            // with 2 digits is sent as 100050.
            var digits = cIdTraderAccount.DepositCurrencyDigits;
            var request = new ProtoJMCreateFollowerReq
            {
                TraderLogin = cIdTraderAccount.TraderLogin,
                PlantId = cIdTraderAccount.PlantId,
                StrategyProviderId = strategyProvider.Id,
                Deposit = CopyMessageConverter.ToMoney(deposit, digits)
            };
            // A value of zero or less leaves AccountSlEquityThreshold unset, so the follower is
            // created without an equity stop loss.
            if (equityStopLossValue > 0)
                request.AccountSlEquityThreshold = CopyMessageConverter.ToMoney(equityStopLossValue, digits);
            var result = await _communicator.SendRequestAsTask<ProtoJMCreateFollowerRes>(request, cancellationToken);
            // On success the result carries the new follower's id; otherwise it carries the
            // request's error.
            return result.Succeed ? new StartCopyingResult(result.Response.StrategyFollowerId) : new StartCopyingResult(result.Error);
        }

        /// <summary>
        /// Reports only success or failure, and the error of a failed stop is dropped.
        /// </summary>
        public async Task<bool> SendStopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            var result = await _communicator.SendRequestAsTask<ProtoJMStopFollowingRes>(new ProtoJMStopFollowingReq { StrategyFollowerId = follower.Id }, cancellationToken);
            return result.Succeed;
        }

        public async Task<RestartCopyingResult> SendRestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount, decimal equityStopLossValue,
            IPublicCancellationToken cancellationToken)
        {
            // A restart sends only the follower id and an optional stop loss, with no deposit or
            // strategy.
            var request = new ProtoJMStartFollowingReq { StrategyFollowerId = follower.Id };
            // As with a start, a stop loss of zero or less is left out of the request.
            if (equityStopLossValue > 0)
                request.AccountSlEquityThreshold = CopyMessageConverter.ToMoney(equityStopLossValue, cIdTraderAccount.DepositCurrencyDigits);
            var result = await _communicator.SendRequestAsTask<ProtoJMStartFollowingRes>(request, cancellationToken);
            // Success returns the shared RestartCopyingResult.Success value, and a failure wraps
            // the error.
            return result.Succeed ? RestartCopyingResult.Success : new RestartCopyingResult(result.Error);
        }
    }
}
