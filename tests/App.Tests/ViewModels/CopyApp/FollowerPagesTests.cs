/*
 * Tests the copy follower pages: add funds, remove funds, stop copying and equity stop loss. They
 * run over the recording fakes, together with the mapping from follower status to icon and the
 * amount validation rule. Each page test sets an amount or level and checks the validation error
 * and whether the command can run. It then awaits the page action and checks the recorded request
 * and whether the page closed through GoBack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.Domain.Sessions;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.Copy.Followers.Roi;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying;
using Xunit;

namespace App.Tests.ViewModels.CopyApp
{
    public class FollowerPagesTests
    {
        /// <summary>
        /// Records each requested level and answers with the set Code and the same level; always
        /// ready, with inert events.
        /// </summary>
        private sealed class RecordingEquityStopLoss : ISetEquityStopLossService
        {
            public readonly List<decimal?> Set = new();
            public SetEquityThresholdResultCode Code = SetEquityThresholdResultCode.SetSuccessfully;

            public bool IsReady => true;
            public event Action IsReadyChanged { add { } remove { } }
            public event Action Ready { add { } remove { } }
            public event Action NotReady { add { } remove { } }
            public Common.Domain.Application.Events.IEvent<Common.Domain.Application.Ready.IIsReadyChangedListener> IsReadyChangedEvent => null;

            public Task<SetEquityThresholdResult> SetAsync(decimal? equityValue, IFollower follower, IPublicCancellationToken cancellationToken)
            {
                Set.Add(equityValue);
                return Task.FromResult(new SetEquityThresholdResult(Code, equityValue));
            }
        }

        [Fact]
        public async Task Add_funds_sends_the_amount_and_closes_the_page()
        {
            var (funds, navigation) = (new RecordingFundsManagement(), new RecordingNavigation());
            // The only account has a balance of 500, which bounds the amount that can be added.
            var vm = new AddFundsViewModel(CopyData.Follower(), funds, navigation, CopyData.Values(), new AccountItems(CopyData.Account(1, 500m)), CopyData.AnyParent(), TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());

            vm.Amount = 600m;
            // 600 exceeds the 500 balance, so the amount has an error and the command is disabled.
            Assert.NotNull(vm.Errors["Amount"]);
            Assert.False(vm.AddFundsCommand.CanExecute());
            vm.Amount = 300m;
            // The async action is awaited directly instead of going through the command, so the
            // test waits for its completion.
            await vm.AddFundsAsync();

            Assert.Equal(new[] { 300m }, funds.Added);
            Assert.Equal(1, navigation.BackCount);
        }

        [Fact]
        public async Task Add_funds_refused_for_lack_of_money_shows_the_warning_and_keeps_the_page()
        {
            // A NotEnoughMoney answer must show the warning and must not go back.
            var (funds, navigation) = (new RecordingFundsManagement { AddResult = DepositInvestmentResult.NotEnoughMoney }, new RecordingNavigation());
            var vm = new AddFundsViewModel(CopyData.Follower(), funds, navigation, CopyData.Values(), new AccountItems(CopyData.Account(1, 500m)), CopyData.AnyParent(), TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());
            vm.Amount = 300m;

            await vm.AddFundsAsync();

            Assert.True(vm.IsWarningMessageVisible);
            Assert.Equal(0, navigation.BackCount);
        }

        [Fact]
        public async Task Remove_funds_is_limited_to_what_is_available_and_warns_when_the_stop_loss_goes()
        {
            var (funds, navigation) = (new RecordingFundsManagement { DeactivationRequired = true }, new RecordingNavigation());
            // Available funds start at 200, below the 250 that will be requested.
            var available = new Variable<decimal?>(200m);
            var vm = new RemoveFundsViewModel(CopyData.Follower(equityStopLoss: 80m), funds, navigation, CopyData.Values(), available,
                new AccountItems(CopyData.Account(1, 500m)), CopyData.AnyParent(), TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());

            vm.Amount = 250m;
            Assert.False(vm.RemoveFundsCommand.CanExecute());
            // Assigning Value raises Invalidated, which makes the page re-evaluate and enable the
            // command at 300.
            available.Value = 300m;
            Assert.True(vm.RemoveFundsCommand.CanExecute());
            // The fake reports that deactivation is required, and the follower has an 80 stop
            // loss, so the warning shows.
            Assert.True(vm.IsWarningMessageAboutDeactivatedOfStopLossVisible.Value);
            await vm.RemoveFundsAsync();

            Assert.Equal(new[] { 250m }, funds.Removed);
            Assert.Equal(1, navigation.BackCount);
        }

        [Fact]
        public async Task Stop_copying_sends_the_stop_request_and_closes_the_page()
        {
            var (copying, navigation) = (new RecordingCopyingManagement(), new RecordingNavigation());
            // The ROI service returns an empty array.
            var roi = Fake.Of<IFollowerRoiService>(new Dictionary<string, object> { ["GetRoiAsync"] = Task.FromResult(Array.Empty<Common.Domain.Copy.Roi.Roi>()) });
            var follower = CopyData.Follower();
            var vm = new StopCopyingViewModel(follower, copying, navigation, CopyData.Values(), roi);

            await vm.StopCopyingAsync();

            Assert.Same(follower, Assert.Single(copying.Stops));
            Assert.Equal(1, navigation.BackCount);
            // A follower that is already stopped cannot be stopped again.
            Assert.False(new StopCopyingViewModel(CopyData.Follower(FollowerStatus.Stopped), copying, navigation, CopyData.Values(), roi).StopCopyingCommand.CanExecute());
        }

        [Fact]
        public async Task Equity_stop_loss_is_applied_within_the_followers_range()
        {
            var (service, navigation) = (new RecordingEquityStopLoss(), new RecordingNavigation());
            // The two variables give the range 50 to 900; 20 falls below it and 400 inside it.
            var vm = new SetEquityStopLossViewModel(CopyData.Follower(), service, navigation, CopyData.Values(), new Variable<decimal?>(50m), new Variable<decimal?>(900m));

            vm.EquityLevel = 20m;
            Assert.NotNull(vm.Errors["EquityLevel"]);
            Assert.False(vm.ApplyCommand.CanExecute());
            vm.EquityLevel = 400m;
            await vm.ApplyAsync();

            Assert.Equal(new decimal?[] { 400m }, service.Set);
            Assert.Equal(1, navigation.BackCount);
        }

        [Fact]
        public async Task A_rejected_equity_stop_loss_keeps_the_page_with_an_error()
        {
            // A rejection from the service is shown as an error on the level field, and the page
            // stays open.
            var (service, navigation) = (new RecordingEquityStopLoss { Code = SetEquityThresholdResultCode.InvalidEquityThreshold }, new RecordingNavigation());
            var vm = new SetEquityStopLossViewModel(CopyData.Follower(), service, navigation, CopyData.Values(), new Variable<decimal?>(50m), new Variable<decimal?>(900m));
            vm.EquityLevel = 400m;

            await vm.ApplyAsync();

            Assert.NotNull(vm.Errors["EquityLevel"]);
            Assert.Equal(0, navigation.BackCount);
        }

        /// <summary>
        /// A started follower shows collateral over when flagged; stopping and stopped both show
        /// paused; deleted shows disconnected.
        /// </summary>
        [Theory]
        [InlineData(FollowerStatus.Started, false, CopyingStatus.Copying)]
        [InlineData(FollowerStatus.Started, true, CopyingStatus.CollateralOver)]
        [InlineData(FollowerStatus.Stopping, false, CopyingStatus.CopyPaused)]
        [InlineData(FollowerStatus.Stopped, false, CopyingStatus.CopyPaused)]
        [InlineData(FollowerStatus.Error, false, CopyingStatus.Error)]
        [InlineData(FollowerStatus.Deleted, false, CopyingStatus.Disconnected)]
        public void The_copying_status_icon_follows_the_follower_status(FollowerStatus status, bool collateralOver, CopyingStatus expected)
        {
            var follower = Fake.Of<IFollower>(new Dictionary<string, object> { ["FollowerStatus"] = status, ["IsCollateralOver"] = collateralOver });
            Assert.Equal(expected, FollowerViewModel.ToCopyingStatus(follower));
        }

        /// <summary>
        /// Rows: a null amount has no error. 150 within 100 to 1000 passes. 99 breaks the minimum
        /// and 1001 exceeds the available funds, each formatted with two digits in EUR. With no
        /// limits, 1001 passes.
        /// </summary>
        [Theory]
        [InlineData(null, null, null, null)]
        [InlineData(150, 100, 1000, null)]
        [InlineData(99, 100, 1000, "Min investment: 100.00 EUR")]
        [InlineData(1001, 100, 1000, "Available funds 1,000.00 EUR")]
        [InlineData(1001, null, null, null)]
        public void Amount_rule(int? amount, int? min, int? available, string error)
        {
            Assert.Equal(error, CopyAmountRules.Validate(amount, min, available, 2, "EUR"));
        }
    }
}
