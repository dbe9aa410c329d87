/*
 * A row in the chart options sheet that starts a tutorial. The whole row, not a child view, is
 * bound to the view model's ShowTutorialCommand. Its title text is set from the localized strings
 * in Localize rather than through a binding, so it changes only when Localize runs again.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using Core.Binding.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Android.OS;
using Core.Binding.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options
{
    [Android.Runtime.Register("mirinex.ChartOptionsSheetTooltipItemView")]
    public sealed class ChartOptionsSheetTooltipItemView : BindableConstraintView<ChartOptionsSheetTooltipItemView, IChartOptionsSheetTutorialViewModel>
    {
        public ChartOptionsSheetTooltipItemView(Context context)
            : base(context, null)
        {
        }

        public ChartOptionsSheetTooltipItemView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// The layout must contain a TextView with id colorTitle, because Localize writes to it
        /// through the Title property.
        /// </summary>
        protected override int LayoutId => Resource.Layout.chart_options_sheet_tooltip_item_view;

        public override InflatePriority InflatePriority => InflatePriority.Idle;

        protected override void CreateBindings(BindingDescriptionSet<ChartOptionsSheetTooltipItemView, IChartOptionsSheetTutorialViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Binding on this rather than on a child makes the entire row the touch target for the
            // command.
            bindingSet.BindClickAndEnability(this, vm => vm.ShowTutorialCommand);
        }

        protected override void Localize()
        {
            base.Localize();
            Title.Text = MobileStrings.Tooltip;
        }

        private ImageView Ring => FindViewById<ImageView>(Resource.Id.colorRing);

        private ImageView Icon => FindViewById<ImageView>(Resource.Id.colorIcon);

        private ImageView Icon2 => FindViewById<ImageView>(Resource.Id.colorIcon2);

        private TextView Title => FindViewById<TextView>(Resource.Id.colorTitle);
    }
}
