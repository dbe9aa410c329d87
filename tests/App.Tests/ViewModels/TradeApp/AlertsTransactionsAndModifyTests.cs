/*
 * Tests for the price-alert, transactions, bonuses and position-modification view models, built
 * over ProxyFake objects. The fakes take their properties from anonymous objects, get method
 * behaviour through Methods and record calls for CallsOf. MemoryPriceAlerts keeps alerts in an
 * observable list, so the tabs see creation and cancellation as they happen. The Modify helper
 * builds one buy position with stop loss, trailing flag and take profit, plus the services the
 * modify screens need. It returns the command factory and trading service, so each test can check
 * which command was created and sent.
 */
using System;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Promises;
using Common.Domain.Protection;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Deals;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Common.Domain.Transactions;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace App.Tests.ViewModels.TradeApp
{
    public class AlertsTransactionsAndModifyTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own navigation
        /// fake and GoBack counts do not carry over.
        /// </summary>
        private readonly INavigationService _navigation = ProxyFake.Of<INavigationService>();

        /// <summary>
        /// A null sharedWith gives the user's own account; any other value gives a shared account,
        /// which the cancel test uses to disable cancelling.
        /// </summary>
        private static ICurrentLinkedAccountProvider Account(string sharedWith)
            => ProxyFake.Of<ICurrentLinkedAccountProvider>(new { CurrentLinkedAccount = (IValueSource<ICIdTraderAccount>)new ConstantValueSource<ICIdTraderAccount>(ProxyFake.Of<ICIdTraderAccount>(new { SharedWith = sharedWith })) });

        [Fact]
        public void A_new_alert_starts_at_the_symbols_price_is_set_and_a_symbols_tab_cancels_only_its_alerts()
        {
            var repository = new MemoryPriceAlerts();
            // A GBPUSD alert exists beforehand, so the main tab later shows two alerts and the
            // symbol tab's cancel-all can be seen to leave it.
            repository.Create("GBPUSD", ConditionType.GreaterOrEqual, 1.3m, QuoteType.Bid, null, true);
            var promise = ProxyFake.Of<IPromise<GetSymbolModelPromiseResult>>();
            var symbols = ProxyFake.Of<ISymbolRepository>();
            // Every symbol-model request returns the same pending promise, which the test
            // completes by hand below.
            ProxyFake.Of(symbols).Methods["GetSymbolModelByName"] = args => promise;
            var eurusd = new LightSymbol(1, "EURUSD", "Euro", true, false, 1, null, null, null);
            var create = new CreateNewAlertViewModel(ProxyFake.Of<ILazyLightSymbolRepository>(new { IsReady = true, EnabledSymbols = (IRepositoryItems<ILightSymbol>)new RepositoryItemsCollection<ILightSymbol>(new ILightSymbol[] { eurusd }) }),
                                                     symbols, repository, Account(null), _navigation, InlineMainThread());
            var content = create.ContentViewModel;

            content.SymbolSelectorViewModel.SelectedSymbol = content.SymbolSelectorViewModel.Symbols.Single();
            // Creation stays disabled until the selected symbol's model has arrived.
            Assert.False(content.CreateAlertCommand.CanExecute());
            var digits = new DigitsInfo(5, 4);
            // Bid 1.1 and ask 1.2; the spot price follows the bid by default and the ask after
            // SpotPriceType changes.
            ProxyFake.Of(promise).Raise("Completed", GetSymbolModelPromiseResult.CreateSuccess(ProxyFake.Of<ISymbol>(new { Name = "EURUSD", DigitsInfo = digits, Bid = (Quote?)new Quote(digits, 1.1m), Ask = (Quote?)new Quote(digits, 1.2m) })));
            Assert.Equal(1.1m, content.SpotPrice);
            content.SpotPriceType = SpotPriceType.Ask;
            Assert.Equal(1.2m, content.SpotPrice);
            content.ConditionType = ConditionType.LessOrEqual;
            // Creates an alert at the current ask, 1.2, with LessOrEqual, and then goes back once.
            content.CreateAlertCommand.Execute();

            var created = repository.Items.Single(a => a.SymbolName == "EURUSD");
            Assert.Equal((ConditionType.LessOrEqual, 1.2m, QuoteType.Ask), (created.ConditionType, created.Price, created.QuoteType));
            Assert.Single(ProxyFake.Of(_navigation).CallsOf("GoBack"));

            var main = new MainPriceAlertsTabViewModel(new PriceAlertsTabServices(repository, Account(null), WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>()));
            var symbolTab = new SymbolPriceAlertsTabViewModel(ProxyFake.Of<ISymbol>(new { Name = "EURUSD" }), new PriceAlertsTabServices(repository, Account(null), WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>()));
            Assert.Equal(2, main.ListViewModel.Items.Count);
            // Cancelling on the EURUSD tab removes only EURUSD alerts, so of the two alerts the
            // GBPUSD one stays in the main list.
            symbolTab.ListViewModel.CancelAllCommand.Execute();
            Assert.Equal("GBPUSD", Assert.Single(main.ListViewModel.Items).SymbolName);
            Assert.Empty(symbolTab.ListViewModel.Items);
            Assert.False(symbolTab.ListViewModel.IsCancelAllVisible);
        }

        /// <summary>A main thread that runs what it is given at once (the test is its only thread).</summary>
        private static Core.Framework.Extension.Threading.IMainThreadDispatcher InlineMainThread()
        {
            var main = ProxyFake.Of<Core.Framework.Extension.Threading.IMainThreadDispatcher>();
            ProxyFake.Of(main).Methods["TryExecuteSyncOrSchedule"] = args => { ((Action)args[0])(); return null; };
            return main;
        }

        [Fact]
        public void Alerts_of_an_account_shared_with_the_user_cannot_be_cancelled()
        {
            var repository = new MemoryPriceAlerts();
            repository.Create("GBPUSD", ConditionType.GreaterOrEqual, 1.3m, QuoteType.Bid, null, true);
            // A non-empty sharedWith marks the account as shared, which shows an info message and
            // disables both cancel-all and per-alert cancelling.
            var tab = new MainPriceAlertsTabViewModel(new PriceAlertsTabServices(repository, Account("friend@example.com"), WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>()));

            Assert.NotNull(tab.TabInfoMessage);
            Assert.False(tab.ListViewModel.CancelAllCommand.CanExecute());
            Assert.False(tab.ListViewModel.Items[0].CancelPriceAlertCommand.CanExecute());
        }

        // The view models' side of the alerts: the repository (now hub-backed) as a list in memory.
        private sealed class MemoryPriceAlerts : IPriceAlertRepository
        {
            private readonly RepositoryItemsCollection<IPriceAlert> _items = new RepositoryItemsCollection<IPriceAlert>();
            /// <summary>
            /// Ids start at 1 and rise by one per Create, so every alert in one repository has a
            /// unique id.
            /// </summary>
            private long _lastId;
            public IRepositoryItems<IPriceAlert> Items => _items;
            public IPriceAlert Create(string symbolName, ConditionType conditionType, decimal price, QuoteType quoteType, string alertMessage, bool showAlert)
            {
                var alert = new CIdPriceAlert(DateTime.UtcNow, ++_lastId, alertMessage, conditionType, symbolName, price, quoteType, showAlert);
                _items.Add(alert);
                return alert;
            }
            /// <summary>
            /// Matches are copied with ToList before removal, because removing from _items while
            /// enumerating it would invalidate the enumeration; an unknown id removes nothing.
            /// </summary>
            public void Cancel(long id) => _items.RemoveRange(_items.Where(a => a.Id == id).ToList());
            public void Modify(long id, decimal price) { }
            /// <summary>
            /// A null symbol name cancels every alert; otherwise only that symbol's alerts are
            /// cancelled.
            /// </summary>
            public void CancelAll(string symbolName = null) => _items.RemoveRange(_items.Where(a => symbolName == null || a.SymbolName == symbolName).ToList());
        }

        /// <summary>
        /// The id doubles as the day of the month of the transaction time, so higher ids are newer,
        /// and ids must stay within a month's valid days.
        /// </summary>
        private static ITransaction Transaction(long id, TransactionType type, ChangeBalanceType change, decimal amount)
            => ProxyFake.Of<ITransaction>(new { Id = id, TransactionType = type, ChangeBalanceType = change, Amount = amount, TransactionTime = new DateTime(2026, 12, (int)id) });

        [Fact]
        public void Bonuses_are_listed_on_their_own_tab_and_the_transactions_tab_sums_deposits_and_withdrawals()
        {
            // By the assertions below, the plain deposit (100) and the withdrawal (−30) belong to
            // the transactions tab and the non-withdrawable bonus (50) to the bonuses tab. The
            // close-position entry with a deposit change type belongs to neither.
            var transactions = new RepositoryItemsCollection<ITransaction>(new[]
            {
                Transaction(1, TransactionType.Deposit, ChangeBalanceType.Deposit, 100m),
                Transaction(2, TransactionType.Withdraw, ChangeBalanceType.Withdraw, -30m),
                Transaction(3, TransactionType.Deposit, ChangeBalanceType.BalanceDepositNonWithdrawableBonus, 50m),
                Transaction(4, TransactionType.ClosePosition, ChangeBalanceType.Deposit, 5m),
            });
            var repository = ProxyFake.Of<ILazyTransactionRepository>(new { Transactions = (IRepositoryItems<ITransaction>)transactions });
            var tab = new TransactionsTabViewModel(repository, WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());
            var bonuses = new BonusesTabViewModel(repository, null, WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());

            // Take(1) with Single passes as long as at least one load call was made, so it allows
            // both tabs to have asked.
            Assert.Single(ProxyFake.Of(repository).CallsOf("LoadTransactionsIfNeeded").Take(1));
            // Newest first: the withdrawal (day 2) comes before the deposit (day 1).
            Assert.Equal(new[] { -30m, 100m }, tab.Items.Select(t => t.Transaction.Amount));
            // The withdrawal text shows the magnitude, 30.00 from −30.
            Assert.Equal(("100.00", "30.00"), (tab.DepositText, tab.WithdrawalText));
            Assert.Equal(50m, Assert.Single(bonuses.Items).Transaction.Amount);

            transactions.Add(Transaction(5, TransactionType.Deposit, ChangeBalanceType.Deposit, 20m));
            // The total follows the live collection: 100 + 20 = 120.
            Assert.Equal("120.00", tab.DepositText);
        }

        private static (IPosition Position, ModifyPositionServices Services, ITradeCommandFactory Factory, ITradingCommandService Trading) Modify()
        {
            // The stop loss of 1.05 is below the entry of 1.2 and the take profit of 1.3 is above
            // it, as for a buy; the protect test expects the trailing flag to be carried into the
            // new stop loss.
            var position = ProxyFake.Of<IPosition>(new { Id = 9L, TradeSide = TradeSide.Buy, EntryPrice = 1.2m, StopLoss = (decimal?)1.05m, TakeProfit = (decimal?)1.3m, IsStopLossTrailing = true,
                                                         Symbol = ProxyFake.Of<ISymbol>(new { Name = "EURUSD", DigitsInfo = new DigitsInfo(5, 4) }) });
            var factory = ProxyFake.Of<ITradeCommandFactory>();
            var trading = ProxyFake.Of<ITradingCommandService>();
            // The action service, navigation and protection factory get no behaviour; the tests
            // inspect only the factory and trading fakes.
            return (position, new ModifyPositionServices(factory, trading, ProxyFake.Of<IModifyPositionActionService>(), ProxyFake.Of<INavigationService>(),
                                                         ProxyFake.Of<ILightDealRepository>(new { Items = (IRepositoryItems<Common.Domain.Deals.IClosingLightDeal>)new RepositoryItemsCollection<Common.Domain.Deals.IClosingLightDeal>() }),
                                                         new Mobile.ViewModels.Controls.Protections.ModifyPositionProtectionViewModelFactory(null)), factory, trading);
        }

        [Fact]
        public void Modifying_a_positions_protection_sends_the_new_stop_loss_with_the_positions_stop_settings()
        {
            var (position, services, factory, trading) = Modify();
            var command = ProxyFake.Of<IModifyPositionCommand>();
            ProxyFake.Of(factory).Methods["ModifyPositionCommand"] = args => command;
            var tab = new ModifyPositionProtectTabViewModel(position, services);
            // With nothing changed, the modify command is disabled and the sticky button shows
            // Disabled.
            Assert.False(tab.ModifyCommand.CanExecute());
            Assert.Equal(StickyButtonState.Disabled, tab.StickyButtonState);

            tab.StopLossPrice = 1.1m;
            // A changed stop loss enables the button on the position's Buy side.
            Assert.Equal(StickyButtonState.Buy, tab.StickyButtonState);
            tab.ModifyCommand.Execute();

            // The arguments are checked by position: index 1 is the new stop loss and index 2 the
            // take profit, which stays at 1.3.
            var args = Assert.Single(ProxyFake.Of(factory).CallsOf("ModifyPositionCommand"));
            var stopLoss = Assert.IsType<AbsoluteStopLoss>(args[1]);
            // The new price of 1.1 keeps the position's trailing setting of true.
            Assert.Equal((1.1m, true), (stopLoss.Price, stopLoss.IsTrailing));
            Assert.Equal(1.3m, args[2]);
            // The command built by the factory is the one sent through
            // ExecuteCommandWithNotification.
            Assert.Same(command, Assert.Single(ProxyFake.Of(trading).CallsOf("ExecuteCommandWithNotification"))[0]);
        }

        [Fact]
        public void Closing_less_than_the_whole_position_closes_that_part()
        {
            var symbol = ProxyFake.Of<ISymbol>(new { Name = "EURUSD", LotSize = 100000m, DigitsInfo = new DigitsInfo(5, 4) });
            // Quantity 2 lots is volume 200000 at a lot size of 100000.
            var position = ProxyFake.Of<IPosition>(new { Id = 9L, TradeSide = TradeSide.Buy, Quantity = 2m, Volume = 200000m, Symbol = symbol });
            var (_, services, factory, _) = Modify();
            var main = new ModifyPositionMainTabViewModel(position, services);

            // 0.5 lots at a lot size of 100000 gives a partial close volume of 50000.
            main.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Value = 0.5m;
            main.CloseCommand.Execute();

            var parameter = Assert.IsType<Common.Domain.Trading.Parameters.PartialClosePositionParameter>(Assert.Single(ProxyFake.Of(factory).CallsOf("PartialClosePositionCommand"))[0]);
            Assert.Equal(50000m, parameter.Size.Volume);
            // Entering the full quantity of 2 produces a full close command instead of a partial
            // one.
            main.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Value = 2m;
            main.CloseCommand.Execute();
            Assert.Single(ProxyFake.Of(factory).CallsOf("ClosePositionCommand"));
        }

        [Fact]
        public void Picking_the_other_direction_on_a_positions_screen_reverses_it_with_the_sticky_button()
        {
            var (position, services, factory, trading) = Modify();
            var screen = new ModifyPositionTabbedViewModel(position, services);
            var main = (ModifyPositionMainTabViewModel)screen.SelectedTabViewModel;
            // The main tab is selected first, among four tabs.
            Assert.Equal(4, screen.TabViewModelCollection.Count);
            Assert.False(main.ModifyCommand.CanExecute());

            // Picking the side opposite the buy position turns the action into a reverse, and the
            // sticky button shows Sell.
            main.Direction = TradeSide.Sell;
            Assert.Equal(StickyButtonState.Sell, main.StickyButtonState);
            main.ModifyCommand.Execute();

            // The reverse parameter carries the method-name constant for this window.
            Assert.Equal(MethodNames.ModifyPositionWindowReverse, ((Common.Domain.Trading.Parameters.ReverseMarketOrderParameter)Assert.Single(ProxyFake.Of(factory).CallsOf("ReverseMarketOrderCommand"))[0]).MethodName);
            Assert.Single(ProxyFake.Of(trading).CallsOf("ExecuteCommandWithNotification"));
        }
    }
}
