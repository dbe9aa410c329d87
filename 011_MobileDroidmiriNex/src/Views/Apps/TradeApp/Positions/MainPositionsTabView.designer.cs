using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class MainPositionsTabView : PositionsTabViewBase<MainPositionsTabViewModel>
    {
    }
}
