using System;
using System.Globalization;
using Common.Domain.CId.Account;
using Common.Domain.Trading.Positions;
using Common.Domain.User;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The balance page: the balance of the trader account the connection is signed in to, in its
    /// deposit currency. The figures that need the trading server's account calculations (equity,
    /// profits, credit) have no source in the build and stay empty.
    /// </summary>
    [Export(typeof(IBalancePageViewModel), InstanceKind.PerDependency)]
    public class BalancePageViewModel : NotifyPropertyChangedBase, IBalancePageViewModel, ICreditPageElementViewModel
    {
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private ICIdTraderAccount _account;

        public BalancePageViewModel(ICurrentTraderAccountProvider currentTraderAccountProvider)
        {
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _currentTraderAccountProvider.CurrentTraderAccountChanged += OnAccountChanged;
            OnAccountChanged();
        }

        // A balance update of the account itself (INotifyUpdated) shows like a change of account.
        private void OnAccountChanged()
        {
            if (_account != null)
                _account.Updated -= OnBalanceUpdated;
            _account = _currentTraderAccountProvider.CurrentTraderAccount;
            if (_account != null)
                _account.Updated += OnBalanceUpdated;
            OnBalanceUpdated();
        }

        private void OnBalanceUpdated() => RaisePropertyChanged(nameof(Balance));

        public string Balance
        {
            get
            {
                var account = _account;
                return account?.Balance == null
                    ? string.Empty
                    : account.Balance.Value.ToString("N" + account.DepositCurrencyDigits, CultureInfo.CurrentCulture) + " " + account.DepositCurrency;
            }
        }

        public string Equity => string.Empty;
        public string NetProfit => string.Empty;
        public ProfitSign NetProfitSign => ProfitSign.Zero;
        public string GrossProfit => string.Empty;
        public ProfitSign GrossProfitSign => ProfitSign.Zero;
        public ICreditPageElementViewModel CreditPageElementViewModelForAndroid => this;
        public string Credit => string.Empty;
        public bool IsCreditVisible => false;
    }

    /// <summary>The balance page in USD: its figures need the trading server's account calculations, which the build has not.</summary>
    [Export(typeof(IBalanceInUsdPageViewModel), InstanceKind.PerDependency)]
    public class BalanceInUsdPageViewModel : NotifyPropertyChangedBase, IBalanceInUsdPageViewModel
    {
        public string Balance => string.Empty;
        public string Equity => string.Empty;
        public string NetProfit => string.Empty;
        public ProfitSign NetProfitSign => ProfitSign.Zero;
        public string GrossProfit => string.Empty;
        public ProfitSign GrossProfitSign => ProfitSign.Zero;
    }

    /// <summary>The free margin page: its figures need the trading server's account calculations, which the build has not.</summary>
    [Export(typeof(IFreeMarginPageViewModel), InstanceKind.PerDependency)]
    public class FreeMarginPageViewModel : NotifyPropertyChangedBase, IFreeMarginPageViewModel
    {
        public string FreeMargin => string.Empty;
        public string MarginUsed => string.Empty;
        public string MarginLevel => string.Empty;
        public string MarginStopoutLevel => string.Empty;
    }

    /// <summary>The trading sessions page: the local time; the sessions need a symbol from the trading server.</summary>
    [Export(typeof(ITradingSessionsPageViewModel), InstanceKind.PerDependency)]
    public class TradingSessionsPageViewModel : NotifyPropertyChangedBase, ITradingSessionsPageViewModel
    {
        public string TradingSessionsPrefix => string.Empty;
        public string TradingSessions => string.Empty;
        public string Time => DateTime.Now.ToString("t", CultureInfo.CurrentCulture);
    }
}
