/*
 * Trade history tab view that pairs the shared base with MainHistoryTabViewModel.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class MainHistoryTabView :
        HistoryTabViewBase<MainHistoryTabViewModel>
    {
    }
}
