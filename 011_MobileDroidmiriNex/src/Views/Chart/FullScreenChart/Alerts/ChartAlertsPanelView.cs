/*
 * Shows a bound alert banner with a title and an icon, and runs the view model's hide command when
 * the banner is tapped. Visibility is bound one way into IsVisible, and changes there become 100
 * ms vertical slides of the alert container. On show, the panel becomes visible as the slide
 * starts, and the container moves to a 16 dp offset. On hide, the container slides up by its own
 * height, and the panel is set to Gone only when that slide ends.
 */
using System.Drawing;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Extensions;
using ViewStates = Android.Views.ViewStates;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Alerts;

[Register("ctrader.ChartAlertsPanelView")]
public class ChartAlertsPanelView : BindableConstraintView<ChartAlertsPanelView, IChartAlertsPanelViewModel>
{
    private const int AnimationDurationInMs = 100;
    private const int AlertVerticalOffsetInDp = 16;
    private bool _isVisible;

    public ChartAlertsPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    [UsedImplicitly]
    public bool IsVisible
    {
        get => _isVisible;
        set
        {
            // Repeated values are ignored so an unchanged binding update does not restart the
            // animation. Because the field starts false, an initial false starts no slide and
            // leaves visibility as the layout defines it.
            if (_isVisible == value)
            {    
                return;
            }               

            _isVisible = value;
            
            if (value)
            {
                // The start action targets the panel itself, not the container. Making the panel
                // visible first lets the slide-in be seen.
                AlertContainer?
                    .Animate()?
                    .SetDuration(AnimationDurationInMs)?
                    .TranslationY(AlertVerticalOffsetInDp.ToPixelsFloat())
                    .WithStartAction(() => Visibility = ViewStates.Visible);
            }
            else
            {
                // Moving to minus the container height puts it fully above its resting position.
                // The panel is set to Gone only in the end action, so the slide-out can finish on
                // screen.
                AlertContainer?
                    .Animate()?
                    .SetDuration(AnimationDurationInMs)?
                    .TranslationY(0 - AlertContainer.Height)
                    .WithEndAction(() => Visibility = ViewStates.Gone);
            }
        }
    }

    protected override int LayoutId => Resource.Layout.layout_chart_alert;

    protected override void CreateBindings(BindingDescriptionSet<ChartAlertsPanelView, IChartAlertsPanelViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // Visibility goes through the IsVisible setter rather than a direct visibility binding, so
        // every change is animated.
        bindingSet.BindText(TitleTextView, vm => vm.Title).
            BindImageResourceFromId(IconImageView, vm => vm.Icon, AlertMessageIconToImageIdConverter.Instance).
            BindOneWay(this, (v, value) => v.IsVisible = value, vm => vm.IsVisible);
            
        bindingSet.BindClick(AlertContainer, vm => vm.HideAlertCommand);
    }

    /// <summary>
    /// Each access runs FindViewById again; nothing is cached.
    /// </summary>
    private View AlertContainer => FindViewById<View>(Resource.Id.alert_container);
    private TextView TitleTextView => FindViewById<TextView>(Resource.Id.tv_title);
    private ImageView IconImageView => FindViewById<ImageView>(Resource.Id.imv_icon);
}
