/*
 * Sends a copy's new equity stop loss to the hub and records it on the copy only once the hub
 * accepts it. The money value is converted with the deposit-currency digits of the copy's parent
 * account. It falls back to CopyMessageConverter.DefaultMoneyDigits when no parent account is
 * found. The result code tells apart set, removed, out of range and any other failure.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    /// <summary>Sets (a value) or removes (null) a copy's equity stop loss at the hub (ProtoJMSetMirroringEquitySLReq; 0 removes it).</summary>
    [Export(InstanceKind.Singleton, typeof(ISetEquityStopLossService))]
    public class SetEquityStopLossService : ReadyStatusWrapper, ISetEquityStopLossService
    {
        private readonly ICIdCommunicator _communicator;
        private readonly IParentAccountsRepository _parentAccountsRepository;

        public SetEquityStopLossService(ICIdCommunicator communicator, IParentAccountsRepository parentAccountsRepository) : base(communicator)
        {
            _communicator = communicator;
            _parentAccountsRepository = parentAccountsRepository;
        }

        /// <summary>
        /// On failure the copy keeps and reports its previous threshold, and the new value is
        /// stored only after the hub answers with success.
        /// </summary>
        public async Task<SetEquityThresholdResult> SetAsync(decimal? equityValue, IFollower follower, IPublicCancellationToken cancellationToken)
        {
            var digits = _parentAccountsRepository.FindParentAccount(follower)?.DepositCurrencyDigits ?? CopyMessageConverter.DefaultMoneyDigits;
            var request = new ProtoJMSetMirroringEquitySLReq
            {
                TraderLogin = follower.TraderLogin,
                PlantId = follower.PlantId,
                AccountSlEquityThreshold = equityValue is decimal value ? CopyMessageConverter.ToMoney(value, digits) : 0
            };
            var result = await _communicator.SendRequestAsTask<ProtoJMSetMirroringEquitySLRes>(request, cancellationToken);
            // EquityStopLossOutOfRange is the one error told apart; any other error, or a failure
            // with no error attached, gives UnknownError.
            if (!result.Succeed)
                return new SetEquityThresholdResult(result.Error?.ErrorCode == ProtoJMErrorCodes.EquityStopLossOutOfRange
                    ? SetEquityThresholdResultCode.InvalidEquityThreshold : SetEquityThresholdResultCode.UnknownError, follower.EquityStopLossThreshold);
            (follower as Follower)?.UpdateEquityStopLossThreshold(equityValue);
            // Only a concrete Follower is updated above. A null value reports RemovedSuccessfully
            // and any other value SetSuccessfully, and the value is echoed back.
            return new SetEquityThresholdResult(equityValue == null ? SetEquityThresholdResultCode.RemovedSuccessfully : SetEquityThresholdResultCode.SetSuccessfully,
                equityValue);
        }
    }
}
