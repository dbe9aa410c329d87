using Common.Domain.Application.Themes;
using Common.Domain.Chart;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Services.Navigation;
using System.Linq;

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
    /// there is none), in the app's theme, with the user's chart options. No drawings yet: the drawing repository
    /// needs IJointRepositoryItemsCollectionFactory, which has no class in the build.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPhoneFullScreenChartViewModelFactory))]
    public sealed class PhoneFullScreenChartViewModelFactory : IPhoneFullScreenChartViewModelFactory
    {
        private readonly IChartSourceRepository _chartSourceRepository;
        private readonly IFavoriteChartFramePeriodPersistenceService _favorites;
        private readonly IThemeProvider _themeProvider;
        private readonly IChartOptionsService _optionsService;
        private readonly INavigationService _navigationService;

        public PhoneFullScreenChartViewModelFactory(IChartSourceRepository chartSourceRepository, IFavoriteChartFramePeriodPersistenceService favorites,
            IThemeProvider themeProvider, IChartOptionsService optionsService, INavigationService navigationService)
        {
            _chartSourceRepository = chartSourceRepository;
            _favorites = favorites;
            _themeProvider = themeProvider;
            _optionsService = optionsService;
            _navigationService = navigationService;
        }

        public PhoneFullScreenChartViewModel Create(ISymbol symbol)
        {
            var period = _favorites.Items.FirstOrDefault() ?? new StandardTimeFramePeriod(TimeFrame.Hour);
            return new PhoneFullScreenChartViewModel(CreateChart(symbol, period, ChartSize.Maximized), _navigationService, _favorites.Items);
        }

        public ChartViewModel CreateChart(ISymbol symbol, ChartFramePeriod period, ChartSize size) =>
            new ChartViewModel(_chartSourceRepository, symbol, symbol.Name, period, size, _themeProvider.UIThreadTheme ?? Theme.Dark, _optionsService.Options);
    }
}
