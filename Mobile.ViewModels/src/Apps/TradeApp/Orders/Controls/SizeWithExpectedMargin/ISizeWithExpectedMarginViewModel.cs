using System.ComponentModel;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    /// <summary>The size entry of a new order with the margin the order is expected to take.</summary>
    public interface ISizeWithExpectedMarginViewModel : INotifyPropertyChanged
    {
        ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        IValueViewModel<string> TradeSideAwareExpectedMarginDescription { get; }

        bool IsExpectedMarginVisible { get; }

        IValueViewModel<string> Volume { get; }

        bool IsVolumeVisible { get; }
    }
}
