/*
 * Row of the copied-strategies list: binds one follower view model to a status icon, strategy
 * name, equity, all-time ROI and an action menu button, and runs ShowDetailsCommand when the row
 * is tapped. All bindings are declared once in CreateBindings, and each view is found by id on
 * every property access. When the row is attached to a window, the action menu button's touch area
 * is widened.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying
{
    public class FollowerRecyclerViewHolder : BaseRecyclerViewHolder<IFollowerViewModel>
    {
        /// <summary>
        /// Extra touch margin added around the three-dot action menu button, in the units the
        /// widening helper takes.
        /// </summary>
        private const int ActionMenuButtonExtraTapAreaInDiu = 15;

        public FollowerRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }


        protected override void CreateBindings(
            View view,
            BindingDescriptionSet<BaseRecyclerViewHolder<IFollowerViewModel>, IFollowerViewModel> bindingSet)
        {
            // ROI text and color both read AllTimeRoiViewModel.Value: the format's three sections
            // give +3.50% for 3.5, -1.20% for -1.2 and 0.00% for zero, while
            // EquityToColorConverter, built with the ROI view, picks the color. The four Alpha
            // bindings share one flag and one converter, so a stopped or deleted provider changes
            // all four views together; the menu's items and its visibility come from separate
            // properties.
            bindingSet.BindImageResourceFromId(FollowerStatusImage, vm => vm.CopyingStatus, CopyingStatusToImageIdConverter.Instance)
                .BindText(StrategyNameTextView, vm => vm.StrategyProviderName)
                .BindText(EquityTextView, vm => vm.EquityText)
                .BindText(RoiTextView, vm => vm.AllTimeRoiViewModel.Value, StringFormatConverter.Instance, "{0:+0.00;-0.00;0.00}%")
                .BindTextColor(RoiTextView, vm => vm.AllTimeRoiViewModel.Value, new EquityToColorConverter(RoiTextView))
                .BindProperty(StrategyNameTextView, v => v.Alpha, vm => vm.StrategyProviderHasStoppedOrDeleted, BoolToTwoThirdsTransparentConverter.Instance)
                .BindProperty(EquityTextView, v => v.Alpha, vm => vm.StrategyProviderHasStoppedOrDeleted, BoolToTwoThirdsTransparentConverter.Instance)
                .BindProperty(RoiTextView, v => v.Alpha, vm => vm.StrategyProviderHasStoppedOrDeleted, BoolToTwoThirdsTransparentConverter.Instance)
                .BindProperty(FollowerStatusImage, v => v.Alpha, vm => vm.StrategyProviderHasStoppedOrDeleted, BoolToTwoThirdsTransparentConverter.Instance)
                .BindProperty(ActionMenuButton, v => v.ItemsSource, vm => vm.VisibleActionMenuItems)
                .BindVisibility(ActionMenuButton, vm => vm.IsActionMenuButtonVisible)
                .BindClick(ItemView, vm => vm.ShowDetailsCommand);
        }

        /// <summary>
        /// Runs on each attach, after the base handling, so the wider tap area is applied again
        /// whenever the row is reattached.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            ActionMenuButton.IncreaseTapableAreaForOnlyOneViewInParent(ActionMenuButtonExtraTapAreaInDiu);
        }


        private ImageView FollowerStatusImage => FindViewById<ImageView>(Resource.Id.follower_status_image);
        private TextView StrategyNameTextView => FindViewById<TextView>(Resource.Id.strategy_name_text);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.follower_equity_text);
        private TextView RoiTextView => FindViewById<TextView>(Resource.Id.strategy_roi_text);
        private ActionMenuButton ActionMenuButton => FindViewById<ActionMenuButton>(Resource.Id.follower_three_vertical_dots_button);
    }
}
