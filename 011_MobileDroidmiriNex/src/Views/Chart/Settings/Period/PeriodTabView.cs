/*
 * Declares two empty tab view types whose behavior all comes from PeriodSelectorTabViewBase.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    public sealed class PeriodSelectorHeikinAshiTabView: PeriodSelectorTabViewBase
    {
    }

    public class PeriodSelectorRangeTabView : PeriodSelectorTabViewBase
    {
    }
}
