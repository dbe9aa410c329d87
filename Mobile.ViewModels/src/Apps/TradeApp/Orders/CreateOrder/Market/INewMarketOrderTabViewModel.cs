using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Base.MarketRange;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    /// <summary>A tab that places market orders.</summary>
    public interface INewMarketOrderTabViewModelBase : INewOrderTabViewModel, IViewModel
    {
        /// <summary>A note shown above the buttons, or null.</summary>
        string TabInfoMessage { get; }
    }

    /// <summary>The market order tab: a market order, or a market range order when the range is on.</summary>
    public interface INewMarketOrderTabViewModel : INewMarketOrderTabViewModelBase
    {
        IMarketRangeViewModel MarketRangeViewModel { get; }

        bool IsMarketRangeVisible { get; }
    }
}
