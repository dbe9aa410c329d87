/*
 * Runs trades end to end on an opened EURUSD chart. Trade commands run on the main thread, while
 * every gesture and every read of the price labels runs on the UI thread dispatcher. Each test
 * must call OpenChart first: it sets _symbol, _chart and _screen, and it lays the main panel out
 * so that Pixel can turn a price into a y coordinate. Gestures reach the labels only through the
 * nested Grid, which the labels' controller gets as its view and as both recognizer factories.
 * Outcomes are awaited by polling with HubClient.Until, and fixed delays are used only where a
 * test checks that nothing was sent.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.ViewModels.Chart;
using Common.Domain.Application.Themes;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.Geometry;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.TrendBars;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Trades;
using Xunit;

namespace App.Tests.Chart
{
    /// <summary>
    /// The account's positions and orders on the full-screen chart of EURUSD (as its factory joins them), against the stand-in: labels,
    /// picks by taps on the price panel, the tools, protections removed and dragged. The labels live on the UI thread, as on a phone.
    /// </summary>
    public class ChartTradesTests : IDisposable
    {
        /// <summary>The main panel's grid area, as the labels' controller sees it: its taps and touches (at x = 30).</summary>
        internal sealed class Grid : IViewWithSize, IView, ISingleTapGestureRecognizer, ISingleTapGestureRecognizerFactory, ITouchGestureRecognizer, ITouchGestureRecognizerFactory
        {
            /// <summary>
            /// The size matches the 400 x 300 that OpenChart lays the main panel out to.
            /// </summary>
            public int Width => 400;
            public int Height => 300;
            public event Action SizeChanged { add { } remove { } }
            /// <summary>
            /// Only Tap and Drag below raise these; the controller subscribes to them on the object
            /// that the Create methods return.
            /// </summary>
            public event Action<PixelCoordinates> SingleTap, TouchDown, TouchMoved, TouchUp, TouchCancelled;
            public void Release() { }
            /// <summary>
            /// Both factories return this same object, so whatever view the controller asks about,
            /// its recognizers raise the events that Tap and Drag fire.
            /// </summary>
            ISingleTapGestureRecognizer ISingleTapGestureRecognizerFactory.Create(IView view) => this;
            ITouchGestureRecognizer ITouchGestureRecognizerFactory.Create(IView view) => this;
            /// <summary>
            /// A tap is a press and release at one point, then SingleTap: since to equals from, no
            /// TouchMoved is raised, and SingleTap comes after TouchUp.
            /// </summary>
            public void Tap(double y) => Drag(y, y, () => SingleTap?.Invoke(new PixelCoordinates(30, (float)y)));

            /// <summary>
            /// Presses at from and jumps straight to to, so the receiver sees a single TouchMoved
            /// whatever the distance. With cancelled set, it ends with TouchCancelled instead of
            /// TouchUp, at to. Every event is at x = 30, so only y decides which label is hit.
            /// </summary>
            public void Drag(double from, double to, Action lifted = null, bool cancelled = false)
            {
                TouchDown?.Invoke(new PixelCoordinates(30, (float)from));
                if (to != from)
                    TouchMoved?.Invoke(new PixelCoordinates(30, (float)to));
                (cancelled ? TouchCancelled : TouchUp)?.Invoke(new PixelCoordinates(30, (float)to));
                // Runs after the release, so a tap's SingleTap arrives once the touch sequence is
                // over.
                lifted?.Invoke();
            }
        }

        /// <summary>
        /// The constructor puts it into the container, and OpenChart also hands it to the
        /// full-screen view model, so both use the same navigation.
        /// </summary>
        private readonly RecordingNavigation _navigation = new RecordingNavigation();
        private readonly HubClient _client;
        /// <summary>
        /// Set by OpenChart, together with _chart and _screen, and null until it has run.
        /// </summary>
        private ISymbol _symbol;
        private ChartViewModel _chart;
        private PhoneFullScreenChartViewModel _screen;
        private readonly Grid _grid = new Grid();

        public ChartTradesTests()
        {
            // The registration callback makes _navigation the container's navigation service
            // before anything resolves one.
            _client = new HubClient(register: builder => builder.RegisterInstance<Mobile.ViewModels.Services.Navigation.INavigationService>(_navigation)
                .As<Mobile.ViewModels.Services.Navigation.INavigationService>());
            _client.Hub.AddUser("ann@example.com", "secret");
            // The account currency is USD, the quote currency of EURUSD, so the -4.00 stop-loss
            // profit in the second test is a price difference times units with nothing converted.
            _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
        }

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own client, hub and
        /// account, and this disposes them.
        /// </summary>
        public void Dispose() => _client.Dispose();

        /// <summary>
        /// Cast to the concrete type to reach Items; the items are read on the UI thread, as Shown
        /// does.
        /// </summary>
        private ChartPriceScrollablesViewModel Labels => (ChartPriceScrollablesViewModel)_chart.MainPanelViewModel.ChartPriceScrollables;

        /// <summary>
        /// Maps a price to the main panel's y pixel, the coordinate at which Grid taps and drags.
        /// It gives usable values only after OpenChart has laid the panel out.
        /// </summary>
        private double Pixel(double price) => _chart.MainPanelViewModel.PanelContext.YTransformation.GetPixelByPrice(price);

        /// <summary>
        /// Posts the action to the UI thread and completes when it has run, so gestures and option
        /// changes happen on the labels' thread.
        /// </summary>
        private Task Ui(Action action) => _client.Resolve<IUIThreadDispatcher>().ExecuteAsync(action);

        /// <summary>
        /// Takes a snapshot array of the labels of type T on the UI thread and blocks until it
        /// arrives, so it can be used inside the polling predicates of HubClient.Until.
        /// </summary>
        private T[] Shown<T>() => _client.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => Labels.Items.OfType<T>().ToArray()).Result;

        /// <summary>Signs in and opens the chart of EURUSD's hourly bars, laid out 400 x 300, with Positions and Orders on.</summary>
        private async Task OpenChart()
        {
            await _client.SignIn();
            var found = new TaskCompletionSource<ISymbol>();
            _client.OnMain(() => { _client.Resolve<ISymbolRepository>().GetSymbolModelByName("EURUSD", PublicCancellationToken.None).Completed += r => found.SetResult(r.SymbolModel); return 0; });
            _symbol = await found.Task;
            var source = _client.Resolve<IChartSourceRepository>();
            // The chart is built on the main thread with both Deals (positions) and Orders on; the
            // first test then toggles Deals.
            _chart = _client.OnMain(() => new ChartViewModel(source, _symbol, "EURUSD", new StandardTimeFramePeriod(TimeFrame.Hour), ChartSize.Maximized, Theme.Dark,
                ChartOption.Deals | ChartOption.Orders));
            // Polls until more than 20 bars are loaded, so the chart has data before it is sized
            // and the trades appear.
            await HubClient.Until(() => _client.OnMain(() => _chart.DataManager.RecordCount) > 20);
            var services = _client.Resolve<ChartTradesServices>();
            await Ui(() =>
            {
                // Setting the size and raising SizeChanged lays the main panel out at 400 x 300,
                // which gives Pixel its y transformation.
                var size = (SizeProvider)_chart.MainPanelViewModel.SizeProvider;
                size.SetWidthAndHeight(400, 300);
                size.RaiseSizeChanged();
                // No chart frame periods are offered. The trades view model is what the tests'
                // picks and tools act on, through SelectedToolsPanel and the tools panel view
                // models.
                _screen = new PhoneFullScreenChartViewModel(_chart, _navigation, Array.Empty<ChartFramePeriod>(), trades: new ChartTradesViewModel(_symbol, services, _chart));
                // Connects the labels to gestures: _grid is the tap factory, the touch factory and
                // the view, so Tap and Drag reach the label controller.
                new ChartPriceScrollableCollectionControllerFactory(_grid, _grid).Create(_chart.MainPanelViewModel.PanelContext, _chart.MainPanelViewModel.ChartPriceScrollables, _grid);
            });
        }

        /// <summary>
        /// Creates a trade command and runs it on the main thread, then waits until it reports Done
        /// or Error.
        /// </summary>
        private async Task Execute(Func<ITradeCommandFactory, ITradeCommand> create)
        {
            var outcome = new TaskCompletionSource<ITradeCommand>();
            await _client.Main.ExecuteAsync(() =>
            {
                var command = create(_client.Resolve<ITradeCommandFactory>());
                // Done and Error both complete the same task with TrySetResult. Execute therefore
                // also returns on a refused command, and a second signal does nothing; the tests'
                // own asserts catch a refusal.
                command.Done += c => outcome.TrySetResult(c);
                command.Error += (c, _) => outcome.TrySetResult(c);
                _client.Resolve<ITradingCommandService>().ExecuteCommandWithNotification(command);
            });
            // WaitAsync throws TimeoutException if neither event comes within 10 seconds, which
            // fails the test instead of hanging it.
            await outcome.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// Places a market order of the given units, converted by the symbol's lot size: the first
        /// test shows 1000 and 3000 units as 0.01 and 0.03.
        /// </summary>
        private Task Market(TradeSide side, decimal units) => Execute(f => f.CreateMarketOrderCommand(
            new MarketOrderParameter(MethodNames.OrderWindow, side, _symbol, Size.FromVolume(units, _symbol.LotSize), VwapCalculationMode.LiveData)));

        [Fact]
        public async Task Positions_are_labels_while_their_option_is_on_and_a_picked_ones_tools_double_it_and_close_it_on_the_second_tap()
        {
            await OpenChart();
            await Market(TradeSide.Buy, 1000);
            await Market(TradeSide.Sell, 3000);
            // Each filled market order becomes one position label, and the wait ends once both are
            // shown.
            await HubClient.Until(() => Shown<ChartPositionViewModel>().Length == 2);
            // The sizes are sorted as strings, so the check ignores the labels' order.
            Assert.Equal(new[] { "0.01", "0.03" }, Shown<ChartPositionViewModel>().Select(p => p.FormattedSizeViewModel.Value).OrderBy(s => s));

            // Position labels follow the Deals flag: clearing it hides them all, and setting it
            // again shows them.
            await Ui(() => _chart.ChartOptionsViewModel.Options &= ~ChartOption.Deals);
            Assert.Empty(Shown<ChartPositionViewModel>());
            await Ui(() => _chart.ChartOptionsViewModel.Options |= ChartOption.Deals);
            // The one buy label, taken after Deals is back on, is what the later taps and commands
            // act on.
            var buy = Assert.Single(Shown<ChartPositionViewModel>(), p => p.TradeSide == TradeSide.Buy);

            // Tapping at the buy's price pixel picks it: the Position tools panel opens and the
            // label expands.
            await Ui(() => _grid.Tap(Pixel(buy.Price)));
            Assert.Equal(SelectedToolsPanel.Position, _screen.SelectedToolsPanel);
            Assert.True(buy.IsExpanded);
            // Double opens another buy of the same size, so two 0.01 buys and the 0.03 sell are
            // shown, three in all.
            await Ui(() => _screen.ChartPositionToolsPanelViewModel.DoubleCommand.Execute());
            await HubClient.Until(() => Shown<ChartPositionViewModel>().Count(p => p.TradeSide == TradeSide.Buy && p.FormattedSizeViewModel.Value == "0.01") == 2);

            // The first tap asks; the second closes the picked position, whose label leaves with its tools.
            await Ui(() => _screen.ChartPositionToolsPanelViewModel.CloseSingleTapCommand.Execute());
            // Leaves time for a close that the first tap must not send; all three labels are still
            // shown.
            await Task.Delay(300);
            Assert.Equal(3, Shown<ChartPositionViewModel>().Length);
            await Ui(() => _screen.ChartPositionToolsPanelViewModel.CloseSingleTapCommand.Execute());
            // The picked label object is gone while the other buy and the sell remain, and the
            // tools panel goes back to Main.
            await HubClient.Until(() => Shown<ChartPositionViewModel>().Length == 2 && !Shown<ChartPositionViewModel>().Contains(buy));
            Assert.Equal(SelectedToolsPanel.Main, _screen.SelectedToolsPanel);
        }

        /// <summary>A buy limit 30 pips under the ask with its stop loss 20 pips under its entry, shown on the opened chart.</summary>
        private async Task<(ChartPendingOrderViewModel, decimal)> BuyLimitWithStopLoss()
        {
            await OpenChart();
            // Entry and stop loss are offsets from the current ask: with an ask of 1.1000, the
            // limit sits at 1.0970 and its stop loss at 1.0950.
            var ask = (decimal)_client.Hub.Quote(1).Ask;
            await Execute(f => f.CreateLimitPendingOrderCommand(MethodNames.OrderWindow, _symbol, Size.FromVolume(2000, _symbol.LotSize), ask - 0.0030m, TradeSide.Buy,
                stopLoss: new AbsoluteStopLoss(ask - 0.0050m, default, false, false)));
            // The pending order becomes exactly one order label, carrying its stop loss.
            await HubClient.Until(() => Shown<ChartPendingOrderViewModel>().Length == 1);
            var order = Shown<ChartPendingOrderViewModel>()[0];
            return (order, ask);
        }

        [Fact]
        public async Task An_orders_stop_loss_label_shows_the_new_order_screens_profit_is_kept_by_a_cancelled_drag_and_removed_by_two_taps_leaves_the_order_which_its_tools_cancel()
        {
            var (order, ask) = await BuyLimitWithStopLoss();
            // The order was placed with a stop loss only, so that label is set and the take profit
            // one is not.
            Assert.Equal(ProtectionViewModelState.StopLossIsSet, order.StopLoss.State);
            Assert.Equal(ProtectionViewModelState.NotSet, order.TakeProfit.State);

            // Tapping at the entry price picks the order and opens the Order tools panel.
            await Ui(() => _grid.Tap(Pixel(order.Price)));
            Assert.Equal(SelectedToolsPanel.Order, _screen.SelectedToolsPanel);
            // Builds the new-order screen's stop loss for the same buy limit, 20 pips from its
            // entry, to compare its gross profit with the label's.
            var screen = new Mobile.ViewModels.Controls.Base.StopLoss.SymbolStopLossViewModel(_symbol, () => TradeSide.Buy, () => ask - 0.0030m,
                () => Size.FromVolume(2000, _symbol.LotSize), null) { IsEnabled = true, PipsValue = 20 };
            // Both give 2000 units times 0.0020 = 4.00 lost, shown as -4.00.
            Assert.Equal(("-4.00", "-4.00"), (order.StopLoss.ProtectionDetails.FormattedProfitViewModel.Value, screen.GrossProfit));

            // A drag that the system cancels puts the label back and sends nothing.
            var stopLoss = order.StopLoss.ProtectionPrice;
            // Drags 30 px down from the stop loss label and ends with TouchCancelled instead of a
            // release.
            await Ui(() => _grid.Drag(Pixel(stopLoss.Value), Pixel(stopLoss.Value) + 30, cancelled: true));
            // The label's price is back where it was, and the label stays Expanded.
            Assert.Equal((stopLoss, ProtectionViewModelState.Expanded), (order.StopLoss.ProtectionPrice, order.StopLoss.State));
            // Gives a wrongly sent change time to arrive before checking that the stop loss is
            // still ask - 0.0050.
            await Task.Delay(500);
            Assert.Equal(ask - 0.0050m, _client.OnMain(() => order.Order.StopLoss));
            // The first remove tap does not remove: after 300 ms the order still has its stop
            // loss.
            await Ui(() => order.StopLoss.ProtectionDetails.RemoveProtectionSingleTapCommand.Execute());
            await Task.Delay(300);
            Assert.NotNull(_client.OnMain(() => order.Order.StopLoss));
            await Ui(() => order.StopLoss.ProtectionDetails.RemoveProtectionSingleTapCommand.Execute());
            // The second tap removes the stop loss, and the order stays pending.
            await HubClient.Until(() => _client.OnMain(() => order.Order.StopLoss) == null);

            // Cancel from the picked order's tools removes both its label and the order from the
            // repository.
            await Ui(() => _screen.ChartOrderToolsPanelViewModel.CancelCommand.Execute());
            await HubClient.Until(() => Shown<ChartPendingOrderViewModel>().Length == 0 && _client.OnMain(() => _client.Resolve<IPendingOrderRepository>().Items.Count) == 0);
        }

        [Fact]
        public async Task A_ready_take_profit_dragged_and_let_go_is_set_there_and_a_stop_loss_let_go_on_the_wrong_side_is_refused_and_told()
        {
            await OpenChart();
            await Market(TradeSide.Sell, 2000);
            await HubClient.Until(() => Shown<ChartPositionViewModel>().Length == 1);
            var sell = Shown<ChartPositionViewModel>()[0];
            await Ui(() => _grid.Tap(Pixel(sell.Price)));
            // Picking a position with no take profit shows that label as Active, ready to be
            // dragged but not set.
            Assert.Equal(ProtectionViewModelState.Active, sell.TakeProfit.State);

            // A sell's take profit lies under the price: the ready label, 40 px under the entry, is dragged 30 px lower.
            var from = Pixel(sell.TakeProfit.ProtectionPrice.Value);
            // The UI lambda assigns it, and it is read only after Ui has completed, so it holds
            // the release pixel.
            var to = 0d;
            await Ui(() => _grid.Drag(from, to = from + 30));
            // The expected price is the one at the release pixel, read on the main thread; the set
            // take profit must be within 0.00001 of it.
            var price = _client.OnMain(() => _chart.MainPanelViewModel.PanelContext.YTransformation.GetPriceByPixel(to));
            await HubClient.Until(() => _client.OnMain(() => sell.Position.TakeProfit) != null);
            Assert.InRange(Math.Abs(price - (double)_client.OnMain(() => sell.Position.TakeProfit.Value)), 0, 0.00001);

            // Its stop loss belongs above the price: let go under it, the chart tells why and nothing is sent.
            await Ui(() => _grid.Drag(Pixel(sell.StopLoss.ProtectionPrice.Value), Pixel(sell.Price) + 60));
            // The stop loss was released 60 px under the entry, which is a lower price, the wrong
            // side for a sell. The screen's message is shown, with a title that starts with the
            // refusal text.
            Assert.True(_screen.IsVisible);
            Assert.StartsWith("Must be at least", _screen.Title);
            // Waits so that a wrongly sent stop loss would have arrived before the null check.
            await Task.Delay(500);
            Assert.Null(_client.OnMain(() => sell.Position.StopLoss));
            // The refused stop loss label goes back to its ready Active state.
            Assert.Equal(ProtectionViewModelState.Active, sell.StopLoss.State);
        }

        [Fact]
        public async Task An_orders_stop_loss_let_go_on_the_wrong_side_of_its_entry_is_refused_and_told_and_on_the_right_side_is_set()
        {
            var (order, ask) = await BuyLimitWithStopLoss();

            // A buy limit's stop loss belongs under its entry (as its Edit screen checks): let go above it, the chart tells why and nothing is sent.
            await Ui(() => _grid.Drag(Pixel(order.StopLoss.ProtectionPrice.Value), Pixel(order.Price) - 30));
            // The stop loss was released 30 px above the entry pixel, a higher price, so the
            // refusal text is shown. It differs from the text a position's refusal gives.
            Assert.True(_screen.IsVisible);
            Assert.StartsWith("Minimum distance is", _screen.Title);
            await Task.Delay(500);
            // The order keeps its original stop loss.
            Assert.Equal(ask - 0.0050m, _client.OnMain(() => order.Order.StopLoss));

            // Releases halfway between the entry's pixel and the stop loss's pixel, so the new
            // price lies between them.
            await Ui(() => _grid.Drag(Pixel(order.StopLoss.ProtectionPrice.Value), (Pixel(order.Price) + Pixel(order.StopLoss.ProtectionPrice.Value)) / 2));
            // The new stop loss is strictly between the entry at ask - 0.0030 and the old stop
            // loss at ask - 0.0050, so it is still under the entry.
            await HubClient.Until(() => _client.OnMain(() => order.Order.StopLoss) is { } stopLoss && stopLoss < ask - 0.0030m && stopLoss > ask - 0.0050m);
        }
    }
}
