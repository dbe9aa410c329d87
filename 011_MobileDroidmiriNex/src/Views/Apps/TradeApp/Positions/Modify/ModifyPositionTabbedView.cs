/*
 * A full-screen tabbed container for changing a position; all of its behaviour comes from
 * BaseFullScreenTabbedFragment with ModifyPositionTabbedViewModel.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
    public class ModifyPositionTabbedView : BaseFullScreenTabbedFragment<ModifyPositionTabbedViewModel>
    {
    }
}
