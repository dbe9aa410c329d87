/*
 * Renko tab of the period selector; all layout and bindings come from PeriodSelectorTabViewBase.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    public class PeriodSelectorRenkoTabView : PeriodSelectorTabViewBase
    {
    }
}
