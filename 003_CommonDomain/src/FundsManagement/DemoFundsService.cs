using System;
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.FundsManagement
{
    /// <summary>
    /// A demo deposit or withdrawal is the trader's own balance change on the trading server, over the connection
    /// signed in to the account; the amount goes in the account's cents. The server refuses what it does not allow
    /// (a live account, more than the balance) with its reason; the new balance comes back as a trader update.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDemoFundsService))]
    public class DemoFundsService : IDemoFundsService
    {
        private readonly IServerCommunicator _server;
        private readonly IMainThreadDispatcher _mainThread;

        public DemoFundsService(IServerCommunicator server, IMainThreadDispatcher mainThread)
        {
            _server = server;
            _mainThread = mainThread;
        }

        public Task<CIdAuthenticationResult> Deposit(ICIdTraderAccount account, decimal amount, string comment) =>
            ChangeBalance(account, amount, comment, ProtoChangeBalanceType.BALANCE_DEPOSIT);

        public Task<CIdAuthenticationResult> Withdraw(ICIdTraderAccount account, decimal amount, string comment) =>
            ChangeBalance(account, amount, comment, ProtoChangeBalanceType.BALANCE_WITHDRAW);

        // The form sends from the UI thread; the trading connection's requests go from the main thread.
        private Task<CIdAuthenticationResult> ChangeBalance(ICIdTraderAccount account, decimal amount, string comment, ProtoChangeBalanceType type) =>
            _mainThread.ExecuteAsync(() => Send(account, amount, comment, type));

        private async Task<CIdAuthenticationResult> Send(ICIdTraderAccount account, decimal amount, string comment, ProtoChangeBalanceType type)
        {
            var cents = (long) Math.Round(amount * (decimal) Math.Pow(10, account.DepositCurrencyDigits));
            var request = new ProtoChangeBalanceByTraderReq { Amount = cents, Type = type };
            if (!string.IsNullOrEmpty(comment))
                request.ExternalNote = comment;
            var result = await _server.SendRequestAsTask<ProtoChangeBalanceByTraderRes>(request, PublicCancellationToken.None);
            return new CIdAuthenticationResult(result.Succeed, result.Error);
        }
    }
}
