/*
 * Lets an investor pick a trader account and an amount for one strategy, re-checks the amount on
 * every input change, and sends the start request once a disclaimer page is confirmed. The
 * constructor builds the account selector first because the start-copy validator and the
 * minimum-investment source both read the selected account from it. Their change events, the
 * selector's own and the Amount setter all lead into OnInputChanged, which validates again and
 * refreshes the start command. The start command only opens the disclaimer page, and that page's
 * confirmation calls back into SendStartCopyingAsync. The factory builds one page per strategy,
 * each with its own account-selector repository.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.ValueSources;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    public interface IStartCopyingViewModel : INavigatableViewModel, IViewModelWithValidation, System.ComponentModel.INotifyPropertyChanged
    {
        decimal? Amount { get; set; }
        int AssetDigits { get; }
        string AvailableFundsFormatted { get; }
        IAccountSelectorViewModel AccountSelectorViewModel { get; }
        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        IStartCopyingFeesViewModel FeesViewModel { get; }
        IStartCopyingWarningsViewModel WarningsViewModel { get; }
        IStartCopyingErrorsViewModel ErrorsViewModel { get; }
        IMobileCommand StartCopyingCommand { get; }
        IMobileCommand ShowAmountInfoCommand { get; }
        IMobileCommand ShowEulaCommand { get; }
        bool IsInitialized { get; }
        string StickyButtonTitle { get; }
    }

    /// <summary>
    /// Invests an amount from the selected account into a strategy: the amount must be at least the
    /// strategy's minimum investment and at most the account's balance, and no start-copy rule may
    /// be violated. The disclaimer page is shown first; its confirmation sends the request.
    /// </summary>
    public sealed class StartCopyingViewModel : NotifyPropertyChangedBase, IStartCopyingViewModel, IDisposable
    {
        private readonly IStrategyProvider _strategyProvider;
        private readonly ICopyingManagementService _copyingManagementService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Owned by this page: it is created in the constructor, handed to the validator and
        /// minimum-investment factories as their selected-account provider, and disposed with the
        /// page.
        /// </summary>
        private readonly AccountSelectorViewModel _accountSelector;
        private readonly StartCopyingErrorsViewModel _errors;
        /// <summary>
        /// Its Value is the lower bound given to CopyAmountRules.Validate, and any property change
        /// on it runs validation again.
        /// </summary>
        private readonly ValueSourceViewModel<decimal?> _minInvestment;
        private readonly MobileCommand _startCopyingCommand;
        private decimal? _amount;
        /// <summary>
        /// True while a start request is in flight; CanStartCopying reads it, so the button stays
        /// disabled and a second confirmation cannot send twice.
        /// </summary>
        private bool _isSending;

        public StartCopyingViewModel(
            IStrategyProvider strategyProvider,
            ICopyingManagementService copyingManagementService,
            INavigationService navigationService,
            ICopyAccountSelectorItemsRepository accountSelectorItemsRepository,
            IFactory<IStrategyProvider, ISelectedAccountProvider, ICanStartCopyValidator> validatorFactory,
            IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory minInvestmentFactory,
            IUIThreadDispatcher uiThread)
        {
            _strategyProvider = strategyProvider;
            _copyingManagementService = copyingManagementService;
            _navigationService = navigationService;
            // Must exist before the validator and the minimum-investment source below, which take
            // it as their ISelectedAccountProvider.
            _accountSelector = new AccountSelectorViewModel(accountSelectorItemsRepository, uiThread);
            _errors = new StartCopyingErrorsViewModel(validatorFactory.Create(strategyProvider, _accountSelector));
            _minInvestment = new ValueSourceViewModel<decimal?>(minInvestmentFactory.Create(strategyProvider, _accountSelector), true);
            StrategyProviderTitleViewModel = new StrategyProviderTitleViewModel(strategyProvider);
            // The currency is passed as a lambda, so the fees view reads it from whichever account
            // is selected when it asks.
            FeesViewModel = new StartCopyingFeesViewModel(strategyProvider.Details, _minInvestment, () => SelectedAccount?.DepositCurrency);
            // Executing this command sends nothing; StartCopying only opens the disclaimer page.
            _startCopyingCommand = new MobileCommand(StartCopying, CanStartCopying);
            ShowAmountInfoCommand = new MobileCommand(() => IsAmountInfoShown = !IsAmountInfoShown);
            ShowEulaCommand = new MobileCommand(() => IsEulaShown = true);

            _accountSelector.SelectedAccountChanged += OnInputChanged;
            _errors.Updated += OnInputChanged;
            _minInvestment.PropertyChanged += (s, e) => OnInputChanged();
            // Validates once up front, so Errors already holds an Amount entry for the empty
            // starting amount before any of the events above fire.
            Validate();
        }

        public string AnalyticScreenId => "Copy.StartCopying";
        public ValidationErrors Errors { get; } = new ValidationErrors();

        public decimal? Amount
        {
            get => _amount;
            set
            {
                // SetProperty ignores an unchanged value, so validation runs only on a real
                // change.
                if (SetProperty(ref _amount, value))
                    OnInputChanged();
            }
        }

        /// <summary>
        /// Falls back to 2 digits while no account is selected.
        /// </summary>
        public int AssetDigits => SelectedAccount?.DepositCurrencyDigits ?? 2;
        public string AvailableFundsFormatted => CopyFormat.Money(SelectedAccount?.Balance, AssetDigits, SelectedAccount?.DepositCurrency);
        public IAccountSelectorViewModel AccountSelectorViewModel => _accountSelector;
        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        public IStartCopyingFeesViewModel FeesViewModel { get; }
        public IStartCopyingWarningsViewModel WarningsViewModel => _errors.Warnings;
        public IStartCopyingErrorsViewModel ErrorsViewModel => _errors;
        public IMobileCommand StartCopyingCommand => _startCopyingCommand;
        public IMobileCommand ShowAmountInfoCommand { get; }
        public IMobileCommand ShowEulaCommand { get; }
        public bool IsAmountInfoShown { get; private set; }
        public bool IsEulaShown { get; private set; }
        public bool IsInitialized => true;
        public string StickyButtonTitle => MobileStrings.StartCopying;

        /// <summary>The server's answer to the last start request (null before one is sent).</summary>
        public bool? LastRequestSucceeded { get; private set; }

        /// <summary>
        /// Null when the selector has no selection or the selection carries no account; the uses
        /// below allow for null unless CanStartCopying has already ruled it out.
        /// </summary>
        private ICIdTraderAccount SelectedAccount => _accountSelector.SelectedAccount?.Account;

        /// <summary>
        /// Validates first so the command's CanExecute sees fresh Errors, then notifies the
        /// account-derived texts and the start command.
        /// </summary>
        private void OnInputChanged()
        {
            Validate();
            RaisePropertyChanged(nameof(AvailableFundsFormatted));
            RaisePropertyChanged(nameof(AssetDigits));
            _startCopyingCommand.RaiseCanExecuteChanged();
        }

        /// <summary>The amount's error text; null when the amount can be invested.</summary>
        private void Validate()
        {
            // Both bounds, the minimum investment and the balance, may be null. The result
            // replaces any earlier Amount entry, including the send-failure message.
            Errors[nameof(Amount)] = CopyAmountRules.Validate(_amount, _minInvestment.Value, SelectedAccount?.Balance, AssetDigits, SelectedAccount?.DepositCurrency);
        }

        /// <summary>
        /// All must hold. A null amount compares false against 0, so Amount null or 0 fails here
        /// even when Errors is empty.
        /// </summary>
        private bool CanStartCopying() =>
            !_isSending && _amount > 0 && SelectedAccount != null && _errors.CanStartCopy && !Errors.HasErrors;

        private void StartCopying()
        {
            // The disclaimer page receives ConfirmStart as its callback, so the request goes out
            // from that page's sticky button.
            _navigationService.Navigate(new StartCopyingWarningPageViewModel(_strategyProvider.Name, SelectedAccount.BrokerTitle, ConfirmStart));
        }

        private async void ConfirmStart() => await SendStartCopyingAsync();

        /// <summary>Sends the start request; on success both the disclaimer page and this page close.</summary>
        public async Task SendStartCopyingAsync()
        {
            // Checked again because the state may have changed while the disclaimer page was open,
            // and this method is public.
            if (!CanStartCopying())
                return;
            // Set and announced before the await, so the command is disabled while the request
            // runs.
            _isSending = true;
            _startCopyingCommand.RaiseCanExecuteChanged();
            try
            {
                // _amount.Value and SelectedAccount are non-null here because CanStartCopying
                // passed.
                var result = await _copyingManagementService.StartCopyingAsync(_strategyProvider, _amount.Value, 0m, SelectedAccount, PublicCancellationToken.None);
                LastRequestSucceeded = result.Succeed;
                // The failure message stays in the Amount entry until the next input change runs
                // Validate and overwrites it.
                if (!result.Succeed)
                    Errors[nameof(Amount)] = MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker;
                else
                {
                    _navigationService.GoBack();
                    _navigationService.GoBack();
                }
            }
            finally
            {
                // Runs on success, failure and exception alike, so the command does not stay
                // disabled.
                _isSending = false;
                _startCopyingCommand.RaiseCanExecuteChanged();
            }
        }

        public void Dispose()
        {
            // Disposes the three children this page created; the strategy provider and the
            // services came from outside and are left alone.
            _errors.Dispose();
            _minInvestment.Dispose();
            _accountSelector.Dispose();
            (StrategyProviderTitleViewModel as IDisposable)?.Dispose();
        }
    }

    /// <summary>Creates the start-copying page for a strategy (the details page's start button).</summary>
    public interface IStartCopyingViewModelFactory
    {
        IStartCopyingViewModel Create(IStrategyProvider strategyProvider);
    }

    [Export(typeof(IStartCopyingViewModelFactory))]
    public sealed class StartCopyingViewModelFactory : IStartCopyingViewModelFactory
    {
        private readonly ICopyingManagementService _copyingManagementService;
        private readonly INavigationService _navigationService;
        private readonly IFactory<ICopyAccountSelectorItemsRepository> _accountSelectorItemsRepositoryFactory;
        private readonly IFactory<IStrategyProvider, ISelectedAccountProvider, ICanStartCopyValidator> _validatorFactory;
        private readonly IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory _minInvestmentFactory;
        private readonly IUIThreadDispatcher _uiThread;

        public StartCopyingViewModelFactory(ICopyingManagementService copyingManagementService, INavigationService navigationService,
            IFactory<ICopyAccountSelectorItemsRepository> accountSelectorItemsRepositoryFactory,
            IFactory<IStrategyProvider, ISelectedAccountProvider, ICanStartCopyValidator> validatorFactory,
            IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory minInvestmentFactory, IUIThreadDispatcher uiThread)
        {
            _uiThread = uiThread;
            _copyingManagementService = copyingManagementService;
            _navigationService = navigationService;
            _accountSelectorItemsRepositoryFactory = accountSelectorItemsRepositoryFactory;
            _validatorFactory = validatorFactory;
            _minInvestmentFactory = minInvestmentFactory;
        }

        /// <summary>
        /// Every page gets a fresh account-selector repository, while the services and the two
        /// factories are shared across pages.
        /// </summary>
        public IStartCopyingViewModel Create(IStrategyProvider strategyProvider) =>
            new StartCopyingViewModel(strategyProvider, _copyingManagementService, _navigationService,
                _accountSelectorItemsRepositoryFactory.Create(), _validatorFactory, _minInvestmentFactory, _uiThread);
    }
}
