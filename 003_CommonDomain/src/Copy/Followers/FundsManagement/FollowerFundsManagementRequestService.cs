/*
 * Sends deposit and withdrawal requests that move money between a copy and its parent account, and
 * maps the hub's answer to a small result enum. Both requests carry the copy's Id and an amount
 * converted by CopyMessageConverter.ToMoney with the parent account's currency digits. Neither
 * method changes the copy object itself.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement
{
    /// <summary>Moves money from the parent account into a copy (ProtoJMDepositInvestmentReq) and back (ProtoJMWithdrawInvestmentReq).</summary>
    [Export(InstanceKind.Singleton, typeof(IFollowerFundsManagementRequestService))]
    public class FollowerFundsManagementRequestService : ReadyStatusWrapper, IFollowerFundsManagementRequestService
    {
        private readonly ICIdCommunicator _communicator;
        private readonly IParentAccountsRepository _parentAccountsRepository;

        public FollowerFundsManagementRequestService(ICIdCommunicator communicator, IParentAccountsRepository parentAccountsRepository) : base(communicator)
        {
            _communicator = communicator;
            _parentAccountsRepository = parentAccountsRepository;
        }

        /// <summary>
        /// Digits of the parent account's deposit currency, or DefaultMoneyDigits when
        /// FindParentAccount returns null, so the conversion always has a digit count.
        /// </summary>
        private int Digits(IFollower follower) => _parentAccountsRepository.FindParentAccount(follower)?.DepositCurrencyDigits ?? CopyMessageConverter.DefaultMoneyDigits;

        /// <summary>
        /// Success maps to Success and only a NotEnoughMoney error becomes NotEnoughMoney. Every
        /// other failure, including one with no error attached, becomes UnspecifiedError.
        /// </summary>
        public async Task<DepositInvestmentResult> SendAddFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            var result = await _communicator.SendRequestAsTask<ProtoJMDepositInvestmentRes>(
                new ProtoJMDepositInvestmentReq { StrategyFollowerId = follower.Id, Amount = CopyMessageConverter.ToMoney(amount, Digits(follower)) }, cancellationToken);
            if (result.Succeed)
                return DepositInvestmentResult.Success;
            return result.Error?.ErrorCode == ProtoJMErrorCodes.NotEnoughMoney ? DepositInvestmentResult.NotEnoughMoney : DepositInvestmentResult.UnspecifiedError;
        }

        /// <summary>
        /// Follows the deposit path with the same amount conversion, but the error told apart here
        /// is InsufficientFunds.
        /// </summary>
        public async Task<WithdrawInvestmentResult> SendRemoveFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            var result = await _communicator.SendRequestAsTask<ProtoJMWithdrawInvestmentRes>(
                new ProtoJMWithdrawInvestmentReq { StrategyFollowerId = follower.Id, Amount = CopyMessageConverter.ToMoney(amount, Digits(follower)) }, cancellationToken);
            if (result.Succeed)
                return WithdrawInvestmentResult.Success;
            return result.Error?.ErrorCode == ProtoJMErrorCodes.InsufficientFunds ? WithdrawInvestmentResult.InsufficientFunds : WithdrawInvestmentResult.UnspecifiedError;
        }
    }
}
