/*
 * Runs the full-screen chart's view models end to end against an in-process hub, checking
 * indicators, drawings, price alerts, analytical targets, time zones, a deal card and the helpers
 * beneath them. Most tests sign in and then build a chart through FullScreenChart. That method
 * waits for bars, then gives the main panel a 400 x 300 size so pixel-to-price and pixel-to-time
 * transformations work. Taps reach the controllers through GridArea, and each screen that opens is
 * read as the last call RecordingNavigation holds. View-model work always goes through
 * _client.OnMain or the UI dispatcher. xUnit builds a new instance per test, so each test gets its
 * own client, hub user and account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.ViewModels.Chart;
using Common.Domain.Application.Themes;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Geometry;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Joint;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Common.Domain.TrendBars;
using Core.Container.Build;
using Core.Container.Registry;
using Mobile.Droid.miriNex.Infrastructure.Chart;
using Mobile.Indicators.Internals;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.PriceAlerts;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Common.Domain.Trading.Signals.TradingCentral;
using Core.Connection.Protobuf.CId.Messages;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using App.Tests.ViewModels.TradeApp;
using Common.Domain.Deals;
using Common.Domain.Sizes;
using Common.Domain.Traders;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Xunit;

namespace App.Tests.Chart
{
    /// <summary>The full-screen chart's indicators and drawings through the program's classes, on the stand-in's bars.</summary>
    public class ChartJobsTests : IDisposable
    {
        /// <summary>
        /// In-memory platform settings registered into the container. Every typed getter returns
        /// null for a key never set. All types share one dictionary, so each getter unboxes to its
        /// own type, and reading a key with a different type than it was written with throws
        /// InvalidCastException.
        /// </summary>
        private sealed class Settings : IPlatformSpecificSettingsStorage
        {
            private readonly Dictionary<string, object> _values = new();
            public string GetString(string key) => _values.TryGetValue(key, out var v) ? (string)v : null;
            public void SetString(string key, string value) => _values[key] = value;
            public bool? GetBoolean(string key) => _values.TryGetValue(key, out var v) ? (bool)v : null;
            public void SetBoolean(string key, bool value) => _values[key] = value;
            public long? GetLong(string key) => _values.TryGetValue(key, out var v) ? (long)v : null;
            public void SetLong(string key, long value) => _values[key] = value;
        }

        /// <summary>The main panel's grid area, as the drawings controller sees it: its size and its taps.</summary>
        private sealed class GridArea : IDrawingsView, IViewWithSize, IView, ISingleTapGestureRecognizer, ISingleTapGestureRecognizerFactory
        {
            /// <summary>
            /// The fixed size matches the 400 x 300 that FullScreenChart gives the main panel, so
            /// tap coordinates fall in the same pixel space the panel's transformations use.
            /// </summary>
            public int Width => 400;
            public int Height => 300;
            /// <summary>
            /// The size never changes, so handlers are not stored and SizeChanged is never raised.
            /// </summary>
            public event Action SizeChanged { add { } remove { } }
            /// <summary>
            /// Rendering is dropped; the tests assert only on view-model and repository state,
            /// never on drawn output.
            /// </summary>
            public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels) { }
            public void RequestRedraw() { }
            /// <summary>
            /// Controllers built with this object as their tap recognizer subscribe here; Tap is
            /// the only thing that raises it.
            /// </summary>
            public event Action<PixelCoordinates> SingleTap;
            public void Release() { }
            /// <summary>
            /// Returns itself for any view, so every controller built through this factory hears
            /// the same taps.
            /// </summary>
            public ISingleTapGestureRecognizer Create(IView view) => this;
            /// <summary>
            /// With no controller subscribed, a tap does nothing.
            /// </summary>
            public void Tap(float x, float y) => SingleTap?.Invoke(new PixelCoordinates(x, y));
        }

        /// <summary>
        /// The client's container gets these registrations on top of its own: in-memory settings,
        /// the Android placement-mode detection service, a navigation recorder and a proxied theme
        /// provider. Tests that inspect navigation pass their own RecordingNavigation into the view
        /// models directly.
        /// </summary>
        private readonly HubClient _client = new HubClient(register: builder =>
        {
            builder.RegisterInstance<IPlatformSpecificSettingsStorage>(new Settings()).As<IPlatformSpecificSettingsStorage>();
            builder.RegisterSingleInstance<DroidDrawingPlacementModeDetectionService, IDrawingPlacementModeDetectionService>();
            builder.RegisterInstance<Mobile.ViewModels.Services.Navigation.INavigationService>(new RecordingNavigation()).As<Mobile.ViewModels.Services.Navigation.INavigationService>();
            builder.RegisterInstance(ProxyFake.Of<IThemeProvider>()).As<IThemeProvider>();
        });

        /// <summary>
        /// Each test starts with one user and one account of 10000 in USD on the hub; the sign-ins
        /// below depend on them.
        /// </summary>
        public ChartJobsTests()
        {
            _client.Hub.AddUser("ann@example.com", "secret");
            _client.Hub.AddAccount("ann@example.com", "DemoBroker", "USD", 10000m, 100, false);
        }

        /// <summary>
        /// Ends the client and its hub after every test, as xUnit disposes each test's instance.
        /// </summary>
        public void Dispose() => _client.Dispose();

        /// <summary>The full-screen chart of EURUSD's hourly bars from the stand-in, laid out 400 x 300, as its factory joins it.</summary>
        private async Task<(PhoneFullScreenChartViewModel Screen, ChartViewModel Chart, RecordingNavigation Navigation)> FullScreenChart(
            IMainThreadDrawingRepository drawings = null, ChartDrawingToolsPanelViewModel tools = null, RecordingNavigation navigation = null,
            Func<ChartViewModel, ChartTradingCentralTarget> target = null, ISymbol symbol = null, ChartOption options = ChartOption.Grid)
        {
            // Signs in before resolving the chart source, so bars can be requested for the chart
            // built below.
            await _client.SignIn();
            // Callers that do not care about navigation still get a recorder, because the screen
            // needs a navigation service.
            navigation ??= new RecordingNavigation();
            var source = _client.Resolve<IChartSourceRepository>();
            // The chart is built on the main thread with hourly bars. Its name falls back to
            // EURUSD when no symbol is given. Drawings stay null unless a repository is passed,
            // and the user's time-zone offset source is shared with the settings used by the
            // time-zone tests.
            var chart = _client.OnMain(() => new ChartViewModel(source, symbol, symbol?.Name ?? "EURUSD", new StandardTimeFramePeriod(TimeFrame.Hour), ChartSize.Maximized,
                Theme.Dark, options, drawings, timeZone: _client.Resolve<Common.Domain.User.IUserTimeZoneOffsetSource>()));
            // Polls until more than 20 bars have loaded, enough for the 14-bar moving-average
            // checks below.
            await HubClient.Until(() => _client.OnMain(() => chart.DataManager.RecordCount) > 20);
            return _client.OnMain(() =>
            {
                // The concrete SizeProvider is needed to set a size. Raising SizeChanged after
                // setting it lets the panel recompute its transformations; without that, the price
                // and pixel conversions used by the tap tests would not match the 400 x 300 grid.
                var size = (Mobile.ViewModels.Chart.Panels.SizeProvider)chart.MainPanelViewModel.SizeProvider;
                size.SetWidthAndHeight(400, 300);
                size.RaiseSizeChanged();
                // The price-alert tools panel needs a symbol, so it is built only when one is
                // given.
                var alerts = symbol == null ? null : new ChartPriceAlertsToolsPanelViewModel(symbol, _client.Resolve<PriceAlertsTabServices>(), chart, _client.Resolve<IUIThreadDispatcher>());
                // The target is created through a callback because it needs the chart, which
                // exists only at this point. No extra chart frame periods are offered.
                return (new PhoneFullScreenChartViewModel(chart, navigation, Array.Empty<ChartFramePeriod>(), drawingTools: tools, tradingCentralTarget: target?.Invoke(chart),
                    priceAlerts: alerts), chart, navigation);
            });
        }

        [Fact]
        public async Task An_indicator_picked_from_the_charts_sheet_is_drawn_from_the_bars_listed_set_up_and_removed()
        {
            var (screen, chart, navigation) = await FullScreenChart();
            _client.OnMain<object>(() =>
            {
                // The short tap opens the indicator sheet, checked as the selected sheet.
                screen.IndicatorShortTapCommand.Execute();
                Assert.Equal(ChartSheetKind.Indicator, screen.SelectedSheet);
                // Search navigates to the indicator picker, which becomes the last recorded
                // navigation call.
                screen.IndicatorSheetViewModel.Search.Execute();
                var picker = Assert.IsType<AddIndicatorViewModel>(navigation.Calls.Last());
                // The filter "moving" must leave exactly one indicator; its select command adds it
                // to the chart.
                picker.FilterText = "moving";
                Assert.Single(picker.FilteredIndicators).SelectCommand.Execute();

                // The moving average of the closes, 14 bars by default: its last value is the mean of the last 14 closes.
                var line = Assert.IsAssignableFrom<IIndicatorLineViewModel>(Assert.Single(chart.MainPanelViewModel.IndicatorLineCollectionViewModel.IndicatorLines.Cast<object>()));
                var closes = chart.DataManager.Close;
                // The last value is compared to nine decimals against the mean of the last 14
                // closes, read straight from the chart's data manager.
                Assert.Equal(closes.Skip(closes.Count - 14).Average(), line.DataSeries[closes.Count - 1], 9);
                // Index 12 is NaN because a 14-bar window first fills at index 13 (bars 0 to 13).
                Assert.True(double.IsNaN(line.DataSeries[12]));
                Assert.Equal(new[] { "Moving Average" }, screen.IndicatorSheetViewModel.RecentlyUsedIndicators.Select(i => i.Name));

                // Edit navigates to the list of the chart's indicators, whose single row is the
                // moving average just added.
                screen.IndicatorSheetViewModel.Edit.Execute();
                var list = Assert.IsType<IndicatorCollectionViewModel>(navigation.Calls.Last());
                var row = Assert.IsAssignableFrom<IIndicatorItemViewModel>(Assert.Single(list.Indicators.Cast<object>()));
                // The parameter text lists source, period and type in that order.
                Assert.Equal("(Close, 14, Simple)", row.Parameters);
                // Changing the period updates the row's text and recalculates the same line object
                // in place, so the earlier line reference now holds the 5-bar mean.
                row.Children.OfType<NumberParameterViewModel<int>>().Single().Value = 5;
                Assert.Equal("(Close, 5, Simple)", row.Parameters);
                Assert.Equal(closes.Skip(closes.Count - 5).Average(), line.DataSeries[closes.Count - 1], 9);

                // Removing the row empties both the list and the panel's lines.
                row.RemoveCommand.Execute();
                Assert.True(list.IsEmpty);
                Assert.Empty(chart.MainPanelViewModel.IndicatorLineCollectionViewModel.IndicatorLines.Cast<object>());
                return null;
            });
        }

        [Fact]
        public async Task A_trend_line_drawn_by_two_taps_is_kept_in_the_drawings_memento_listed_and_removed()
        {
            // One recorder is shared by the tools panel and the screen, so the set-up switcher and
            // the drawing list both show up as its last call.
            var navigation = new RecordingNavigation();
            var repository = _client.Resolve<IMainThreadDrawingRepository>();
            var persistence = _client.Resolve<IPersistenceService>();
            // The tools panel is built on the main thread with the same repository and persistence
            // service the assertions read later.
            var tools = _client.OnMain(() => new ChartDrawingToolsPanelViewModel("EURUSD", repository, _client.Resolve<IChartSettingsPersistenceService>(),
                persistence, navigation, null, uiThread: _client.Resolve<Core.Framework.Extension.Threading.IUIThreadDispatcher>()));
            var (screen, chart, _) = await FullScreenChart(repository, tools, navigation);
            var grid = new GridArea();
            _client.OnMain<object>(() =>
            {
                // Wires a drawings controller to the grid's taps and the main panel's context. The
                // controller is not kept in a variable; it works through the tap subscription it
                // makes.
                new DrawingsControllerFactory(grid).Create(grid, grid, chart.MainPanelViewModel.PanelContext, repository, AllDrawingsMatchFilter.Instance);

                // The first drawing asks how drawings are set up; drawing the shape by hand leaves a draft on the chart.
                screen.DrawingShortTapCommand.Execute();
                // Adding a trend line closes the sheet. Because no placement mode has been saved
                // yet, it navigates to the set-up switcher.
                screen.DrawingsSheetViewModel.AddTrendLineCommand.Execute();
                Assert.Equal(ChartSheetKind.None, screen.SelectedSheet);
                var switcher = Assert.IsType<ChartDrawingsSetUpSwitcherViewModel>(navigation.Calls.Last());
                // Choosing to draw the shape by hand and submitting leaves a single prototype in
                // the repository, waiting for taps.
                switcher.DrawingShapeCommand.Execute();
                switcher.SubmitCommand.Execute();
                Assert.IsAssignableFrom<IMainThreadDrawingPrototype>(Assert.Single(repository.Items));

                // Two taps put its points at the tapped bars and prices; the second makes the drawing, picked on the chart.
                grid.Tap(100, 200);
                grid.Tap(300, 60);
                var line = Assert.IsType<MainThreadTrendLine>(Assert.Single(repository.Items));
                var context = chart.MainPanelViewModel.PanelContext;
                // The start price equals the price the panel's Y transformation gives for pixel
                // 200, to nine decimals.
                Assert.Equal(context.YTransformation.GetPriceByPixel(200), line.StartPoint.Price.Value, 9);
                // The start tap's x (100) is left of the end tap's (300), so the start time is
                // earlier.
                Assert.True(line.StartPoint.DateTime < line.EndPoint.DateTime);
                // The finished line is also saved into the drawings memento with its symbol name
                // and end price.
                var kept = Assert.IsType<TrendLineMemento>(Assert.Single(persistence.GetMementoBy<AllDrawingsMemento>().Drawings));
                Assert.Equal(("EURUSD", line.EndPoint.Price), (kept.SymbolName, kept.EndPoint.Price));
                // The new line is picked at once, which switches the tools panel to the drawing
                // tools.
                Assert.Equal(SelectedToolsPanel.Drawing, screen.SelectedToolsPanel);

                // A tap away from it drops the pick; a tap on the line between its points picks it again.
                grid.Tap(300, 280);
                Assert.Equal(SelectedToolsPanel.Main, screen.SelectedToolsPanel);
                // (200, 130) is the midpoint of the two tapped points: x (100 + 300) / 2 = 200, y
                // (200 + 60) / 2 = 130. It lies on the line, so the line is picked again.
                grid.Tap(200, 130);
                Assert.Same(line, tools.SelectedDrawing);

                // Edit navigates to the drawing list, titled by drawing type.
                tools.EditCommand.Execute();
                var list = Assert.IsType<DrawingCollectionViewModel>(navigation.Calls.Last());
                Assert.Equal("Trend Line", Assert.Single(list.Drawings).Title);

                // Removing the picked drawing clears the repository, the saved memento and the
                // open list, and returns to the main tools panel.
                tools.RemoveCommand.Execute();
                Assert.Empty(repository.Items);
                Assert.Empty(persistence.GetMementoBy<AllDrawingsMemento>().Drawings);
                Assert.True(list.IsEmpty);
                Assert.Equal(SelectedToolsPanel.Main, screen.SelectedToolsPanel);

                // Asked once: the next drawing is set up as chosen, without the question.
                screen.DrawingsSheetViewModel.AddHorizontalLineCommand.Execute();
                Assert.IsType<DrawingCollectionViewModel>(navigation.Calls.Last());
                Assert.Equal(DrawingPlacementMode.ManualPlacement, _client.Resolve<IChartSettingsPersistenceService>().DrawingPlacementMode);
                Assert.IsAssignableFrom<IMainThreadDrawingPrototype>(Assert.Single(repository.Items));
                return null;
            });
        }

        /// <summary>The symbol, signed in, with its quotes coming.</summary>
        private async Task<ISymbol> Quoted(string name)
        {
            await _client.SignIn();
            var found = new TaskCompletionSource<ISymbol>();
            // The lambda returns 0 only because OnMain is called in its value-returning form here.
            _client.OnMain(() => { _client.Resolve<ISymbolRepository>().GetSymbolModelByName(name, PublicCancellationToken.None).Completed += r => found.SetResult(r.SymbolModel); return 0; });
            var symbol = await found.Task;
            _client.OnMain(() => _client.Resolve<Common.Domain.Symbols.Quotes.ISpotQuoteSubscriptionManager>().SubscribeToSymbols(new[] { symbol }));
            await HubClient.Until(() => _client.OnMain(() => symbol.Bid) != null);
            return symbol;
        }

        [Fact]
        public async Task A_horizontal_lines_alert_button_opens_the_create_sheet_whose_bid_choice_sets_an_alert_at_its_price_on_the_hub_and_its_long_press_opens_the_symbols_alerts()
        {
            var navigation = new RecordingNavigation();
            var repository = _client.Resolve<IMainThreadDrawingRepository>();
            var symbol = await Quoted("EURUSD");
            var alerts = _client.Resolve<IPriceAlertRepository>();
            // Unlike the trend-line test, the tools panel gets the symbol and the price-alert
            // services, which CreatePriceAlertCommand needs.
            var tools = _client.OnMain(() => new ChartDrawingToolsPanelViewModel("EURUSD", repository, _client.Resolve<IChartSettingsPersistenceService>(),
                _client.Resolve<IPersistenceService>(), navigation, null, symbol, _client.Resolve<PriceAlertsTabServices>()));
            var (screen, chart, _) = await FullScreenChart(repository, tools, navigation);
            var grid = new GridArea();
            var price = _client.OnMain(() =>
            {
                new DrawingsControllerFactory(grid).Create(grid, grid, chart.MainPanelViewModel.PanelContext, repository, AllDrawingsMatchFilter.Instance);
                screen.DrawingShortTapCommand.Execute();
                screen.DrawingsSheetViewModel.AddHorizontalLineCommand.Execute();
                var switcher = Assert.IsType<ChartDrawingsSetUpSwitcherViewModel>(navigation.Calls.Last());
                switcher.DrawingShapeCommand.Execute();
                switcher.SubmitCommand.Execute();
                // With nothing picked, an alert cannot be created from a drawing.
                Assert.False(tools.CreatePriceAlertCommand.CanExecute());

                // A tap places the line; a tap on it picks it.
                grid.Tap(200, 100);
                grid.Tap(250, 100);
                var line = Assert.IsAssignableFrom<Common.Domain.Drawings.HorizontalLine.IHorizontalLine>(Assert.Single(repository.Items));
                Assert.Same(line, tools.SelectedDrawing);
                Assert.True(tools.CreatePriceAlertCommand.CanExecute());
                tools.CreatePriceAlertCommand.Execute();
                Assert.True(tools.IsPriceAlertCreationSheetOpened);
                Assert.Equal(ChartSheetKind.CreatePriceAlert, screen.SelectedSheet);
                // The sheet's price is the line's price as a decimal, rounded to the symbol's
                // digits.
                var price = Math.Round((decimal)line.Price.Value, symbol.DigitsInfo.Digits);
                Assert.Equal(price, screen.CreatePriceAlertSheetViewModel.Price);

                // The bid choice sets the alert and closes the sheet; the line goes, as it is not to be left.
                screen.CreatePriceAlertSheetViewModel.CreateBidPriceAlertCommand.Execute();
                Assert.Equal(ChartSheetKind.None, screen.SelectedSheet);
                Assert.Empty(repository.Items);
                // Opening the alerts screen is done before leaving the main thread, so the
                // recorded call is there for the check at the end.
                tools.OpenPriceAlertScreenCommand.Execute();
                return price;
            });

            // The hub creates the alert asynchronously, so the repository is polled until it holds
            // one.
            await HubClient.Until(() => _client.OnMain(() => alerts.Items.Count) == 1);
            var alert = _client.OnMain(() => alerts.Items.Single());
            var bid = _client.OnMain(() => symbol.Bid.Value.Value);
            Assert.Equal(("EURUSD", price, QuoteType.Bid), (alert.SymbolName, alert.Price, alert.QuoteType));
            // The condition depends on where the bid stands. For example, with a bid of 1.1000 and
            // an alert at 1.1050, the alert fires when the bid rises to it (GreaterOrEqual); with
            // the bid above the price, it is LessOrEqual.
            Assert.Equal(bid < price ? ConditionType.GreaterOrEqual : ConditionType.LessOrEqual, alert.ConditionType);
            // A positive id shows the alert came back from the hub rather than only from the local
            // request.
            Assert.True(alert.Id > 0);
            var list = Assert.IsType<ChartPriceAlertsViewModel>(navigation.Calls.Last());
            // The alerts screen opened from the tools panel fills in once the repository has the
            // alert.
            await HubClient.Until(() => _client.OnMain(() => list.Items.Count) == 1);
        }

        [Fact]
        public async Task The_symbols_target_from_the_hub_shows_its_levels_while_targets_are_on_and_its_label_opens_its_sheet()
        {
            // The hub gets one intraday target for EURUSD, dated five minutes ago, with its title,
            // its direction text and three prices.
            _client.Hub.AddTarget("EURUSD", ProtoCIDAnalyticalDataTargetTerm.INTRADAY, DateTime.UtcNow.AddMinutes(-5), "Up", "Rising", 1.0, 0.9, 2.0);
            var symbol = await Quoted("EURUSD");
            // The settings view model is taken from the container; the same instance later becomes
            // the settings screen.
            var settings = _client.Resolve<TargetSettingsViewModel>();
            var navigation = new RecordingNavigation();
            var services = new ChartTradingCentralTargetServices(_client.Resolve<ITradingCentralTargetRepository>(), settings,
                _client.Resolve<ITargetTradeViewModelFactory>(), navigation, _client.Resolve<Core.Framework.Extension.Threading.IUIThreadDispatcher>());
            var (screen, chart, _) = await FullScreenChart(navigation: navigation, target: c => new ChartTradingCentralTarget(c, symbol, services));
            // Reads a snapshot of the target's levels on the main thread, so the array can be
            // checked from the test thread.
            object[] Levels() => _client.OnMain(() => chart.MainPanelViewModel.TradingCentralTarget.MainThreadTradingCentralViewModel.Levels.Cast<object>().ToArray());
            // With the Target option off, no levels are shown.
            Assert.Empty(Levels());

            // Targets on: the pivot, the nearest resistance and support, and the target (the bid is over the pivot: the first resistance).
            _client.OnMain(() => chart.ChartOptionsViewModel.Options |= ChartOption.Target);
            // Turning targets on loads the levels asynchronously, hence the poll for four.
            await HubClient.Until(() => Levels().Length == 4);
            Assert.Equal(new[] { 1.0, 2.0, 0.9, 2.0 }, Levels().Cast<TradingCentralLevelWrapperViewModel>().Select(l => l.TradingCentralLevelViewModel.Price));
            // Showing all supports and resistances raises the count to six with no wait, so the
            // levels are recomputed from data already loaded.
            _client.OnMain(() => settings.DisplayAllSupportResistances = true);
            Assert.Equal(6, Levels().Length);

            _client.OnMain<object>(() =>
            {
                // Only one level is the target itself; its action sheet opens the TradingCentral
                // sheet.
                Levels().OfType<TradingCentralTargetLevelWrapperViewModel>().Single().ShowActionSheetCommand.Execute();
                Assert.Equal(ChartSheetKind.TradingCentral, screen.SelectedSheet);
                var sheet = screen.TradingCentralTargetSheetViewModel.TargetActionSheetContentViewModel;
                // The target price is written with five decimals after the symbol name.
                Assert.Equal(("EURUSD 2.00000", "Intraday", true), (sheet.SymbolNameAndTargetPrice, sheet.TargetTermString, sheet.TradeViewModel.IsRising));
                sheet.ShowDetailsCommand.Execute();
                Assert.Equal("Up", Assert.IsType<TradingCentralTargetDetailsViewModel>(navigation.Calls.Last()).TargetTitle);
                sheet.ShowSettingsCommand.Execute();
                // The settings command navigates to the very settings instance resolved above.
                Assert.Same(settings, navigation.Calls.Last());
                // Both switches are set back, and turning targets off empties the levels again.
                settings.DisplayAllSupportResistances = false;
                chart.ChartOptionsViewModel.Options &= ~ChartOption.Target;
                return null;
            });
            Assert.Empty(Levels());
        }

        [Fact]
        public async Task Indicator_titles_list_each_indicator_with_its_parameters_and_last_values_while_they_are_on()
        {
            var (_, chart, _) = await FullScreenChart();
            _client.OnMain<object>(() =>
            {
                var titles = chart.MainPanelViewModel.TitleCollectionViewModel;
                // Adds the first two indicator kinds; the titles below show they are the moving
                // average and Bollinger bands.
                chart.Indicators.Add(IndicatorKinds.All[0]);
                var bands = chart.Indicators.Add(IndicatorKinds.All[1]);
                // While titles are off, only the chart's own title (symbol and period) is listed.
                Assert.Single(titles.Titles);

                chart.ChartOptionsViewModel.Options |= ChartOption.IndicatorTitles;
                // Changing the bands' period after the titles are on updates the bands' title text
                // to period 30.
                bands.Parameters.OfType<NumberParameterViewModel<int>>().Single().Value = 30;
                Assert.Equal(new[] { "EURUSD, h1", "Moving Average (Close, 14, Simple)", "Bollinger Bands (Close, 30, 2, Simple)" }, titles.Titles.Select(t => t.Title));
                var closes = chart.DataManager.Close;
                // Formats the mean of the last bars with five decimals in the invariant culture,
                // matching how the title values are shown.
                string Mean(int bars) => closes.Skip(closes.Count - bars).Average().ToString("F5", System.Globalization.CultureInfo.InvariantCulture);
                Assert.Equal(Mean(14), titles.Titles[1].Values.Single().DisplayValue);
                // The bands' second value is their middle line, the 30-bar mean of the closes.
                Assert.Equal(Mean(30), titles.Titles[2].Values[1].DisplayValue);

                // Turning titles off drops the indicator titles and keeps only the chart's own.
                chart.ChartOptionsViewModel.Options &= ~ChartOption.IndicatorTitles;
                Assert.Single(titles.Titles);
                return null;
            });
        }

        [Fact]
        public async Task A_positions_chart_tab_shows_its_symbols_bars_in_the_users_time_zone_and_its_period_button_loads_those_of_the_next_favourite_period()
        {
            await _client.SignIn();
            // General settings share the client's user time-zone offset source, so changing their
            // offset reaches the charts built here.
            var general = App.Tests.ViewModels.Account.SettingsAndDialogTests.CreateGeneral(new App.Tests.ViewModels.Account.SettingsAndDialogTests.MemoryStorage(),
                offset: _client.Resolve<Common.Domain.User.IUserTimeZoneOffsetSource>());
            general.TimezoneOffset = TimeSpan.FromHours(2);
            var services = _client.Resolve<ModifyPositionServices>();
            // A position on GBPUSD; only its symbol's name and digits are given, as that is all
            // the chart tab reads from it here.
            var position = ProxyFake.Of<IPosition>(new { Symbol = ProxyFake.Of<ISymbol>(new { Name = "GBPUSD", DigitsInfo = new DigitsInfo(5, 4) }) });
            // The tab builds its own chart from the position's symbol, using the favourite periods
            // from the resolved services.
            var tab = _client.OnMain(() => new ModifyPositionChartTabViewModel(position, services.FullScreenChartFactory, services.FavoritePeriods, services.NavigationService));
            int Bars() => _client.OnMain(() => ((ChartViewModel)tab.ChartViewModel).DataManager.RecordCount);
            await HubClient.Until(() => Bars() > 20);
            var hourly = (ChartViewModel)tab.ChartViewModel;
            // The hourly bar count is kept to compare against the four-hour chart later.
            var hourlyBars = Bars();
            // The time labels read each bar's time in the zone chosen in the settings, and follow its change.
            TimeSpan Shift() => _client.OnMain(() => hourly.ChartContext.DateTimeTransformationCalculator.GetUserDateTimeByIndex(0) - hourly.DataManager.OpenTime[0].DateTime);
            Assert.Equal(TimeSpan.FromHours(2), Shift());
            // The new offset of -5 hours is picked up by the existing chart without reloading
            // bars.
            _client.OnMain(() => general.TimezoneOffset = TimeSpan.FromHours(-5));
            Assert.Equal(TimeSpan.FromHours(-5), Shift());

            // Switching the time frame replaces the tab's chart with a new one on the next
            // favourite period.
            _client.OnMain<object>(() => { tab.SwitchTimeFrameShortTapCommand.Execute(); return null; });

            Assert.NotSame(hourly, tab.ChartViewModel);
            Assert.Equal(new StandardTimeFramePeriod(TimeFrame.Hour4), ((ChartViewModel)tab.ChartViewModel).ChartFramePeriod);
            // The same hours in four-hour bars: fewer of them.
            await HubClient.Until(() => Bars() > 0);
            // The same span in four-hour bars: for example, 60 hourly bars cover 15 four-hour
            // bars. The upper bound of a third leaves room for a partly covered bar at each end.
            Assert.InRange(Bars(), 1, hourlyBars / 3);
            Assert.True(tab.ShowFullScreenChartCommand.CanExecute());
        }

        [Fact]
        public async Task The_crosshairs_time_line_stands_at_the_tapped_bar_and_reads_its_time_in_the_zone_chosen_in_the_settings()
        {
            var (screen, chart, _) = await FullScreenChart();
            var general = App.Tests.ViewModels.Account.SettingsAndDialogTests.CreateGeneral(new App.Tests.ViewModels.Account.SettingsAndDialogTests.MemoryStorage(),
                offset: _client.Resolve<Common.Domain.User.IUserTimeZoneOffsetSource>());
            var grid = new GridArea();
            _client.OnMain<object>(() =>
            {
                var panel = chart.MainPanelViewModel;
                // A crosshair controller listens to the grid's taps on the main panel.
                new Mobile.ViewModels.Chart.Controllers.CrosshairPanelControllerFactory(grid).Create(true, panel.PanelContext, panel.CrosshairToolPanelViewModel, grid);
                // The offset is set before the crosshair is shown, so the first reading is already
                // at -5 hours.
                general.TimezoneOffset = TimeSpan.FromHours(-5);
                screen.CrosshairShortTapCommand.Execute();
                grid.Tap(200, 100);
                var (calculator, transformation) = (chart.ChartContext.DateTimeTransformationCalculator, chart.ChartContext.DateTimeTransformation);
                // The bar under pixel 200 is found by rounding the fractional index at that pixel.
                var index = (int)Math.Round(calculator.GetIndexByPixel(transformation, 200));
                // As the time line draws it: placed by its time, labelled with that time in the user's zone.
                void Check(int hours)
                {
                    var time = panel.CrosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel.DateTimeViewModel.DateTime.Value;
                    // The crosshair's time maps back to the same pixel as the bar index, so the
                    // crosshair sits exactly on that bar.
                    Assert.Equal(calculator.GetPixelByIndex(transformation, index), calculator.GetAbsolutePixelByDateTime(transformation, time));
                    Assert.Equal(chart.DataManager.OpenTime[index].DateTime.AddHours(hours), calculator.UtcToUserTime(time));
                }
                Check(-5);
                // Changing the offset without a new tap changes the time's label to +3 hours while
                // the crosshair stays on the same bar.
                general.TimezoneOffset = TimeSpan.FromHours(3);
                Check(3);
                return null;
            });
        }

        [Fact]
        public async Task A_closed_deals_map_card_puts_its_opening_and_closing_on_the_minute_bars_of_its_time_with_its_result_and_pips()
        {
            await _client.SignIn();
            // The deal closed ten minutes ago and opened eight minutes before that, which gives
            // the duration 00:08:00.
            var closed = DateTime.UtcNow.AddMinutes(-10);
            var deal = ProxyFake.Of<IClosingLightDeal>(new
            {
                PositionOpenTime = closed.AddMinutes(-8), ExecutionTime = closed, TradeSide = TradeSide.Sell, EntryPrice = (decimal?)1.26400m,
                ExecutionPrice = (decimal?)1.26430m, NetProfit = 2.5m, GrossProfit = 3m, ClosedSize = Size.FromVolume(10000m, 100000m),
                Symbol = ProxyFake.Of<ISymbol>(new { Name = "GBPUSD", DigitsInfo = new DigitsInfo(5, 4) })
            });
            // The deal card comes from the container's factory for deal details; only its closing
            // card is used.
            var card = _client.OnMain(() => _client.Resolve<Func<IClosingLightDeal, DealDetailsViewModel>>()(deal)).ClosingDealCardViewModel;
            // The card's chart loads its bars asynchronously.
            await HubClient.Until(() => _client.OnMain(() => card.ChartViewModel.IsDataLoaded));

            // Fees are net minus gross: 2.5 - 3 = -0.50. The 0.00030 gap between entry and exit
            // price reads as 3.0 pips.
            Assert.Equal(("2.50", "USD", "3.0", "-0.50", "00:08:00"), (card.NetPnl, card.NetPnlCurrency, card.Pips, card.Fees, card.Duration));
            var chart = card.ChartViewModel;
            // The card's chart uses one-minute bars.
            Assert.Equal("m1", chart.TimeFrameDisplayName);
            // Five bars on each side of the position's eight minutes.
            Assert.InRange(chart.TrendBarsCount, 17, 19);
            Assert.Equal(new[] { TradeSide.Buy, TradeSide.Sell }, chart.Points.Select(p => p.TradeSide));
            // The price range must cover both the entry price (1.26400) and the execution price
            // (1.26430) so both points are visible.
            Assert.True(chart.MinMax.Value.Min <= 1.264 && chart.MinMax.Value.Max >= 1.2643);
        }

        [Fact]
        public async Task The_symbols_alerts_are_chart_labels_whose_tools_edit_duplicate_and_remove_them_on_the_hub_and_the_alerts_tab_follows()
        {
            var symbol = await Quoted("GBPUSD");
            var alerts = _client.Resolve<IPriceAlertRepository>();
            // Two alerts are on GBPUSD and one on EURUSD, so the GBPUSD chart should carry two
            // labels while the alerts tab lists all three.
            _client.OnMain(() => alerts.Create("GBPUSD", ConditionType.GreaterOrEqual, 1.41m, QuoteType.Bid, null, true));
            _client.OnMain(() => alerts.Create("GBPUSD", ConditionType.LessOrEqual, 1.12m, QuoteType.Ask, null, true));
            _client.OnMain(() => alerts.Create("EURUSD", ConditionType.LessOrEqual, 1.01m, QuoteType.Bid, null, true));
            await HubClient.Until(() => _client.OnMain(() => alerts.Items.Count) == 3);
            var (screen, chart, _) = await FullScreenChart(symbol: symbol, options: ChartOption.Grid | ChartOption.Alerts);
            var labels = chart.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel;
            var ui = _client.Resolve<IUIThreadDispatcher>();
            await HubClient.Until(() => labels.Items.Count == 2);
            // The tab is created on the UI dispatcher, and its count is read there too.
            var tab = await ui.ExecuteAsync(() => new MainPriceAlertsTabViewModel(_client.Resolve<PriceAlertsTabServices>()));
            await HubClient.Until(() => ui.ExecuteAsync(() => tab.Items.Count).Result == 3);
            // Counts change notifications from the 1.41 row, to check later that the tab follows
            // moves made on the chart.
            var row = (System.ComponentModel.INotifyPropertyChanged)tab.Items.Single(r => r.PriceString == "1.41");
            var told = 0;
            row.PropertyChanged += (_, _) => told++;
            // A grid from the chart-trades tests supplies the taps and views that the price-label
            // controller needs.
            var grid = new ChartTradesTests.Grid();
            var tools = (ChartPriceAlertsToolsPanelViewModel)screen.ChartPriceAlertsToolsPanelViewModel;
            await ui.ExecuteAsync(() =>
            {
                new Mobile.ViewModels.Chart.Controllers.ChartPriceScrollableCollectionControllerFactory(grid, grid).Create(chart.MainPanelViewModel.PanelContext, chart.MainPanelViewModel.ChartPriceScrollables, grid);
                // Tapping at the pixel for 1.41 picks that label, expands it and switches to the
                // price-alert tools.
                grid.Tap(chart.MainPanelViewModel.PanelContext.YTransformation.GetPixelByPrice(1.41));
                Assert.Equal((1.41, true), (tools.Picked.Price, tools.Picked.IsExpanded));
                Assert.Equal(SelectedToolsPanel.PriceAlerts, screen.SelectedToolsPanel);

                // An emptied price (the field's zero) is refused when the sheet closes; a new one moves the label and is saved.
                tools.EditCommand.Execute();
                Assert.Equal((ChartSheetKind.EditPriceAlert, 1.41m), (screen.SelectedSheet, screen.EditPriceAlertSheetViewModel.Price));
                // The price is emptied, which shows as 0. Running Edit again closes the sheet, and
                // that price is refused, so the label keeps 1.41.
                screen.EditPriceAlertSheetViewModel.Price = 0;
                tools.EditCommand.Execute();
                Assert.Equal(1.41, tools.Picked.Price);
            });
            // Gives any save time to reach the hub before checking that nothing changed there.
            await Task.Delay(300);
            Assert.Equal(1.41m, _client.OnMain(() => alerts.Items.Max(a => a.Price)));
            await ui.ExecuteAsync(() =>
            {
                tools.EditCommand.Execute();
                // A valid price moves the label at once; hiding the sheet then saves it to the
                // hub.
                screen.EditPriceAlertSheetViewModel.Price = 1.42m;
                Assert.Equal(1.42, tools.Picked.Price);
                screen.HideCommand.Execute();
            });
            // The hub's answer moves the repository's alert (the label follows it).
            await HubClient.Until(() => _client.OnMain(() => alerts.Items.Count(a => a.Price == 1.42m)) == 1);

            // Its label dragged and let go is saved at the price it was dragged to.
            await ui.ExecuteAsync(() =>
            {
                // Starting a drag must hit the label at its pixel for 1.42; StartDrag returns true
                // only then.
                Assert.True(tools.Picked.StartDrag(new Common.Domain.Geometry.PixelCoordinates(100, (float)chart.MainPanelViewModel.PanelContext.YTransformation.GetPixelByPrice(1.42))));
                // The raw dragged price is 1.430004; the hub ends up holding 1.43.
                tools.Picked.DragTo(1.430004);
                tools.Picked.Drop();
            });
            await HubClient.Until(() => _client.OnMain(() => alerts.Items.Count(a => a.Price == 1.43m)) == 1);
            // The alerts tab's row tells of each move (1.42, 1.43), so its view shows the new price.
            await HubClient.Until(() => told == 2);

            // Duplicating adds a third GBPUSD label once the hub answers.
            await ui.ExecuteAsync(() => tools.DuplicateCommand.Execute());
            await HubClient.Until(() => labels.Items.Count == 3);
            // Removing deletes one of the two 1.43 alerts and returns the tools to the main panel,
            // leaving 1.12 and 1.43 on GBPUSD.
            await ui.ExecuteAsync(() => tools.RemoveCommand.Execute());
            await HubClient.Until(() => labels.Items.Count == 2 && screen.SelectedToolsPanel == SelectedToolsPanel.Main);
            Assert.Equal(new[] { 1.12m, 1.43m }, _client.OnMain(() => alerts.Items.Where(a => a.SymbolName == "GBPUSD").Select(a => a.Price).OrderBy(p => p).ToArray()));

            // Price alerts off: none on the chart.
            await ui.ExecuteAsync(() => chart.ChartOptionsViewModel.Options = ChartOption.Grid);
            Assert.Empty(labels.Items);
        }

        [Fact]
        public void Moving_averages_and_bands_weigh_their_window_as_their_type_says()
        {
            var prices = new double[] { 1, 2, 3, 4, 5, 6 };

            // The simple average of period 3 at index 2 is (1 + 2 + 3) / 3 = 2; the two earlier
            // indexes lack a full window and are NaN.
            Assert.Equal(new[] { double.NaN, double.NaN, 2, 3, 4, 5 }, MovingAverages.Calculate(prices, 3, MovingAverageType.Simple));
            // Weights 1, 2, 3 from the oldest: (1 + 4 + 9) / 6.
            Assert.Equal(14d / 6, MovingAverages.Calculate(prices, 3, MovingAverageType.Weighted)[2], 12);
            // Seeded by the simple average (2), then half the way (2 / (3 + 1)) to each new price.
            Assert.Equal(new double[] { 2, 3, 4, 5 }, MovingAverages.Calculate(prices, 3, MovingAverageType.Exponential).Skip(2));
            // With a period of 7 and only six prices, no window ever fills, so every value is NaN.
            Assert.All(MovingAverages.Calculate(prices, 7, MovingAverageType.Simple), v => Assert.True(double.IsNaN(v)));

            // Bands of period 3 and width 2, built around a simple average.
            var (top, main, bottom) = MovingAverages.BollingerBands(prices, 3, 2, MovingAverageType.Simple);
            // The window 2, 3, 4: mean 3, variance 2 / 3.
            var deviation = Math.Sqrt(2d / 3);
            // Index 3 is the first window holding 2, 3, 4. Its variance divides by 3, not 2, so
            // the bands are 3 ± 2·sqrt(2/3).
            Assert.Equal(new[] { 3 + 2 * deviation, 3, 3 - 2 * deviation }, new[] { top[3], main[3], bottom[3] });
        }

        [Fact]
        public void A_joint_collection_follows_each_source_and_a_cleared_source_takes_only_its_own_items_out()
        {
            // The finished collection starts with one item; the drafts start empty.
            var finished = new RepositoryItemsCollection<string>(new[] { "line" });
            var drafts = new RepositoryItemsCollection<string>();
            // The joint collection is created over both sources, finished first.
            var joint = new JointRepositoryItemsCollectionFactory(new RepositoryItemsCollectionFactory()).Create<string>(finished, drafts);

            drafts.Add("draft");
            finished.Add("ray");
            // Items added later appear in the order they arrived ("draft" before "ray"), not
            // grouped by source.
            Assert.Equal(new[] { "line", "draft", "ray" }, joint);
            // Clearing the drafts removes only "draft"; the finished items stay.
            drafts.Clear();
            Assert.Equal(new[] { "line", "ray" }, joint);
            finished.Remove("line");
            Assert.Equal(new[] { "ray" }, joint);

            // Once disposed, the joint collection stops following its sources, so "text" never
            // appears.
            joint.Dispose();
            finished.Add("text");
            Assert.Equal(new[] { "ray" }, joint);
        }
    }
}
