using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Lines;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    /// <summary>
    /// The lines of a panel's indicators, one child view per line: a histogram line as bars from zero, any other as a
    /// polyline. Setting the items replaces the children.
    /// </summary>
    [Register("ctrader.IndicatorLinesView")]
    public class IndicatorLinesView : FrameLayout
    {
        private IEnumerable _itemsSource;

        public IndicatorLinesView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                _itemsSource = value;
                RemoveAllViews();
                if (value == null)
                    return;
                foreach (var item in value)
                {
                    if (item is not IIndicatorLineViewModel line)
                        continue;
                    LineViewBase view = line.Line.IsHistogram ? new HistogramLineView(Context, line) : new PolylineLineView(Context, line);
                    AddView(view, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
                }
            }
        }
    }
}
