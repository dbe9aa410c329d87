using Common.Domain.Deals;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
    /// <summary>
    /// A closing deal's screen, one card per aspect. The volume, price, info, total and closing-map cards are not
    /// written yet, and stay empty (the total and closing-map cards hidden).
    /// </summary>
    [Export(typeof(DealDetailsViewModel), InstanceKind.PerDependency)]
    public class DealDetailsViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        public DealDetailsViewModel(IClosingLightDeal deal)
        {
            Deal = deal;
            SymbolCardViewModel = new DealDetailsSymbolCardViewModel(deal);
            TimeCardViewModel = new DealDetailsTimeCardViewModel(deal);
            ResultsAndFeeCardViewModel = new DealDetailsResultsAndFeeCardViewModel(deal);
        }

        public IClosingLightDeal Deal { get; }
        public string AnalyticScreenId => "DealDetails";
        public bool IsLoading => false;
        public IDealDetailsSymbolCardViewModel SymbolCardViewModel { get; }
        public IDealDetailsTimeCardViewModel TimeCardViewModel { get; }
        public IDealDetailsResultsAndFeeCardViewModel ResultsAndFeeCardViewModel { get; }
        public object VolumeCardViewModel => null;
        public object PriceCardViewModel => null;
        public object InfoCardViewModel => null;
        public object TotalCardViewModel => null;
        public object ClosingDealCardViewModel => null;
    }
}
