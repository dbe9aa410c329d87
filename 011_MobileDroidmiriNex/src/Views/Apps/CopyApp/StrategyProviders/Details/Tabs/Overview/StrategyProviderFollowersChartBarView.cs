/*
 * Draws one bar of the followers chart. The bar child's height is Percent percent of this layout's
 * own height. The height is recomputed when Percent is assigned and when a layout pass reports a
 * new non-zero height. The last applied container height is cached, so repeated layout callbacks
 * with the same height do nothing.
 */
namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using JetBrains.Annotations;

[Register("ctrader.StrategyProviderFollowersChartBarView")]
public class StrategyProviderFollowersChartBarView : ConstraintLayout
{
    private int _cachedHeight;

    protected StrategyProviderFollowersChartBarView(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public StrategyProviderFollowersChartBarView(Context context)
        : base(context)
    {
    }

    public StrategyProviderFollowersChartBarView(Context context, IAttributeSet? attrs)
        : base(context, attrs)
    {
        // Inflates the bar layout and attaches it to this view, so BarBody can find the bar child
        // by id.
        LayoutInflater.From(context).Inflate(LayoutId, this, true);
    }

    public StrategyProviderFollowersChartBarView(Context context, IAttributeSet attrs, int defStyleAttr)
        : base(context, attrs, defStyleAttr)
    {
    }

    private View BarBody => FindViewById<View>(Resource.Id.followersPercentBarView);

    public static int LayoutId { get; } = Resource.Layout.copy_pro_followers_percent_bar_layout;

    private int _percent;

    public int Percent
    {
        get => _percent;
        [UsedImplicitly]
        set
        {
            // The value is stored before refreshing. If the view has no height yet, the refresh
            // does nothing and the next layout change applies the stored percent.
            _percent = value;
            RefreshBarBodyHeight();
        }
    }

    private static int UseDefaultIfZero(int value)
    {
        // Maps 0 to 1 so a zero percent still shows a thin bar. For example, a height of 200 gives
        // 200 * 1 / 100 = 2 pixels instead of nothing.
        return value == 0 ? 1 : value;
    }

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();

        // Subscribes only while attached. The matching unsubscribe in OnDetachedFromWindow keeps
        // the handler from being added twice across attach cycles.
        LayoutChange += CacheAndRefreshBarBodyHeight;
    }

    protected override void OnDetachedFromWindow()
    {
        base.OnDetachedFromWindow();

        LayoutChange -= CacheAndRefreshBarBodyHeight;
    }

    private void CacheAndRefreshBarBodyHeight(object? sender, LayoutChangeEventArgs e)
    {
        // A zero height means the view has not been measured yet, so there is nothing to scale
        // against.
        if (Height == 0)
        {
            return;
        }

        // Setting LayoutParameters requests another layout pass, which raises LayoutChange again.
        // Skipping an unchanged height stops that from repeating.
        if (Height == _cachedHeight)
        {
            return;
        }

        _cachedHeight = Height;

        RefreshBarBodyHeight();
    }

    private void RefreshBarBodyHeight()
    {
        if (Height == 0)
        {
            return;
        }

        if (BarBody == null)
        {
            return;
        }

        // Multiplies before dividing so integer division keeps precision. For example, 350 * 40 /
        // 100 = 140 pixels. The checked context throws on overflow instead of wrapping.
        var newHeight = checked(Height * UseDefaultIfZero(Percent) / 100);

        var layoutParams = BarBody.LayoutParameters ?? new ConstraintLayout.LayoutParams(BarBody.LayoutParameters);

        layoutParams.Height = newHeight;

        BarBody.LayoutParameters = layoutParams;
    }
}
