using System.ComponentModel;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Controls.Loading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// An orders tab: the pending order rows and the repository's loading state.
    /// </summary>
    public interface IOrdersTabViewModel : ITabViewModel, INotifyPropertyChanged
    {
        IUIThreadCollection<IOrderViewModel> Items { get; }

        LoadingStatusViewModel LoadingStatusViewModel { get; }
    }
}
