/*
 * Builds the detail screen for one closing deal by handing the deal to one card view model per
 * aspect. All the cards are created once in the constructor and never replaced. The info card gets
 * two closures over the deal repository: one tells whether a deal id is in the repository's items,
 * and the other builds a new screen for that deal through the injected factory and navigates to
 * it. The closing-map card exists only when a chart source is injected. The account, user-time and
 * build-configuration services it also takes are optional and are passed on as null when absent.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Chart.ChartSource;
using Common.Domain.Deals;
using Common.Domain.Time;
using Common.Domain.User;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using System;
using System.Linq;
using Common.Domain.Trading.Deals;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.DealDetails.Volume;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
    /// <summary>
    /// A closing deal's screen, one card per aspect; a deal it closed opens its own screen when the history holds it.
    /// A single deal has no total card: it stays hidden. The closing-map card draws the deal on its symbol's bars from the chart source.
    /// </summary>
    [Export(typeof(DealDetailsViewModel), InstanceKind.PerDependency)]
    public class DealDetailsViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        public DealDetailsViewModel(IClosingLightDeal deal, ILightDealRepository deals, IPositionImpactLocalizationService impactLocalization,
                                    INavigationService navigationService, Func<IClosingLightDeal, DealDetailsViewModel> factory,
                                    IChartSourceRepository chartSource = null, ICurrentTraderAccountProvider accounts = null,
                                    IUserTimeService userTime = null, IBuildConfiguration buildConfiguration = null)
        {
            Deal = deal;
            // Scans the repository's current items each time either closure runs, so it sees deals
            // added after construction. It returns null when no deal has the id.
            IClosingLightDeal Find(long id) => deals.Items.FirstOrDefault(d => d.Id == id);
            VolumeCardViewModel = new DealDetailsVolumeCardViewModel(deal);
            PriceCardViewModel = new DealDetailsPriceCardViewModel(deal);
            // The navigate closure passes the found deal to the factory, so each tap yields a new
            // DealDetailsViewModel.
            InfoCardViewModel = new DealDetailsInfoCardViewModel(deal, impactLocalization, id => Find(id) != null,
                                                                 id => navigationService.Navigate(factory(Find(id))));
            SymbolCardViewModel = new DealDetailsSymbolCardViewModel(deal);
            TimeCardViewModel = new DealDetailsTimeCardViewModel(deal);
            ResultsAndFeeCardViewModel = new DealDetailsResultsAndFeeCardViewModel(deal);
            // Without a chart source, ClosingDealCardViewModel stays null, so the view must treat
            // that card as optional.
            if (chartSource != null)
                ClosingDealCardViewModel = new DealDetailsClosingDealMapCardViewModel(deal, chartSource, accounts?.CurrentTraderAccount, userTime,
                                                                                      buildConfiguration?.CTraderWebUrl);
        }

        public IClosingLightDeal Deal { get; }
        public string AnalyticScreenId => "DealDetails";
        /// <summary>
        /// Everything the cards need is present at construction, so this screen never reports
        /// loading.
        /// </summary>
        public bool IsLoading => false;
        public IDealDetailsSymbolCardViewModel SymbolCardViewModel { get; }
        public IDealDetailsTimeCardViewModel TimeCardViewModel { get; }
        public IDealDetailsResultsAndFeeCardViewModel ResultsAndFeeCardViewModel { get; }
        public IDealDetailsVolumeCardViewModel VolumeCardViewModel { get; }
        public IDealDetailsPriceCardViewModel PriceCardViewModel { get; }
        public IDealDetailsInfoCardViewModel InfoCardViewModel { get; }
        public IDealDetailsTotalCardViewModel TotalCardViewModel => null;
        public IDealDetailsClosingDealMapCardViewModel ClosingDealCardViewModel { get; }
    }
}
