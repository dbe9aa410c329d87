/*
 * Works out the signed-in account's money figures from its balance, bonus, open positions and the
 * margin monitor. Each value is computed when read, not stored. Updated is raised when the current
 * account changes or reports an update, when margin changes, and when the trading account info's
 * readiness changes. The constructor attaches to the current account at once, so the first reader
 * already sees live values.
 */
using System;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Account
{
    /// <summary>
    /// The figures of the account signed in to that follow its balance, bonus and open positions:
    /// profits (the sum of the positions' known profits), equity (balance and net profit, with the
    /// active part of the bonus), used and free margin and the margin level. Updated tells of a
    /// change of any of them.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IAccountCalculatedInfoProvider), typeof(AccountCalculatedInfoProvider))]
    public class AccountCalculatedInfoProvider : IAccountCalculatedInfoProvider
    {
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly IPositionRepository _positionRepository;
        private readonly IMarginMonitor _marginMonitor;
        private readonly IMarginCalculationService _marginCalculationService;
        private readonly TradingAccountInfoRepository _tradingAccountInfoRepository;
        private ICIdTraderAccount _account;

        public AccountCalculatedInfoProvider(ICurrentTraderAccountProvider currentTraderAccountProvider, IPositionRepository positionRepository,
            IMarginMonitor marginMonitor, IMarginCalculationService marginCalculationService, TradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _positionRepository = positionRepository;
            _marginMonitor = marginMonitor;
            _marginCalculationService = marginCalculationService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _currentTraderAccountProvider.CurrentTraderAccountChanged += OnAccountChanged;
            _marginMonitor.MarginChanged += RaiseUpdated;
            _tradingAccountInfoRepository.IsReadyChanged += RaiseUpdated;
            // Runs once here so the account that is current at start-up is subscribed before
            // anyone reads Balance.
            OnAccountChanged();
        }

        public event Action Updated;

        public decimal Balance => _account?.Balance ?? 0;

        public decimal? GrossProfit => Sum(p => p.GrossProfit);

        public decimal? NetProfit => Sum(p => p.NetProfit);

        /// <summary>
        /// Counts as 0 until the repository is ready and its info is a TradingAccountInfo;
        /// otherwise its TotalBonus is used.
        /// </summary>
        public decimal TotalBonus => (_tradingAccountInfoRepository.IsReady ? (_tradingAccountInfoRepository.TradingAccountInfo as TradingAccountInfo)?.TotalBonus : null) ?? 0;

        /// <summary>
        /// A null NetProfit (some profit not known yet) counts as zero, so CashEquity falls back to
        /// the balance alone.
        /// </summary>
        public decimal CashEquity => Balance + (NetProfit ?? 0);

        public decimal ActiveBonus => _marginCalculationService.CalculateActiveBonus(CashEquity, TotalBonus);

        public decimal Equity => _marginCalculationService.CalculateEquity(CashEquity, ActiveBonus);

        public decimal UsedMargin => _marginMonitor.GetTotalMargin();

        public decimal FreeMargin => _marginCalculationService.CalculateFreeMargin(Equity, UsedMargin);

        /// <summary>
        /// Uses NetProfitWithoutClosingCommissions plus ActiveBonus, not Equity, so closing
        /// commissions do not lower the level.
        /// </summary>
        public decimal? MarginLevel =>
            _marginCalculationService.CalculateMarginLevel(Balance + (Sum(p => p.NetProfitWithoutClosingCommissions) ?? 0) + ActiveBonus, UsedMargin);

        /// <summary>The positions' profits added up; null while there is no position or a position's profit is not known yet.</summary>
        private decimal? Sum(Func<IPositionProfits, decimal?> profit)
        {
            var positions = _positionRepository.Positions.ToList();
            // No positions gives 0, not null, so the figures that build on it still resolve.
            if (positions.Count == 0)
                return 0;
            var profits = positions.Select(p => p.Profits == null ? null : profit(p.Profits)).ToList();
            // One unknown profit makes the whole sum null. For example, 5 and -2 give 3, but 5 and
            // null give null.
            return profits.Any(p => p == null) ? null : profits.Sum();
        }

        private void OnAccountChanged()
        {
            // Unsubscribes from the previous account first, so its late updates no longer raise
            // Updated.
            if (_account != null)
                _account.Updated -= RaiseUpdated;
            _account = _currentTraderAccountProvider.CurrentTraderAccount;
            if (_account != null)
                _account.Updated += RaiseUpdated;
            // Raised even when the account is unchanged or null, so listeners re-read every
            // figure.
            RaiseUpdated();
        }

        private void RaiseUpdated() => Updated.Raise();
    }
}
