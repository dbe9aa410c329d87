using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using en = Mobile.LocalizedStrings.MobileStrings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using System.Linq.Expressions;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options {
    [Register("mirinex.ChartOptionsSheetItemView")]
    public sealed class ChartOptionsSheetItemView : BindableConstraintView<ChartOptionsSheetItemView, IChartOptionSheetItemViewModel> {

        public ChartOptionsSheetItemView(Context context) : base(context) { }
        public ChartOptionsSheetItemView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override int LayoutId => Resource.Layout.chart_light_option_sheet_item_layout;
        public override Mobile.Droid.Infrastructure.Views.InflatePriority InflatePriority => Mobile.Droid.Infrastructure.Views.InflatePriority.Medium;

        #region Bindings

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<ChartOptionsSheetItemView, IChartOptionSheetItemViewModel> bindingSet) {
            base.CreateBindings(bindingSet);

            bindingSet.BindDrawableId(Icon, vm => vm.ChartOption, ChartOptionToImageIdConverter.Instance)
                .BindText(Title, vm => vm.Name, Core.Binding.Bindings.BindingMode.OneWay)
                .BindClickAndEnability(this, vm => vm.ClickCommand);

            bindingSet.BindOneWay(Ring, SetSelected, vm => vm.IsSelected)
                .BindOneWay(Icon, SetSelected, vm => vm.IsSelected)
                .BindOneWay(Title, SetSelected, vm => vm.IsSelected);

            bindingSet.BindProperty(this, v => v.Alpha, vm => vm.IsDisabled, converter: Converters.BoolToTwoThirdsTransparentConverter.Instance);
        }

        private static void SetSelected(View view, bool selected) => view.Selected = selected;

        private ImageView Ring => FindViewById<ImageView>(Resource.Id.ring_iv);
        private ImageView Icon => FindViewById<ImageView>(Resource.Id.icon_iv);
        private TextView Title => FindViewById<TextView>(Resource.Id.title_tv);

        #endregion Bindings
    }
}
