/*
 * Holds one trader account's state, filled once by the constructor, and notifies listeners through
 * the parameterless Updated event when it changes. Identity fields such as the account id, login,
 * plant, environment, broker and registration time are read-only. Other fields change only through
 * UpdateFrom, UpdateBalance or UpdateBalanceIfNeeded, and each of these raises Updated after
 * writing. Balance has two update paths: UpdateBalance compares values, while
 * UpdateBalanceIfNeeded compares a version number kept in _balanceVersion.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.CId.Account
{
    public class CIdTraderAccount : ICIdTraderAccount
    {
        /// <summary>
        /// Last balance version accepted by UpdateBalanceIfNeeded, which is the only method that
        /// reads or changes it. A balance written through UpdateBalance or UpdateFrom leaves it
        /// unchanged, so any later versioned update with a higher number still overwrites that
        /// balance.
        /// </summary>
        private long _balanceVersion;

        public CIdTraderAccount(long ctidTraderAccountId, long traderLogin, string accountName, string plantId, string environment, decimal? balance, bool isOnline, string brokerName, string brokerTitle, string depositCurrency, uint depositCurrencyDigits, int leverage, bool isLive, DateTime traderRegistrationTimestamp, AccountType accountType, AccountStatus accountStatus, AccountAccessRights accountAccessRights, bool isSwapFree, bool isLimitedRisk, long? parentAccountId, long? traderId, bool isGroupEnabled, bool isFollowingEnabledInGroup, bool isHidden, bool isFakeSpreadBetting, string sharedWith, bool temporaryUnavailable)
        {
            TraderRegistrationTimestamp = traderRegistrationTimestamp;
            AccountType = accountType;
            AccountStatus = accountStatus;
            AccountAccessRights = accountAccessRights;
            IsLive = isLive;
            Leverage = leverage;
            DepositCurrency = depositCurrency;
            // The checked conversion throws OverflowException for a uint above int.MaxValue
            // instead of wrapping it to a negative digit count; a value such as 2 passes through
            // as 2.
            DepositCurrencyDigits = checked((int)depositCurrencyDigits);
            BrokerTitle = brokerTitle;
            BrokerName = brokerName;
            IsOnline = isOnline;
            Balance = balance;
            // Starting at 0 means the first versioned update must carry version 1 or higher;
            // version 0 or a negative version is ignored.
            _balanceVersion = 0;
            PlantId = plantId;
            Environment = environment;
            TraderLogin = traderLogin;
            AccountName = accountName;
            CtidTraderAccountId = ctidTraderAccountId;
            IsSwapFree = isSwapFree;
            IsLimitedRisk = isLimitedRisk;
            ParentAccountId = parentAccountId;
            TraderId = traderId;
            IsGroupEnabled = isGroupEnabled;
            IsFollowingEnabledInGroup = isFollowingEnabledInGroup;
            IsHidden = isHidden;
            IsFakeSpreadBetting = isFakeSpreadBetting;
            SharedWith = sharedWith;
            TemporaryUnavailable = temporaryUnavailable;
        }

        public long CtidTraderAccountId { get; }
        public long TraderLogin { get; }
        public string AccountName { get; private set; }
        public string PlantId { get; }
        public string Environment { get; }
        public bool IsLimitedRisk { get; }
        public bool IsHidden { get; private set; }
        public decimal? Balance { get; private set; }
        public bool IsOnline { get; private set; }
        public string BrokerName { get; }
        public string BrokerTitle { get; }
        public string DepositCurrency { get; private set; }
        public int DepositCurrencyDigits { get; private set; }
        public int Leverage { get; private set; }
        public bool IsLive { get; }
        public DateTime TraderRegistrationTimestamp { get; }
        public AccountType AccountType { get; private set; }
        public AccountStatus AccountStatus { get; private set; }
        public AccountAccessRights AccountAccessRights { get; private set; }
        public bool IsSwapFree { get; private set; }
        public long? ParentAccountId { get; private set; }
        public long? TraderId { get; private set; }
        public bool IsGroupEnabled { get; private set; }
        public bool IsFollowingEnabledInGroup { get; private set; }
        public bool IsFakeSpreadBetting { get; private set; }
        public string SharedWith { get; private set; }
        public bool TemporaryUnavailable { get; private set; }

        /// <summary>
        /// Copies every settable field from the other account but keeps this instance's identity
        /// fields and _balanceVersion. Updated is raised even if no value actually differs.
        /// </summary>
        public void UpdateFrom(ICIdTraderAccount otherAccount)
        {
            Balance = otherAccount.Balance;
            IsOnline = otherAccount.IsOnline;
            DepositCurrency = otherAccount.DepositCurrency;
            DepositCurrencyDigits = otherAccount.DepositCurrencyDigits;
            Leverage = otherAccount.Leverage;
            AccountStatus = otherAccount.AccountStatus;
            AccountAccessRights = otherAccount.AccountAccessRights;
            IsSwapFree = otherAccount.IsSwapFree;
            ParentAccountId = otherAccount.ParentAccountId;
            TraderId = otherAccount.TraderId;
            IsGroupEnabled = otherAccount.IsGroupEnabled;
            IsFollowingEnabledInGroup = otherAccount.IsFollowingEnabledInGroup;
            IsHidden = otherAccount.IsHidden;
            AccountName = otherAccount.AccountName;
            AccountType = otherAccount.AccountType;
            IsFakeSpreadBetting = otherAccount.IsFakeSpreadBetting;
            SharedWith = otherAccount.SharedWith;
            TemporaryUnavailable = otherAccount.TemporaryUnavailable;
            Updated.Raise();
        }

        /// <summary>
        /// Raises Updated only on a real change. Comparing decimal? values treats null == null as
        /// equal and null against any number as different. Because 1.0m == 1.00m, a change of scale
        /// alone does not raise.
        /// </summary>
        public void UpdateBalance(decimal? balance)
        {
            if (Balance == balance)
            {
                return;
            }

            Balance = balance;
            Updated.Raise();
        }

        /// <summary>
        /// Only a strictly newer version is applied: with a stored version of 5, version 5 is
        /// dropped and version 6 is written. An accepted version raises Updated even if the balance
        /// amount is unchanged.
        /// </summary>
        public void UpdateBalanceIfNeeded(decimal balance, long balanceVersion)
        {
            if (balanceVersion <= _balanceVersion)
            {
                return;
            }

            _balanceVersion = balanceVersion;
            Balance = balance;
            Updated.Raise();
        }

        /// <summary>
        /// Carries no sender; NotifyUpdatedWithSenderWrapper adds the account to each notification.
        /// </summary>
        public event Action Updated;
    }
}
