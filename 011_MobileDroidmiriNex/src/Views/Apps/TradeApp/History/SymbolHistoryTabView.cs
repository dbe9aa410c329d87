/*
 * Trade history tab view for one symbol, pairing the shared base with SymbolHistoryTabViewModel.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.History;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class SymbolHistoryTabView :
        HistoryTabViewBase<SymbolHistoryTabViewModel>
    {
    }
}
