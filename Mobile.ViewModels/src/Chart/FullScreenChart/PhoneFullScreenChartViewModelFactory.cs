using Common.Domain.Application.Themes;
using Common.Domain.Chart;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Services.Navigation;
using System;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Persistence;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Dialogs.ColorPicker;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IPhoneFullScreenChartViewModelFactory
    {
        PhoneFullScreenChartViewModel Create(ISymbol symbol);

        /// <summary>A chart of the symbol at the period, in the size of the screen that shows it.</summary>
        ChartViewModel CreateChart(ISymbol symbol, ChartFramePeriod period, ChartSize size);
    }

    /// <summary>
    /// The full-screen chart of a symbol: its bars from the chart source at the first favourite period (an hour when
    /// there is none), in the app's theme, with the user's chart options, its indicators and the drawings of the
    /// drawing repository.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPhoneFullScreenChartViewModelFactory))]
    public sealed class PhoneFullScreenChartViewModelFactory : IPhoneFullScreenChartViewModelFactory
    {
        private readonly IChartSourceRepository _chartSourceRepository;
        private readonly IFavoriteChartFramePeriodPersistenceService _favorites;
        private readonly IThemeProvider _themeProvider;
        private readonly IChartOptionsService _optionsService;
        private readonly INavigationService _navigationService;
        private readonly Lazy<IMainThreadDrawingRepository> _drawingRepository;
        private readonly IChartSettingsPersistenceService _chartSettings;
        private readonly IPersistenceService _persistenceService;
        private readonly IColorSelectionService _colorSelectionService;

        public PhoneFullScreenChartViewModelFactory(IChartSourceRepository chartSourceRepository, IFavoriteChartFramePeriodPersistenceService favorites,
            IThemeProvider themeProvider, IChartOptionsService optionsService, INavigationService navigationService,
            Lazy<IMainThreadDrawingRepository> drawingRepository, IChartSettingsPersistenceService chartSettings, IPersistenceService persistenceService,
            IColorSelectionService colorSelectionService)
        {
            _drawingRepository = drawingRepository;
            _chartSettings = chartSettings;
            _persistenceService = persistenceService;
            _colorSelectionService = colorSelectionService;
            _chartSourceRepository = chartSourceRepository;
            _favorites = favorites;
            _themeProvider = themeProvider;
            _optionsService = optionsService;
            _navigationService = navigationService;
        }

        public PhoneFullScreenChartViewModel Create(ISymbol symbol)
        {
            var period = _favorites.Items.FirstOrDefault() ?? new StandardTimeFramePeriod(TimeFrame.Hour);
            var drawingTools = new ChartDrawingToolsPanelViewModel(symbol.Name, _drawingRepository.Value, _chartSettings, _persistenceService,
                _navigationService, _colorSelectionService);
            return new PhoneFullScreenChartViewModel(CreateChart(symbol, period, ChartSize.Maximized), _navigationService, _favorites.Items,
                drawingTools: drawingTools);
        }

        public ChartViewModel CreateChart(ISymbol symbol, ChartFramePeriod period, ChartSize size) =>
            new ChartViewModel(_chartSourceRepository, symbol, symbol.Name, period, size, _themeProvider.UIThreadTheme ?? Theme.Dark, _optionsService.Options,
                _drawingRepository.Value);
    }
}
