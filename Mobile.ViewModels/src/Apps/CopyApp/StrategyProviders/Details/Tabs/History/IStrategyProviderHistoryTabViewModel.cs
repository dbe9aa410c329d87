using System;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Loading;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    /// <summary>
    /// The deals history tab as the strategy page's history views bind it (CopyDealsHistoryTabViewModel
    /// is the one): the deals, the loading spinner and the realized total of the footer.
    /// </summary>
    public interface IStrategyProviderHistoryTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IUIThreadCollection<ICopyDealViewModel> Items { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
        IValueViewModel<decimal> RealizedPL { get; }
    }

    /// <summary>A closed deal of the history list (CopyDealViewModel is the one); Size is the filled volume.</summary>
    public interface IStrategyProviderDealViewModel
    {
        TradeSide Side { get; }
        string SymbolName { get; }
        decimal Size { get; }
        decimal? NetPL { get; }
        IValueViewModel<DateTime?> OpeningTime { get; }
        IValueViewModel<DateTime?> ClosingTime { get; }
    }
}
