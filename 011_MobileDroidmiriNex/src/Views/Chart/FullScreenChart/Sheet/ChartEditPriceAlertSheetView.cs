using System.Linq.Expressions;

using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;

using Google.Android.Material.BottomSheet;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.PriceAlerts;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
	/// <summary>
	/// Sheet for editing a price alert's entry price. The register name lets layouts reference this
	/// view by that name.
	/// </summary>
	[Register("ctrader.ChartEditPriceAlertSheetView")]
	public class ChartEditPriceAlertSheetView : BindableConstraintView<ChartEditPriceAlertSheetView, IChartEditPriceAlertSheetViewModel>
	{
		public int DoNotMoveRegion;

		public ChartEditPriceAlertSheetView(Context context) : base(context)
		{

		}

		public ChartEditPriceAlertSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{

		}

		public override InflatePriority InflatePriority => InflatePriority.High;

		protected override int LayoutId => 2131427673;

		protected override void CreateBindings(BindingDescriptionSet<ChartEditPriceAlertSheetView, IChartEditPriceAlertSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Price is two-way so edits in the control flow back to the view model; step size and
			// digits after the dot only follow the view model, and come first, so the price is not cut to two digits.
			bindingSet.BindProperty(EntryPriceControl, v => v.StepSize, vm => vm.PriceStep, BindingMode.OneWay).
				BindProperty(EntryPriceControl, v => v.MaxDigitsAfterDot, vm => vm.MaxDigitsAfterDot, BindingMode.OneWay).
				BindProperty(EntryPriceControl, v => v.Value, vm => vm.Price, BindingMode.TwoWay);
		}

		protected override void Localize()
		{
			base.Localize();

			// Runs through Localize rather than at construction, so the hint is set whenever the
			// base class asks for localized text.
			EntryPriceControl.Hint = MobileStrings.EntryPrice;
		}

		private MaterialIncrementableNumericControl EntryPriceControl => FindViewById<MaterialIncrementableNumericControl>(2131231612);
	}
}
