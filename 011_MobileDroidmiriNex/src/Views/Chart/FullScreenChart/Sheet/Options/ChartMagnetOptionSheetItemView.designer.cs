using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using en = Mobile.LocalizedStrings.MobileStrings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet;
using System.Linq.Expressions;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options {
    [Register("mirinex.ChartMagnetOptionSheetItemView")]
    public sealed class ChartMagnetOptionSheetItemView : BindableConstraintView<ChartMagnetOptionSheetItemView, IChartMagnetOptionSheetItemViewModel> {

        public ChartMagnetOptionSheetItemView(Context context) : base(context) { }
        public ChartMagnetOptionSheetItemView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override int LayoutId => Resource.Layout.chart_light_option_sheet_item_layout;
        public override Mobile.Droid.Infrastructure.Views.InflatePriority InflatePriority => Mobile.Droid.Infrastructure.Views.InflatePriority.Medium;

        #region Bindings

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<ChartMagnetOptionSheetItemView, IChartMagnetOptionSheetItemViewModel> bindingSet) {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindDrawableId(Icon, vm => vm.CurrentMagnetType, MagnetTypeToImageIdConverter.Instance)
                .BindClickAndEnability(this, vm => vm.ClickCommand);

            bindingSet.BindOneWay(Ring, SetSelected, vm => vm.CurrentMagnetType)
                .BindOneWay(Icon, SetSelected, vm => vm.CurrentMagnetType)
                .BindOneWay(Title, SetSelected, vm => vm.CurrentMagnetType);
        }

        private static void SetSelected(View view, Common.Domain.Drawings.Magnet.MagnetType value) => view.Selected = value != default;

        protected override void Localize() {
            base.Localize();
            Title.Text = en.Magnet;
        }

        private ImageView Ring => FindViewById<ImageView>(Resource.Id.ring_iv);
        private ImageView Icon => FindViewById<ImageView>(Resource.Id.icon_iv);
        private TextView Title => FindViewById<TextView>(Resource.Id.title_tv);

        #endregion Bindings
    }
}
