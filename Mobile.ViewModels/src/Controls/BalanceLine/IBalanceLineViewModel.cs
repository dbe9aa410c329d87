using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The account balance strip: one page shown at a time (balance, balance in USD, free margin,
    /// trading sessions, bonuses); a tap switches to the next page.
    /// </summary>
    public interface IBalanceLineViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }

        bool IsVisibleOnMainMenu { get; }

        BalanceLineState State { get; }

        IMobileCommand SwitchToNextPageCommand { get; }

        int TabsCount { get; }

        int SelectedTabIndex { get; }

        IBalancePageViewModel BalancePageViewModel { get; }

        IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }

        IFreeMarginPageViewModel FreeMarginPageViewModel { get; }

        ITradingSessionsPageViewModel TradingSessionsPageViewModel { get; }

        IBonusesPageViewModel BonusesPageViewModel { get; }
    }
}
