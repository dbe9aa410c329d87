/*
 * Mirrors the deposit tab for withdrawals. The tab owns a demo withdrawal form and a live view
 * model built from the withdrawal address, and it reports the environment of the current trader
 * account. The demo form relies on the shared demo transaction base for its fields and apply
 * command and changes three things: it caps the amount at the balance, exposes the balance under
 * withdrawal names, and sends through the demo funds service's withdraw call.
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

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalDemoViewModel : System.ComponentModel.INotifyPropertyChanged, Mobile.ViewModels.Validation.IViewModelWithValidation
    {
        Mobile.ViewModels.ValueSources.IValueViewModel<int> AssetDigitsViewModel { get; }
        string Account { get; }
        decimal? Amount { get; set; }
        string Comment { get; set; }
        decimal AvailableForWithdrawalAmount { get; }
        string AvailableForWithdrawalFormatted { get; }
        string DepositCurrencyName { get; }
        Core.Binding.Core.IMobileCommand ApplyCommand { get; }
    }

    /// <summary>A demo withdrawal: no more than the balance.</summary>
    public sealed class WithdrawalDemoViewModel : DemoTransactionViewModelBase, IWithdrawalDemoViewModel
    {
        private readonly IDemoFundsService _fundsService;

        public WithdrawalDemoViewModel(ICurrentTraderAccountProvider accountProvider, IDemoFundsService fundsService) : base(accountProvider)
            => _fundsService = fundsService;

        /// <summary>
        /// Both withdrawal properties are aliases of the base's balance, so the whole balance
        /// counts as available.
        /// </summary>
        public decimal AvailableForWithdrawalAmount => BalanceAmount;
        public string AvailableForWithdrawalFormatted => BalanceFormatted;

        /// <summary>
        /// Sets the upper limit to the balance: with 100 in the account, an amount of 150 is over
        /// it.
        /// </summary>
        protected override decimal MaxAmount => AvailableForWithdrawalAmount;

        /// <summary>
        /// Names the properties derived from the balance; both read the base's balance properties,
        /// so they change whenever those do.
        /// </summary>
        protected override string[] BalanceProperties => new[] { nameof(AvailableForWithdrawalAmount), nameof(AvailableForWithdrawalFormatted) };

        protected override Task<CIdAuthenticationResult> Send(ICIdTraderAccount account, decimal amount, string comment) =>
            _fundsService.Withdraw(account, amount, comment);
    }

    public interface IWithdrawalTabViewModel : ITabViewModel
    {
        EnvironmentType EnvironmentType { get; }
        IWithdrawalDemoViewModel WithdrawalDemoViewModel { get; }
        IFundsManagementLiveViewModel WithdrawalLiveViewModel { get; }
    }

    public sealed class WithdrawalTabViewModel : NotifyPropertyChangedBase, IWithdrawalTabViewModel
    {
        private readonly ICurrentTraderAccountProvider _accountProvider;

        public WithdrawalTabViewModel(ICurrentTraderAccountProvider accountProvider, IDemoFundsService fundsService, string withdrawalUrl)
        {
            _accountProvider = accountProvider;
            WithdrawalDemoViewModel = new WithdrawalDemoViewModel(accountProvider, fundsService);
            WithdrawalLiveViewModel = new FundsManagementLiveViewModel(withdrawalUrl);
            // Only the environment is re-raised on an account change; the two form view models
            // stay the same objects.
            accountProvider.CurrentTraderAccountChanged += () => RaisePropertyChanged(nameof(EnvironmentType));
        }

        public string Title => MobileStrings.WithdrawalAsNoun;
        /// <summary>
        /// A missing account and a non-live one both give Demo.
        /// </summary>
        public EnvironmentType EnvironmentType => _accountProvider.CurrentTraderAccount?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;
        public IWithdrawalDemoViewModel WithdrawalDemoViewModel { get; }
        public IFundsManagementLiveViewModel WithdrawalLiveViewModel { get; }
    }
}
