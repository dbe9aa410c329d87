/*
 * Shows one extremum as a period label and a value. The value's text and colour are both driven by
 * the view model's Value through converters.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
	[Register("mirinex.RoiExtremumView")]
	public class RoiExtremumView : BindableConstraintView<RoiExtremumView, IRoiExtremumViewModel>
	{
		public RoiExtremumView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.item_roi_extremum;

		protected override void CreateBindings(BindingDescriptionSet<RoiExtremumView, IRoiExtremumViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

            var periodTextView = FindViewById<TextView>(Resource.Id.periodTextView);
            var valueTextView = FindViewById<TextView>(Resource.Id.valueTextView);
            // The same Value feeds two bindings: one formats it as a percentage string, the other
            // passes it to a colour converter that is built with the target text view.
            bindingSet
                .BindText(periodTextView, vm => vm.FormattedPeriod, BindingMode.OneWay)
				.BindText(
					valueTextView,
					vm => vm.Value,
					RoiValueInPercentToFormattedStringConverter.Instance,
					BindingMode.OneWay,
					null,
					BindingMode.Default)
				.BindTextColor(
					valueTextView,
					vm => vm.Value,
					new EquityToColorConverter(valueTextView));
		}
	}
}
