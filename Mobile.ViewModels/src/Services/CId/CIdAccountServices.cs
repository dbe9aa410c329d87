/*
 * Sends the hub's account requests through one helper. Each call builds a protobuf request, sends
 * it on the main thread and turns the reply into a CIdAuthenticationResult that holds only success
 * and error. The management service maps rename, hide, share and revoke to one request each. The
 * creation service picks the demo or the live request by IsLive and lists deposit currencies from
 * the linked accounts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Repositories.Account;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.CreateAccount;

namespace Mobile.ViewModels.Services.CId
{
    /// <summary>
    /// Shared by both services below, so every hub request here is sent and converted the same way.
    /// </summary>
    internal static class CIdRequests
    {
        /// <summary>Sent from the main thread, where the hub's replies complete the request (the view models call from the UI's).</summary>
        public static Task<CIdAuthenticationResult> Send<TResponse>(this ICIdCommunicator communicator, IMainThreadDispatcher mainThread, object request) where TResponse : class =>
            mainThread.ExecuteAsync(async () =>
            {
                // The typed response is awaited only for its outcome and its content is dropped,
                // so callers learn success and error and nothing else.
                RequestResult<TResponse> result = await communicator.SendRequestAsTask<TResponse>(request, PublicCancellationToken.None);
                return new CIdAuthenticationResult(result.Succeed, result.Error);
            });
    }

    /// <summary>The hub's requests about a trading account of the user, each answered with the hub's result.</summary>
    [Export(typeof(ITradingAccountsManagementService))]
    public sealed class TradingAccountsManagementService : ITradingAccountsManagementService
    {
        private readonly ICIdCommunicator _communicator;
        private readonly IMainThreadDispatcher _mainThread;

        public TradingAccountsManagementService(ICIdCommunicator communicator, IMainThreadDispatcher mainThread)
        {
            _communicator = communicator;
            _mainThread = mainThread;
        }

        public Task<CIdAuthenticationResult> Rename(ICIdTraderAccount account, string name) =>
            _communicator.Send<ProtoCIDSetCtidTraderAccountNameRes>(_mainThread, new ProtoCIDSetCtidTraderAccountNameReq { CtidTraderAccountId = account.CtidTraderAccountId, AccountName = name });

        public Task<CIdAuthenticationResult> SetHidden(ICIdTraderAccount account, bool isHidden) =>
            _communicator.Send<ProtoCIDHideCtidTraderAccountRes>(_mainThread, new ProtoCIDHideCtidTraderAccountReq { CtidTraderAccountId = account.CtidTraderAccountId, IsHidden = isHidden });

        /// <summary>
        /// The e-mail or id is trimmed before sending, so " 12345 " goes as "12345"; null stays
        /// null.
        /// </summary>
        public Task<CIdAuthenticationResult> Share(ICIdTraderAccount account, string emailOrId) =>
            _communicator.Send<ProtoCHShareAccountAccessRes>(_mainThread, new ProtoCHShareAccountAccessReq { CtidTraderAccountId = account.CtidTraderAccountId, ShareWith = emailOrId?.Trim() });

        /// <summary>The owner ends the sharing of the account.</summary>
        public Task<CIdAuthenticationResult> RevokeAccess(ICIdTraderAccount account) =>
            _communicator.Send<ProtoCHRevokeSharedAccountAccessRes>(_mainThread, new ProtoCHRevokeSharedAccountAccessReq { CtidTraderAccountId = account.CtidTraderAccountId });

        /// <summary>The partner turns the shared account down: the hub ends the same sharing.</summary>
        public Task<CIdAuthenticationResult> DeclineAccess(ICIdTraderAccount account) => RevokeAccess(account);
    }

    /// <summary>
    /// Opens trading accounts through the hub: demo accounts with their deposit, live ones with the
    /// user's details. The currencies offered are the ones the user's accounts at the broker
    /// already use (none: the hub's default).
    /// </summary>
    [Export(typeof(IAccountCreationService))]
    public sealed class AccountCreationService : IAccountCreationService
    {
        private readonly ICIdCommunicator _communicator;
        private readonly IVisibleLinkedAccountRepository _accounts;
        private readonly IMainThreadDispatcher _mainThread;

        public AccountCreationService(ICIdCommunicator communicator, IVisibleLinkedAccountRepository accounts, IMainThreadDispatcher mainThread)
        {
            _communicator = communicator;
            _mainThread = mainThread;
            _accounts = accounts;
        }

        /// <summary>
        /// Counts only accounts at the same broker, of the same kind (live or demo) and with a
        /// non-empty currency; broker names must match exactly. Accounts in EUR, USD and EUR give
        /// [EUR, USD], sorted by ordinal comparison.
        /// </summary>
        public IReadOnlyList<string> GetCurrencies(string brokerName, bool isLive) =>
            _accounts.Accounts.Where(a => a.BrokerName == brokerName && a.IsLive == isLive && !string.IsNullOrEmpty(a.DepositCurrency))
                .Select(a => a.DepositCurrency).Distinct().OrderBy(c => c, StringComparer.Ordinal).ToList();

        public Task<CIdAuthenticationResult> CreateAccount(AccountCreationRequest request)
        {
            // Netted maps to NETTED, and every other arrangement goes as HEDGED.
            var accountType = request.AccountArrangementType == AccountArrangementType.Netted ? ProtoCHTraderAccountType.NETTED : ProtoCHTraderAccountType.HEDGED;
            if (!request.IsLive)
            {
                var demo = new ProtoCHCreateDemoTraderAccountReq
                {
                    BrokerName = request.BrokerName,
                    Leverage = request.Leverage,
                    AccountType = accountType,
                    CountryId = 0,
                    PhoneNumber = string.Empty
                };
                // An empty currency leaves the field unassigned, so the demo request then carries
                // no currency of its own.
                if (!string.IsNullOrEmpty(request.Currency))
                    demo.DepositCurrency = request.Currency;
                if (request.Deposit != null)
                    demo.Balance = (long)(request.Deposit.Value * 100);
                return _communicator.Send<ProtoCHCreateDemoTraderAccountRes>(_mainThread, demo);
            }

            // The live request takes the currency as given and also carries the swap-free flag.
            var live = new ProtoCHVeldarixCreateTraderAccountReq
            {
                BrokerName = request.BrokerName,
                Leverage = request.Leverage,
                DepositCurrency = request.Currency,
                AccountType = accountType,
                SwapFree = request.IsSwapFree
            };
            if (request.Deposit != null)
                live.DepositAmount = request.Deposit.Value.ToString(CultureInfo.InvariantCulture);
            return _communicator.Send<ProtoCHVeldarixCreateTraderAccountRes>(_mainThread, live);
        }
    }
}
