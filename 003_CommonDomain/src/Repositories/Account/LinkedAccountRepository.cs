/*
 * Keeps the signed-in user's trader accounts in one collection with three filtered views, plus a
 * USD rate per account. A hub sign-in starts Load, which replaces the list with the hub's. Hub
 * account update events add, update or unlink single accounts, and trading server trader updates
 * change the balance of the account with that login. Changes to known accounts raise
 * AccountUpdated, and sign-out empties the list and clears IsReady.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Repositories.Account
{
    /// <summary>
    /// The signed-in hub user's trader accounts from all brokers, loaded from the hub's account list
    /// after each sign-in and kept up to date by the hub's account update events and the trading
    /// server's trader updates (the balance of the account signed in to). Visible accounts are the
    /// ones not deleted or hidden; loginable ones are not deleted and may log in; available ones are
    /// loginable and not temporarily unavailable. Ready once the list has loaded; cleared on sign-out.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IAccountsFromAllBrokersRepository), typeof(IVisibleLinkedAccountRepository), typeof(ILoginableLinkedAccountRepository),
        typeof(IAvailableTradingAccountsRepository), typeof(LinkedAccountRepository))]
    public class LinkedAccountRepository : ReadyStatusProviderBase, IAccountsFromAllBrokersRepository, IVisibleLinkedAccountRepository,
        ILoginableLinkedAccountRepository, IAvailableTradingAccountsRepository
    {
        private readonly CIdCommunicator _communicator;
        private readonly RepositoryItemsCollection<ICIdTraderAccount> _all = new RepositoryItemsCollection<ICIdTraderAccount>();
        /// <summary>
        /// Holds all three views, so an account changed in place can be re-filtered in one loop.
        /// </summary>
        private readonly FilteredRepositoryItemsCollection<ICIdTraderAccount>[] _filtered;
        private readonly FilteredRepositoryItemsCollection<ICIdTraderAccount> _visible, _loginable, _available;
        /// <summary>
        /// Keyed by ctidTraderAccountId; Clear leaves it as it is, so rates outlive sign-out.
        /// </summary>
        private readonly Dictionary<long, decimal> _usdRates = new Dictionary<long, decimal>();

        public LinkedAccountRepository(CIdCommunicator communicator, CIdMainConnectionStatusProvider cId, ServerCommunicator server)
        {
            _communicator = communicator;
            _visible = Filter(a => a.AccountStatus != AccountStatus.Deleted && !a.IsHidden);
            _loginable = Filter(IsLoginable);
            _available = Filter(a => IsLoginable(a) && !a.TemporaryUnavailable);
            _filtered = new[] { _visible, _loginable, _available };
            // The task returned by Load is not awaited; if it fails, the list and IsReady stay as
            // they were.
            cId.LoggedIn += args => Load();
            cId.SignedOut += Clear;
            communicator.RegisterCallback<ProtoCHTraderAccountUpdateEvent>((e, _) => OnAccountUpdateEvent(e));
            // Only the trader's balance is taken from these events.
            server.RegisterCallback<ProtoTraderUpdatedEvent>((e, _) => OnTraderUpdated(e.Trader));
        }

        public IRepositoryItems<ICIdTraderAccount> AllLinkedAccounts => _all;
        IRepositoryItems<ICIdTraderAccount> IVisibleLinkedAccountRepository.Accounts => _visible;
        IRepositoryItems<ICIdTraderAccount> ILoginableLinkedAccountRepository.Accounts => _loginable;
        IRepositoryItems<ICIdTraderAccount> IAvailableTradingAccountsRepository.Accounts => _available;

        public event Action<ICIdTraderAccount> AccountUpdated;

        /// <summary>
        /// Searches loginable accounts only, so a deleted or no-login account is not found. With
        /// the same login under two brokers, the first in list order is returned.
        /// </summary>
        public ICIdTraderAccount FindTraderAccount(long traderLogin) => _loginable.FirstOrDefault(a => a.TraderLogin == traderLogin);

        public ICIdTraderAccount FindTraderAccount(string brokerName, long traderLogin) =>
            _loginable.FirstOrDefault(a => a.TraderLogin == traderLogin && a.BrokerName == brokerName);

        /// <summary>
        /// Both refresh requests reload the whole list; nothing narrower is asked for.
        /// </summary>
        public Task RequestBalanceUpdatingAsync(IPublicCancellationToken cancellationToken) => Load(cancellationToken);

        public Task RequestsAccountsUpdatingAsync(IPublicCancellationToken cancellationToken) => Load(cancellationToken);

        private static bool IsLoginable(ICIdTraderAccount account) =>
            account.AccountStatus != AccountStatus.Deleted && account.AccountAccessRights != AccountAccessRights.NoLogin;

        private FilteredRepositoryItemsCollection<ICIdTraderAccount> Filter(Func<ICIdTraderAccount, bool> matches) =>
            new FilteredRepositoryItemsCollection<ICIdTraderAccount>(_all, new RepositoryItemsRelayFilter<ICIdTraderAccount>(matches), new RepositoryItemsCollectionFactory());

        /// <summary>Asks the hub for the account list: new accounts come in, known ones take the hub's figures, the others go.</summary>
        private async Task Load(IPublicCancellationToken cancellationToken = null)
        {
            // Without a token, the request runs with PublicCancellationToken.None.
            var result = await _communicator.SendRequestAsTask<ProtoCHCtidTraderAccountListRes>(new ProtoCHCtidTraderAccountListReq(),
                cancellationToken ?? PublicCancellationToken.None);
            if (!result.Succeed)
                return;
            // Rates are taken from the raw messages before mapping, since ToAccount passes no
            // BalanceInUsd.
            foreach (var account in result.Response.CtidTraderAccount)
                KeepUsdRate(account);
            var accounts = result.Response.CtidTraderAccount.Select(ToAccount).ToList();
            // Accounts whose id is missing from the answer are removed first, so the update pass
            // below only meets accounts the hub still lists.
            _all.RemoveRange(_all.Where(a => accounts.All(n => n.CtidTraderAccountId != a.CtidTraderAccountId)).ToList());
            foreach (var account in accounts)
                AddOrUpdate(account);
            // Set only after a successful load; a failure leaves it unchanged.
            IsReady = true;
        }

        private void Clear()
        {
            // Readiness drops before the list empties, so handlers reacting to the removals
            // already see the repository as not ready.
            IsReady = false;
            _all.Clear();
        }

        private void AddOrUpdate(CIdTraderAccount account)
        {
            // Matched by ctidTraderAccountId; an unknown id is added as is and raises no
            // AccountUpdated.
            if (!(Find(account.CtidTraderAccountId) is CIdTraderAccount known))
            {
                _all.Add(account);
                return;
            }

            known.UpdateFrom(account);
            // The account object changed in place, so each view re-checks whether it still
            // belongs, e.g. an account just hidden leaves the visible view but stays loginable.
            foreach (var filtered in _filtered)
                filtered.Refresh(known);
            AccountUpdated.Raise(known);
        }

        private ICIdTraderAccount Find(long ctidTraderAccountId) => _all.FirstOrDefault(a => a.CtidTraderAccountId == ctidTraderAccountId);

        private void OnAccountUpdateEvent(ProtoCHTraderAccountUpdateEvent updateEvent)
        {
            // The rate is kept even for an unlink event.
            KeepUsdRate(updateEvent.CtidTraderAccount);
            var account = ToAccount(updateEvent.CtidTraderAccount);
            // Unlinking an account that is not in the list does nothing; every other action adds
            // or updates.
            if (updateEvent.Action == ProtoCHTraderAccountUpdateAction.UNLINK_TRADER_ACCOUNT)
            {
                var known = Find(account.CtidTraderAccountId);
                if (known != null)
                    _all.Remove(known);
                return;
            }

            AddOrUpdate(account);
        }

        /// <summary>USD for one unit of the account's deposit currency, as the hub's last balance in USD gave it; null while unknown.</summary>
        public decimal? UsdRate(ICIdTraderAccount account) => _usdRates.TryGetValue(account.CtidTraderAccountId, out var rate) ? rate : (decimal?) null;

        private void KeepUsdRate(ProtoCHCtidTraderAccount account)
        {
            // The rate is BalanceInUsd divided by the raw Balance field. It is taken only when
            // BalanceInUsd is present and Balance is not zero, so a zero balance keeps the
            // previous rate and never divides by zero.
            if (account.ShouldSerializeBalanceInUsd() && account.Balance != 0)
                _usdRates[account.CtidTraderAccountId] = (decimal) account.BalanceInUsd / account.Balance;
        }

        /// <summary>The trading server's trader record: the balance of the account with its login.</summary>
        internal void OnTraderUpdated(ProtoTrader trader)
        {
            // Matched by TraderLogin among all accounts, not only loginable ones; the first match
            // wins, and an unknown login or a null trader is ignored.
            if (trader == null || !(_all.FirstOrDefault(a => a.TraderLogin == trader.Login) is CIdTraderAccount account))
                return;
            // The views are not refreshed, because none of their filters reads the balance.
            account.UpdateBalance(ToMoney(trader.Balance, trader.MoneyDigits));
            AccountUpdated.Raise(account);
        }

        /// <summary>A protocol amount in cents (10^digits of them to the unit) as money.</summary>
        public static decimal ToMoney(long amount, uint digits)
        {
            var money = (decimal) amount;
            // Divides by 10 once per digit in decimal, e.g. 123456 with 2 digits gives 1234.56,
            // and 0 digits leave the amount unchanged.
            for (var i = 0; i < digits; i++)
                money /= 10;
            return money;
        }

        /// <summary>
        /// Optional fields become null when absent: the balance when it is not present,
        /// SubaccountOf unless IsSubaccount, and TraderId when it is not present. Following is
        /// enabled unless the group disables it, and enums are cast by number.
        /// </summary>
        public static CIdTraderAccount ToAccount(ProtoCHCtidTraderAccount account) =>
            new CIdTraderAccount(account.CtidTraderAccountId, account.TraderLogin, account.AccountName, account.PlantId, account.Environment,
                account.ShouldSerializeBalance() ? ToMoney(account.Balance, account.MoneyDigits) : (decimal?) null, account.Online, account.BrokerName,
                account.BrokerTitle, account.DepositCurrency, account.DepositCurrencyDigits, account.Leverage, account.Live,
                DateTimeOffset.FromUnixTimeMilliseconds(account.TraderRegistrationTimestamp).UtcDateTime, (AccountType) account.TraderAccountType,
                (AccountStatus) account.AccountStatus, (AccountAccessRights) account.AccountAccessRights, account.SwapFree, account.LimitedRisk,
                account.IsSubaccount ? account.SubaccountOf : (long?) null, account.ShouldSerializeTraderId() ? account.TraderId : (long?) null,
                account.GroupEnabled, !account.IsFollowingDisabledInGroup, account.IsHidden, account.IsFakeSpreadBetting, account.SharedWith,
                account.TemporaryUnavailable);
    }
}
