/*
 * Drives the copy features end to end: a signed-in client resolves the program's repositories and
 * services and calls them on its main thread. Each test then checks both what those services
 * report and how the hub's own balances move. Every test starts from a hub with one user, a 10000
 * USD account, an EUR rate of 1.25 and two strategies, Alpha and Beta. Some tests add trades,
 * users or accounts before signing in. SignIn logs in and waits until followers, both strategies
 * and the single parent account are loaded, and CopyAlphaAndBeta builds on it; two tests instead
 * run the whole app through Host with scripted taps.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using CIdHub;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Filter;
using Common.Domain.Copy.StrategyProviders.Roi;
using Common.Domain.ApplicationSettings.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Common.Domain.Copy.Roi;
using Common.Domain.User;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Xunit;
using static App.Tests.HubClient;

namespace App.Tests.Copy
{
    /// <summary>The copy jobs through the program's own 003 classes, against the hub stand-in.</summary>
    public class CopyJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates the class anew for each test and Dispose drops this client, so every
        /// test's hub starts from the constructor below.
        /// </summary>
        private readonly HubClient _client = new HubClient();
        private readonly HubServer.TraderAccount _account;

        public CopyJobsTests()
        {
            _client.Hub.AddUser("ann@example.com", "secret");
            // The hub returns this account, so tests can read its balance directly, apart from
            // what the client has synced.
            _account = _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
            // Alpha trades in EUR, so this rate turns its 400 EUR minimum into 500 USD in the
            // minimum checks below.
            _client.Hub.UsdRates["EUR"] = 1.25m;
            // 10000 EUR: +500 (5%), -1050 (-10% of 10500), +1890 (20% of 9450): all-time 1.05 * 0.9 * 1.2 - 1 = 13.4%.
            _client.Hub.AddProvider("Alpha:EUR:10000:400:demo:500,-1050,1890");
            // Beta lost 100 on 5000, a -2% all-time return, which puts it under the more-than-10%
            // ROI filter used below; its minimum is 0.
            _client.Hub.AddProvider("Beta:USD:5000:0:live:-100");
        }

        public void Dispose() => _client.Dispose();

        private T Resolve<T>() where T : class => _client.Resolve<T>();

        /// <summary>
        /// Runs the call on the client's main thread and fails with a timeout after 20 seconds
        /// instead of hanging the test run.
        /// </summary>
        private Task<T> OnMain<T>(Func<Task<T>> action) => _client.Main.ExecuteAsync(action).WaitAsync(TimeSpan.FromSeconds(20));

        /// <summary>
        /// Every wait checks its condition on the main thread, and the single parent account is
        /// read there too before being returned with the repositories.
        /// </summary>
        private async Task<(IFilteredStrategyProviderRepository Providers, IFollowerRepository Followers, ICIdTraderAccount Account)> SignIn()
        {
            var providers = Resolve<IFilteredStrategyProviderRepository>();
            var followers = Resolve<IFollowerRepository>();
            var parents = Resolve<IParentAccountsRepository>();
            var manager = Resolve<IConnectionManager>();
            await manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => manager.Server.State == ConnectionState.Authenticated);
            // Waiting for exactly two strategies and one parent account fits only the
            // constructor's hub, so a test that adds an account uses the client's own sign-in
            // instead.
            await Until(() => _client.Main.ExecuteAsync(() => followers.IsReady && providers.StrategyProviders.Count == 2 && parents.Accounts.Count == 1).Result);
            return (providers, followers, _client.Main.ExecuteAsync(() => parents.Accounts.Single()).Result);
        }

        /// <summary>
        /// The hub keeps balances in hundredths: after a 1000 investment from 10000, the stored
        /// 900000 reads as 9000.
        /// </summary>
        private static decimal Balance(HubServer.TraderAccount account) => account.Balance / 100m;

        [Fact]
        public async Task The_filter_narrows_the_strategies_the_hub_finds_and_the_strategy_carries_its_roi_and_minimum()
        {
            var (providers, _, _) = await SignIn();
            var alpha = _client.Main.ExecuteAsync(() => providers.StrategyProviders.Single(p => p.Name == "Alpha")).Result;
            Assert.Equal(0.134m, decimal.Round(alpha.Details.ProviderAllTimeTwroi, 6));
            Assert.Equal(400m, alpha.Details.MinInvestment);
            // 10000 + 500 - 1050 + 1890 = 11340.
            Assert.Equal(11340m, alpha.Details.Balance);

            var storage = Resolve<IStrategyProvidersFilterSettingsStorage>();
            // The other choices are All, Any and FromZero, so the more-than-10% ROI option is what
            // removes Beta.
            await _client.Main.ExecuteAsync(() => storage.ApplySettings(new ImmutableStrategyProvidersFilterSettings(StrategyProviderAccountType.All, StrategyAge.Any,
                StrategyRoi.MoreThanTenPercents, StrategyRoiPeriod.All, StrategyFollowersAmount.FromZero, StrategyFundsInManagement.FromZero,
                StrategyProvidersSortingType.Roi, null, 0m, 0m, 0m)));

            // Applying the settings reloads the list, so the wait needs the loading flag off and
            // the names down to Alpha alone.
            await Until(() => _client.Main.ExecuteAsync(() => !providers.IsLoading && providers.StrategyProviders.Select(p => p.Name).SequenceEqual(new[] { "Alpha" })).Result);
        }

        [Fact]
        public async Task The_roi_service_chains_the_days_returns_of_the_hub()
        {
            var (providers, _, _) = await SignIn();
            var alpha = _client.Main.ExecuteAsync(() => providers.StrategyProviders.Single(p => p.Name == "Alpha")).Result;

            var roiService = Resolve<IStrategyProviderRoiService>();
            var rois = await OnMain(() => roiService.GetRoiAsync(alpha, StrategyRoiPeriod.All, PublicCancellationToken.None));

            // Each value chains the days so far: 5%, then 1.05 * 0.9 - 1 = -5.5%, then 0.945 * 1.2
            // - 1 = 13.4%.
            Assert.Equal(new[] { 5.0, -5.5, 13.4 }, rois.Select(r => Math.Round(r.RoiValueInPercent, 4)).ToArray());
        }

        [Fact]
        public async Task The_shown_strategys_detail_tabs_get_its_roi_equity_open_positions_closing_deals_and_statistics()
        {
            // A buy closed yesterday at +0.01 on 1000 units (+10 EUR in yesterday's result: 1.05 * 0.9 * (1 + 1900 / 9450) - 1), a sell still open.
            _client.Hub.AddProviderTrade("Alpha:EURUSD:buy:1000:1.08:3:1.09:1");
            _client.Hub.AddProviderTrade("Alpha:XAUUSD:sell:10:2400:1");
            var (providers, _, _) = await SignIn();
            var alpha = _client.Main.ExecuteAsync(() => providers.StrategyProviders.Single(p => p.Name == "Alpha")).Result;

            var context = Resolve<StrategyProviderContext>();
            // Show runs first in the same main-thread call, so each source below is created for
            // the shown strategy.
            var (roi, equity, positions, deals) = _client.Main.ExecuteAsync(() =>
            {
                context.Show(alpha);
                return (_client.Resolve<IRoiDataSourceFactory>().Create(StrategyRoiPeriod.All), _client.Resolve<Common.Domain.Copy.Equity.IEquityDataSourceFactory>().Create(),
                    _client.Resolve<Common.Domain.Trading.Copy.ICopyStrategyProviderPositionRepositoryFactory>().Create(alpha.Id),
                    _client.Resolve<Common.Domain.Copy.StrategyProviders.History.ICopyDealsRepository>());
            }).Result;
            // The four sources load separately, so the wait covers all of them before any value is
            // read.
            await Until(() => _client.Main.ExecuteAsync(() => roi.IsReady && equity.IsReady && positions.IsReady && !deals.IsLoading).Result);

            // The last day's 1890 becomes 1900 with the closed buy's 10 EUR: 0.945 * (1 + 1900 /
            // 9450) - 1 ≈ 13.5%.
            Assert.Equal(13.5, Math.Round(roi.PeriodRoi.RoiValueInPercent, 4));
            // Each day's balance: 10000 + 500, then 10500 - 1050, then 9450 + 1900 = 11350.
            Assert.Equal(new[] { 10500.0, 9450.0, 11350.0 }, equity.Equities.Select(e => e.Balance).ToArray());
            var position = positions.Items.Single();
            // Only the open XAUUSD sell is a position; the closed buy shows up among the deals.
            Assert.Equal(("XAUUSD", Common.Domain.Traders.TradeSide.Sell, 10m, 2400m), (position.SymbolInfo.Name, position.TradeSide, position.Volume, position.EntryPrice));
            var deal = (Common.Domain.Copy.StrategyProviders.History.CopyDeal) deals.Items.Single();
            // The deal is the buy's closing side, hence Sell, with 1000 * (1.09 - 1.08) = 10 net
            // profit.
            Assert.Equal(("EURUSD", Common.Domain.Traders.TradeSide.Sell, 1000m, 10m, 1.08m, 1.09m),
                (deal.Symbol.Name, deal.TradeSide, deal.FilledVolume, deal.NetProfit, deal.EntryPrice, deal.ExecutionPrice));
            var statistic = await OnMain(() => Resolve<IStrategyProviderStatisticRepository>().GetStatisticAsync(alpha, alpha.Details.CreationUtcTime, PublicCancellationToken.None));
            // One winning long trade, no winning short, and the 0.01 move on EURUSD counts as 100
            // pips.
            Assert.Equal((10m, 1m, 1m, 0m, 100m), (statistic.NetProfit.All, statistic.TotalTrades.All, statistic.WinningTrades.Long, statistic.WinningTrades.Short, statistic.TotalPipsWon.All));
        }

        [Fact]
        public async Task A_closed_deals_page_shows_its_symbols_description_opening_size_position_impact_conversion_fee_and_channel()
        {
            // The trailing Mobile field gives the deal the channel checked on the cards below.
            _client.Hub.AddProviderTrade("Alpha:EURUSD:buy:1000:1.08:3:1.09:1:Mobile");
            var (providers, _, _) = await SignIn();
            var deals = _client.Main.ExecuteAsync(() =>
            {
                Resolve<StrategyProviderContext>().Show(providers.StrategyProviders.Single(p => p.Name == "Alpha"));
                return Resolve<Common.Domain.Copy.StrategyProviders.History.ICopyDealsRepository>();
            }).Result;
            await Until(() => _client.Main.ExecuteAsync(() => !deals.IsLoading).Result);

            // The detail cards are built straight from the repository's single deal, with no view
            // involved.
            var cards = new Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.CopyDealDetailsCards(deals.Items.Single());
            // The fee is compared through N2 formatting, so the expected text follows the current
            // culture's separators.
            Assert.Equal(("EUR vs USD", "0", "6000001", "Closing", 0m.ToString("N2"), "Mobile", true),
                (cards.SymbolDescription, cards.OpeningSizeValue, cards.ResultingPosition, cards.PositionImpact, cards.RealizedCurrencyConversionFee, cards.Channel,
                    cards.IsPositionImpactVisible && cards.IsChannelVisible && cards.IsExecutionTimeVisible));
        }

        [Fact]
        public void The_strategys_page_shows_its_positions_and_deals_in_lots_money_digits_and_price_digits_as_the_trade_app()
        {
            _client.Hub.AddProviderTrade("Alpha:EURUSD:buy:10000:1.08:3:1.085:1");
            _client.Hub.AddProviderTrade("Alpha:EURUSD:buy:5000:1.08:2");

            // Host runs the app against this hub and prints each view as its id followed by its
            // quoted text, which the asserts match.
            var (code, output, errors) = App.Tests.Host.HostStepsTests.Host(_client.Hub, "type EmailOrMiriNexIdTextInputLayout ann@example.com",
                "type PasswordTextInputLayout secret", "tap Log in", "wait 8", "tap Copy", "wait 4", "tap Alpha", "wait 3");

            // The host's error output becomes the failure message when the exit code is not 0.
            Assert.True(code == 0, errors);
            Assert.DoesNotContain("[ERROR]", output);
            // The open 5000 units show as 0.05 lots and the closed 10000 units as 0.1, so one lot
            // is 100000 units here.
            Assert.Contains(@"#cid_position_item_size ""0.05""", output);
            Assert.Contains(@"#cid_position_item_price ""1.08000""", output);
            // The open position's profit moves with the current price, so only its two-decimal
            // format is checked.
            Assert.Matches(@"#cid_position_item_profit ""-?\d+\.\d\d""", output);
            Assert.Contains(@"#size_text_view ""0.1""", output);
            // 10000 * (1.085 - 1.08) = 50, shown with two money digits.
            Assert.Contains(@"#net_pl_text_view ""50.00""", output);
        }

        [Fact]
        public void An_account_with_less_leverage_than_the_strategy_opens_start_copying_with_the_leverage_warning_row()
        {
            // The row holder binds before its row is set (Core.Binding MvxFullBinding leaves a target while it has no data context).
            _client.Hub.AddUser("ben@example.org", "kia0ra");
            // This account passes 50 where the first account passed 100, and that lower value is
            // what the warning row is about.
            _client.Hub.AddAccount("ben@example.org", "DemoBroker", "USD", 9000m, 50, false);

            // The second user signs in through the login screen, so start copying opens for this
            // account and not the constructor's.
            var (code, output, errors) = App.Tests.Host.HostStepsTests.Host(_client.Hub, "type EmailOrMiriNexIdTextInputLayout ben@example.org",
                "type PasswordTextInputLayout kia0ra", "tap Log in", "wait 8", "tap Copy", "wait 3", "tap Alpha", "wait 2", "tap startOrRestartCopyingButton", "wait 2");

            Assert.True(code == 0, errors);
            Assert.DoesNotContain("[ERROR]", output);
            Assert.Contains(@"#warningText ""Account Leverage Should Be Equal To Strategy Provider Leverage Warning""", output);
        }

        [Fact]
        public async Task Start_add_funds_equity_stop_loss_and_stop_move_money_between_the_account_and_the_copy()
        {
            var (providers, followers, account) = await SignIn();
            var alpha = _client.Main.ExecuteAsync(() => providers.StrategyProviders.Single(p => p.Name == "Alpha")).Result;
            var copying = Resolve<ICopyingManagementService>();
            var funds = Resolve<IFollowerFundsManagementService>();

            // Start takes 1000 from the parent account into the copy, and the hub's balance drops
            // at once.
            var started = await OnMain(() => copying.StartCopyingAsync(alpha, 1000m, 0m, account, PublicCancellationToken.None));
            Assert.True(started.Succeed);
            // The follower is waited for until its parent account parameters arrive, not just
            // until it exists.
            await Until(() => _client.Main.ExecuteAsync(() => followers.Followers.Any(f => f.Id == started.StrategyFollowerId && f.ParentAccountParameters != null)).Result);
            var follower = _client.Main.ExecuteAsync(() => followers.Followers.Single()).Result;
            Assert.Equal(9000m, Balance(_account));
            // The client's view of the account balance catches up after the hub's, hence the
            // separate wait.
            await Until(() => account.Balance == 9000m);

            Assert.Equal(DepositInvestmentResult.Success, await OnMain(() => funds.AddFundsAsync(follower, 500m, PublicCancellationToken.None)));
            Assert.Equal(8500m, Balance(_account));
            var equity = Resolve<IFollowerEquityProvider>();
            // Equity is the 1000 started with plus the 500 added, with no trades to change it.
            Assert.Equal(1500m, await OnMain(() => equity.GetFollowerEquityAsync(follower, PublicCancellationToken.None)));

            var stopLossService = Resolve<ISetEquityStopLossService>();
            // 1200 is below the 1500 equity, so the threshold is accepted and written to the
            // follower.
            var set = await OnMain(() => stopLossService.SetAsync(1200m, follower, PublicCancellationToken.None));
            Assert.Equal(SetEquityThresholdResultCode.SetSuccessfully, set.Code);
            Assert.Equal(1200m, follower.EquityStopLossThreshold);

            // Stopping returns the whole 1500 equity: 8500 + 1500 = 10000.
            Assert.True(await OnMain(() => copying.StopCopyingAsync(follower, PublicCancellationToken.None)));
            Assert.Equal(10000m, Balance(_account));
            await Until(() => _client.Main.ExecuteAsync(() => follower.FollowerStatus == FollowerStatus.Stopped && account.Balance == 10000m).Result);
        }

        [Fact]
        public async Task The_hub_refuses_what_the_rules_forbid_and_no_money_moves()
        {
            var (providers, followers, account) = await SignIn();
            var alpha = _client.Main.ExecuteAsync(() => providers.StrategyProviders.Single(p => p.Name == "Alpha")).Result;
            var copying = Resolve<ICopyingManagementService>();
            var funds = Resolve<IFollowerFundsManagementService>();

            // Alpha's minimum is 400 EUR, 500 USD at 1.25.
            var minInvestment = Resolve<Common.Domain.Copy.Conversions.IMinInvestmentService>();
            Assert.Equal(500m, await OnMain(() => minInvestment.CalculateMinInvestment(account, alpha, PublicCancellationToken.None)));
            // One below the 500 USD minimum is refused with the MinInvestment error code.
            var below = await OnMain(() => copying.StartCopyingAsync(alpha, 499m, 0m, account, PublicCancellationToken.None));
            Assert.False(below.Succeed);
            Assert.Equal(Core.Connection.Protobuf.JavaMirror.Messages.ProtoJMErrorCodes.MinInvestment, below.Error.ErrorCode);
            // 600 passes the minimum and leaves 9400 in the account.
            var started = await OnMain(() => copying.StartCopyingAsync(alpha, 600m, 0m, account, PublicCancellationToken.None));
            await Until(() => _client.Main.ExecuteAsync(() => followers.Followers.Count == 1).Result);
            var follower = _client.Main.ExecuteAsync(() => followers.Followers.Single()).Result;

            // 9400.01 asks for one cent more than the account holds.
            Assert.Equal(DepositInvestmentResult.NotEnoughMoney, await OnMain(() => funds.AddFundsAsync(follower, 9400.01m, PublicCancellationToken.None)));
            // Taking out all 600 of the investment is refused as insufficient funds.
            Assert.Equal(WithdrawInvestmentResult.InsufficientFunds, await OnMain(() => funds.RemoveFundsAsync(follower, 600m, PublicCancellationToken.None)));
            var stopLossService = Resolve<ISetEquityStopLossService>();
            // A threshold of 600 equals the copy's 600 equity and is refused as invalid.
            var stopLoss = await OnMain(() => stopLossService.SetAsync(600m, follower, PublicCancellationToken.None));
            Assert.Equal(SetEquityThresholdResultCode.InvalidEquityThreshold, stopLoss.Code);
            // None of the refused calls moved money or set a threshold.
            Assert.Equal(9400m, Balance(_account));
            Assert.Null(follower.EquityStopLossThreshold);
        }

        /// <summary>
        /// Copies Alpha and Beta with 1000 each from the one parent account, then returns both
        /// followers once the repository lists them, in the repository's order.
        /// </summary>
        private async Task<(IFollower[] Copies, ICIdTraderAccount Account)> CopyAlphaAndBeta()
        {
            var (providers, followers, account) = await SignIn();
            var copying = Resolve<ICopyingManagementService>();
            foreach (var name in new[] { "Alpha", "Beta" })
                Assert.True((await OnMain(() => copying.StartCopyingAsync(providers.StrategyProviders.Single(p => p.Name == name), 1000m, 0m, account, PublicCancellationToken.None))).Succeed);
            await Until(() => _client.Main.ExecuteAsync(() => followers.Followers.Count == 2).Result);
            return (_client.Main.ExecuteAsync(() => followers.Followers.ToArray()).Result, account);
        }

        [Fact]
        public async Task Each_copy_gets_its_own_account_provider()
        {
            var (copies, _) = await CopyAlphaAndBeta();
            // The factory is asked once per follower, and each provider must report that
            // follower's own trader login.
            var factory = Resolve<IFactory<IFollower, IFollowerAccountProvider>>();
            foreach (var copy in copies)
                Assert.Equal(copy.TraderLogin, (await OnMain(() => factory.Create(copy).GetAsync(PublicCancellationToken.None))).TraderLogin);
        }

        [Fact]
        public async Task A_second_copys_restart_check_judges_its_own_selected_account()
        {
            var (copies, account) = await CopyAlphaAndBeta();
            var factory = Resolve<IFactory<IFollower, ISelectedAccountProvider, ICanRestartCopyValidator>>();
            // The first copy's validator is created without a selected account, so a second
            // validator exists alongside it.
            _client.OnMain(() => factory.Create(copies[0], App.Tests.Domain.Trading.Fake.Of<ISelectedAccountProvider>()));
            // The second validator's SelectedAccount returns the signed-in parent account, and the
            // test waits until it allows a start.
            var second = _client.OnMain(() => factory.Create(copies[1], App.Tests.Domain.Trading.Fake.Of<ISelectedAccountProvider>(("SelectedAccount", account))));
            await Until(() => _client.Main.ExecuteAsync(() => second.CanStartCopy).Result);
        }

        [Fact]
        public async Task Copies_from_two_accounts_show_each_its_own_accounts_currency_and_digits()
        {
            var yen = _client.Hub.AddAccount("ann@example.com", "DemoBroker", "JPY", 0m, 100, false);
            (yen.MoneyDigits, yen.Balance, _client.Hub.UsdRates["JPY"]) = (0, 100000, 0.01m);
            // The private SignIn waits for exactly one parent account, so this test signs in
            // through the client and waits for two itself.
            await _client.SignIn();
            var (providers, followers, parents) = (Resolve<IFilteredStrategyProviderRepository>(), Resolve<IFollowerRepository>(), Resolve<IParentAccountsRepository>());
            await Until(() => _client.Main.ExecuteAsync(() => followers.IsReady && providers.StrategyProviders.Count == 2 && parents.Accounts.Count == 2).Result);
            var copying = Resolve<ICopyingManagementService>();
            // Alpha is copied from the USD account and Beta from the JPY one, 600 each, which is
            // above Alpha's 500 USD minimum.
            foreach (var (name, currency) in new[] { ("Alpha", "USD"), ("Beta", "JPY") })
                Assert.True((await OnMain(() => copying.StartCopyingAsync(providers.StrategyProviders.Single(p => p.Name == name), 600m, 0m,
                    parents.Accounts.Single(a => a.DepositCurrency == currency), PublicCancellationToken.None))).Succeed);
            await Until(() => _client.Main.ExecuteAsync(() => followers.Followers.Count == 2).Result);
            var (names, digits) = (Resolve<IFactory<IFollower, IFollowerCurrencyNameValueSource>>(), Resolve<IFactory<IFollower, IFollowerCurrencyDigitsValueSource>>());
            foreach (var copy in _client.Main.ExecuteAsync(() => followers.Followers.ToArray()).Result)
            {
                // Each follower's currency name and digits must match its own parent account, so
                // the USD and JPY copies expect different values.
                var parent = _client.OnMain(() => parents.FindParentAccount(copy));
                Assert.Equal((parent.DepositCurrency, parent.DepositCurrencyDigits), _client.OnMain(() => (names.Create(copy).Value, digits.Create(copy).Value)));
            }
        }
    }
}
