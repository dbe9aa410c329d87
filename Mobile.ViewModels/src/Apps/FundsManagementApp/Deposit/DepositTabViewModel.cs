/*
 * Chooses the deposit screen by account kind. The tab owns a demo form, which sends a deposit
 * through the demo funds service, and a live view model built from the deposit address, and it
 * reports which one applies. The demo form takes its fields, validation and apply command from the
 * shared demo transaction base and adds only the call that sends the money. The tab re-raises its
 * environment whenever the current trader account changes, so the view can switch forms.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.FundsManagement;
using Common.Domain.User;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositDemoViewModel : System.ComponentModel.INotifyPropertyChanged, Mobile.ViewModels.Validation.IViewModelWithValidation
    {
        Mobile.ViewModels.ValueSources.IValueViewModel<int> AssetDigitsViewModel { get; }
        string Account { get; }
        decimal? Amount { get; set; }
        string Comment { get; set; }
        decimal BalanceAmount { get; }
        string BalanceFormatted { get; }
        string DepositCurrencyName { get; }
        Core.Binding.Core.IMobileCommand ApplyCommand { get; }
    }

    public sealed class DepositDemoViewModel : DemoTransactionViewModelBase, IDepositDemoViewModel
    {
        private readonly IDemoFundsService _fundsService;

        public DepositDemoViewModel(ICurrentTraderAccountProvider accountProvider, IDemoFundsService fundsService) : base(accountProvider)
            => _fundsService = fundsService;

        /// <summary>
        /// The one step this class supplies: the deposit call itself, whose result is passed on
        /// unchanged.
        /// </summary>
        protected override Task<CIdAuthenticationResult> Send(ICIdTraderAccount account, decimal amount, string comment) =>
            _fundsService.Deposit(account, amount, comment);
    }

    public interface IDepositTabViewModel : ITabViewModel
    {
        EnvironmentType EnvironmentType { get; }
        IDepositDemoViewModel DepositDemoViewModel { get; }
        IFundsManagementLiveViewModel DepositLiveViewModel { get; }
    }

    /// <summary>The deposit tab: the demo form for a demo account, the broker's page for a live one.</summary>
    public sealed class DepositTabViewModel : NotifyPropertyChangedBase, IDepositTabViewModel
    {
        private readonly ICurrentTraderAccountProvider _accountProvider;

        public DepositTabViewModel(ICurrentTraderAccountProvider accountProvider, IDemoFundsService fundsService, string depositUrl)
        {
            _accountProvider = accountProvider;
            DepositDemoViewModel = new DepositDemoViewModel(accountProvider, fundsService);
            DepositLiveViewModel = new FundsManagementLiveViewModel(depositUrl);
            // Only EnvironmentType is re-raised; the two form view models are created once and
            // kept across account changes.
            accountProvider.CurrentTraderAccountChanged += () => RaisePropertyChanged(nameof(EnvironmentType));
        }

        public string Title => MobileStrings.DepositAsNoun;
        /// <summary>
        /// Live only when there is a current account and it reports itself live; no account counts
        /// as demo.
        /// </summary>
        public EnvironmentType EnvironmentType => _accountProvider.CurrentTraderAccount?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;
        public IDepositDemoViewModel DepositDemoViewModel { get; }
        public IFundsManagementLiveViewModel DepositLiveViewModel { get; }
    }
}
