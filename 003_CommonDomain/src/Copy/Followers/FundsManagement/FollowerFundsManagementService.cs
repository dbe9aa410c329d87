/*
 * Sends add-funds and remove-funds requests for a follower and protects the equity stop-loss
 * during withdrawals. Readiness comes from the request service through the ReadyStatusWrapper
 * base. Before a removal, it asks whether the withdrawal would bring equity to or below the
 * stop-loss threshold. If it would, the stop-loss is cleared through the set-equity-stop-loss
 * service, and only then is the remove-funds request sent. Adding funds is passed straight to the
 * request service.
 */
using System.Threading.Tasks;

using Common.Domain.Application.Ready;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.Extensions;

using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement
{
    [Export(typeof(IFollowerFundsManagementService))]
    public class FollowerFundsManagementService : ReadyStatusWrapper, IFollowerFundsManagementService
    {
        private readonly IFollowerEquityProvider _followerEquityProvider;
        private readonly IFollowerFundsManagementRequestService _followerFundsManagementRequestService;
        private readonly ISetEquityStopLossService _setEquityStopLossService;

        public FollowerFundsManagementService(IFollowerFundsManagementRequestService followerFundsManagementRequestService, ISetEquityStopLossService setEquityStopLossService,
                                              IFollowerEquityProvider followerEquityProvider)
            : base(followerFundsManagementRequestService)
        {
            _followerFundsManagementRequestService = followerFundsManagementRequestService;
            _setEquityStopLossService = setEquityStopLossService;
            _followerEquityProvider = followerEquityProvider;
        }

        /// <summary>
        /// GetValueOrDefault turns a missing threshold into zero, so followers without a stop-loss
        /// never require deactivation.
        /// </summary>
        public async Task<bool> CalculateEquityStopLossDeactivationRequiredAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            if (follower.EquityStopLossThreshold.GetValueOrDefault() == decimal.Zero)
            {
                //if value is zero, we can't deactivate it
                return false;
            }

            var equityValue = await _followerEquityProvider.GetFollowerEquityAsync(follower, cancellationToken).ConfigureAwait(false);
            // When equity cannot be loaded, the method answers no rather than clearing the
            // stop-loss on a guess.
            if (equityValue == null)
            {
                return false;
            }

            // Example: equity 800 with threshold 500. Withdrawing 350 leaves 450, which is at or
            // below 500, so the result is true. Withdrawing 200 leaves 600, so it is false.
            var newEquityValue = equityValue - amount;

            return newEquityValue <= follower.EquityStopLossThreshold && follower.EquityStopLossThreshold.HasValue;
        }

        public async Task<DepositInvestmentResult> AddFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            return await _followerFundsManagementRequestService.SendAddFundsRequestAsync(follower, amount, cancellationToken);
        }

        public async Task<WithdrawInvestmentResult> RemoveFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            // The stop-loss is cleared before the withdrawal so lower equity cannot trigger it.
            if (await CalculateEquityStopLossDeactivationRequiredAsync(follower, amount, cancellationToken).ConfigureAwait(false))
            {
                await _setEquityStopLossService.ReadyAsync(cancellationToken).ConfigureAwait(false);
                // Passing null as the value removes the follower's equity stop-loss.
                await _setEquityStopLossService.SetAsync(null, follower, cancellationToken).ConfigureAwait(false);
            }

            return await _followerFundsManagementRequestService.SendRemoveFundsRequestAsync(follower, amount, cancellationToken);
        }
    }
}
