/*
 * Drives StartCopyingViewModel through entering an amount, validation and the two-step start.
 * Create wires the view model to a strategy built from a status and a minimum investment, a
 * recording copying service, recording navigation, one account, the Validators factory and the
 * MinInvestment factory. Each test sets Amount and then checks the errors, whether
 * StartCopyingCommand can run, what reached the service and how many back navigations followed.
 * Starting has two steps: the command only opens the disclaimer page, and the request is sent by
 * SendStartCopyingAsync.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.Domain.Sessions;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.ValueSources;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.ValueSources;
using Core.Container;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Xunit;

namespace App.Tests.ViewModels.CopyApp
{
    public class StartCopyingViewModelTests
    {
        /// <summary>The real validator over the real "only started strategies" rule.</summary>
        private sealed class Validators : IFactory<IStrategyProvider, ISelectedAccountProvider, ICanStartCopyValidator>, IStartCopyingRulesFactory,
            IFactory<ISelectedAccountProvider, ISelectedAccountPlantStatusValueSource>
        {
            /// <summary>
            /// Passes itself to CanStartCopyValidator both as the rules factory and as the plant
            /// status source factory, so the validator's rules always come from CreateRules below.
            /// </summary>
            public ICanStartCopyValidator Create(IStrategyProvider strategyProvider, ISelectedAccountProvider account) =>
                new CanStartCopyValidator(strategyProvider, this, account, this);

            /// <summary>
            /// Ignores the account and the plant status and returns only the started-strategy rule,
            /// so a stopped strategy produces exactly one error.
            /// </summary>
            public IStartCopyRule[] CreateRules(IStrategyProvider strategyProvider, ISelectedAccountProvider account, IValueSource<PlantStatus?> plantStatus) =>
                new IStartCopyRule[] { new CanCopyOnlyStartedStrategiesRule(strategyProvider) };

            /// <summary>
            /// Built from an empty property dictionary, so no plant status value is set up for the
            /// validator.
            /// </summary>
            public ISelectedAccountPlantStatusValueSource Create(ISelectedAccountProvider parameter) =>
                Fake.Of<ISelectedAccountPlantStatusValueSource>(new Dictionary<string, object>());
        }

        /// <summary>
        /// Gives a source whose Value is the constructor's minimum for any strategy and account; a
        /// null minimum gives a null Value.
        /// </summary>
        private sealed class MinInvestment : IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory
        {
            private readonly decimal? _min;
            public MinInvestment(decimal? min) => _min = min;

            public IMinInvestmentInCurrentTraderAccountCurrencyValueSource Create(IStrategyProvider strategyProvider, ISelectedAccountProvider account) =>
                Fake.Of<IMinInvestmentInCurrentTraderAccountCurrencyValueSource>(new Dictionary<string, object> { ["Value"] = _min });
        }

        /// <summary>
        /// With the defaults the strategy is started with a minimum of 100 and the account holds
        /// 1000, so valid amounts run from 100 to 1000.
        /// </summary>
        private static (StartCopyingViewModel, RecordingCopyingManagement, RecordingNavigation, ICIdTraderAccount) Create(
            StrategyProviderStatus status = StrategyProviderStatus.Started, decimal? min = 100m)
        {
            var (service, navigation, account) = (new RecordingCopyingManagement(), new RecordingNavigation(), CopyData.Account(9001, 1000m));
            // The same min goes to the strategy and to MinInvestment, so the two never disagree.
            var vm = new StartCopyingViewModel(CopyData.Strategy(min, status), service, navigation, new AccountItems(account), new Validators(), new MinInvestment(min), TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());
            return (vm, service, navigation, account);
        }

        [Fact]
        public async Task Start_copying_with_an_amount_confirms_the_disclaimer_and_sends_the_request_from_the_selected_account()
        {
            var (vm, service, navigation, account) = Create();
            vm.Amount = 250m;

            // 250 lies inside the 100 to 1000 range and the strategy is started, so the command is
            // enabled.
            Assert.True(vm.StartCopyingCommand.CanExecute());
            vm.StartCopyingCommand.Execute();
            // Executing only opens the disclaimer; the service receives nothing until
            // SendStartCopyingAsync runs.
            var disclaimer = Assert.IsType<StartCopyingWarningPageViewModel>(Assert.Single(navigation.Shown));
            Assert.Empty(service.Starts);
            // Confirm stays disabled until all five boxes are ticked; the fifth is set through its
            // toggle command rather than its property.
            Assert.False(disclaimer.StickyButtonCommand.CanExecute());
            disclaimer.Checkbox1 = disclaimer.Checkbox2 = disclaimer.Checkbox3 = disclaimer.Checkbox4 = true;
            disclaimer.ToggleCheckbox5.Execute();
            Assert.True(disclaimer.StickyButtonCommand.CanExecute());

            await vm.SendStartCopyingAsync();

            var start = Assert.Single(service.Starts);
            Assert.Equal(250m, start.Deposit);
            Assert.Same(account, start.Account);
            Assert.Equal(2, navigation.BackCount);
        }

        [Fact]
        public void A_violated_rule_is_shown_as_an_error_and_blocks_starting()
        {
            // A stopped strategy with the valid amount 250 isolates the rule error from any amount
            // error.
            var (vm, _, _, _) = Create(StrategyProviderStatus.Stopped);
            vm.Amount = 250m;

            Assert.False(vm.ErrorsViewModel.CanStartCopy);
            Assert.Equal("Can Copy Only Started Strategies", Assert.Single(vm.ErrorsViewModel.ErrorViewModels).Message);
            Assert.False(vm.StartCopyingCommand.CanExecute());
        }

        /// <summary>
        /// Both limits are inclusive: 100 (the minimum) and 1000 (the balance) pass, while 50 is
        /// below the minimum and 1500 above the balance.
        /// </summary>
        [Theory]
        [InlineData(50, true)]
        [InlineData(1500, true)]
        [InlineData(100, false)]
        [InlineData(1000, false)]
        public void The_amount_must_be_between_the_minimum_investment_and_the_balance(int amount, bool isError)
        {
            var (vm, _, _, _) = Create();
            vm.Amount = amount;

            Assert.Equal(isError, vm.Errors["Amount"] != null);
            Assert.Equal(!isError, vm.StartCopyingCommand.CanExecute());
        }

        [Fact]
        public async Task A_refused_start_shows_an_error_and_keeps_the_page()
        {
            var (vm, service, navigation, _) = Create();
            // A result built from an error makes the send fail; the error appears on the Amount
            // field and no back navigation happens.
            service.StartResult = new StartCopyingResult(new Common.Domain.Connection.Error("FAILED"));
            vm.Amount = 250m;

            await vm.SendStartCopyingAsync();

            Assert.NotNull(vm.Errors["Amount"]);
            Assert.Equal(0, navigation.BackCount);
        }
    }
}
