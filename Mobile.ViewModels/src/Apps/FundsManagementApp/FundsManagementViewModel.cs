using System;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.FundsManagement;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    /// <summary>
    /// The funds app: deposit and withdrawal tabs for the current account. A live account's tabs show the broker's
    /// pages, whose addresses the build's embedded deposit and withdrawal settings would give (this build has none).
    /// </summary>
    [Export(typeof(FundsManagementViewModel))]
    [InstancePerDependency]
    public sealed class FundsManagementViewModel : TabbedPageViewModelBase
    {
        public FundsManagementViewModel(ICurrentTraderAccountProvider accountProvider, IDemoFundsService fundsService)
            : base(new ITabViewModel[] { new DepositTabViewModel(accountProvider, fundsService, null), new WithdrawalTabViewModel(accountProvider, fundsService, null) })
        {
        }

        public override string AnalyticScreenId => "FundsManagement";
    }

    public interface IFundsManagementLiveViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string FundsManagementUrl { get; }
        bool IsLoading { get; set; }
    }

    /// <summary>A live account's deposit or withdrawal is the broker's web page.</summary>
    public sealed class FundsManagementLiveViewModel : NotifyPropertyChangedBase, IFundsManagementLiveViewModel
    {
        private bool _isLoading = true;

        public FundsManagementLiveViewModel(string fundsManagementUrl) => FundsManagementUrl = fundsManagementUrl;

        public string FundsManagementUrl { get; }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }
    }

    /// <summary>
    /// A demo deposit or withdrawal of the current account: amount (positive, and for a withdrawal no
    /// more than the balance) and a comment; Apply sends it and clears the form.
    /// </summary>
    public abstract class DemoTransactionViewModelBase : NotifyPropertyChangedBase
    {
        private readonly MobileCommand _applyCommand;
        private decimal? _amount;
        private string _comment;
        private string _error;
        private bool _isSending;
        private readonly ValueViewModel<int> _assetDigitsViewModel;
        private ICIdTraderAccount _account;

        protected DemoTransactionViewModelBase(ICurrentTraderAccountProvider accountProvider)
        {
            AccountProvider = accountProvider;
            _applyCommand = new MobileCommand(Apply, () => !_isSending && TraderAccount != null && Amount > 0 && Amount <= MaxAmount);
            _assetDigitsViewModel = new ValueViewModel<int>(AssetDigits);
            accountProvider.CurrentTraderAccountChanged += () =>
            {
                _assetDigitsViewModel.Value = AssetDigits;
                FollowBalance();
                ValidateAmount();
                RaisePropertyChanged(string.Empty);
                _applyCommand.RaiseCanExecuteChanged();
            };
            FollowBalance();
        }

        /// <summary>The form follows the shown account's balance (a deposit or withdrawal comes back as its update).</summary>
        private void FollowBalance()
        {
            if (_account != null)
                _account.Updated -= OnBalanceChanged;
            _account = TraderAccount;
            if (_account != null)
                _account.Updated += OnBalanceChanged;
        }

        /// <summary>
        /// Redraws what the balance changes, not the form's own fields: the update comes on the main thread, and a redrawn
        /// amount could bring back the value that Apply has just cleared on the UI thread.
        /// </summary>
        private void OnBalanceChanged()
        {
            ValidateAmount();
            foreach (var name in BalanceProperties)
                RaisePropertyChanged(name);
            _applyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>The properties that show the balance.</summary>
        protected virtual string[] BalanceProperties => new[] { nameof(BalanceAmount), nameof(BalanceFormatted) };

        public ValidationErrors Errors { get; } = new ValidationErrors();

        /// <summary>The digits after the dot of the account's deposit currency, which the amount may have.</summary>
        public IValueViewModel<int> AssetDigitsViewModel => _assetDigitsViewModel;

        protected ICurrentTraderAccountProvider AccountProvider { get; }

        protected ICIdTraderAccount TraderAccount => AccountProvider.CurrentTraderAccount;
        /// <summary>The account's number (login), as the form shows it.</summary>
        public string Account => TraderAccount?.TraderLogin.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public string DepositCurrencyName => TraderAccount?.DepositCurrency;
        public int AssetDigits => TraderAccount?.DepositCurrencyDigits ?? 2;
        public decimal BalanceAmount => TraderAccount?.Balance ?? 0m;
        public string BalanceFormatted => $"{BalanceAmount.ToString("N" + AssetDigits)} {DepositCurrencyName}";

        public decimal? Amount
        {
            get => _amount;
            set
            {
                if (SetProperty(ref _amount, value))
                {
                    ValidateAmount();
                    _applyCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private void ValidateAmount() =>
            Errors[nameof(Amount)] = Amount > MaxAmount ? MobileStrings.FundsManagement_AmountExceedsAvailable : null;

        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }

        public string Error
        {
            get => _error;
            private set => SetProperty(ref _error, value);
        }

        public IMobileCommand ApplyCommand => _applyCommand;

        protected virtual decimal MaxAmount => decimal.MaxValue;

        protected abstract Task<CIdAuthenticationResult> Send(ICIdTraderAccount account, decimal amount, string comment);

        private async void Apply()
        {
            _isSending = true;
            _applyCommand.RaiseCanExecuteChanged();
            try
            {
                var result = await Send(TraderAccount, Amount.Value, Comment);
                Error = result.Succeed ? null : result.Error?.Description;
                if (result.Succeed)
                {
                    Amount = null;
                    Comment = null;
                }
            }
            finally
            {
                _isSending = false;
                _applyCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
