/*
 * Bottom-sheet view with five image buttons, one per chart plot type: bars, candles, line, dots
 * and area. Each button runs its own set command on tap through the quick-click-ignoring bind
 * variant. Each button also shows as selected when the view model's SelectedChartPlotType equals
 * its type. All five selection bindings read the same property and compare it with five different
 * values. So a change of plot type re-evaluates every button, and at most one of them is selected
 * at a time.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

using Core.Binding;
using Core.Binding.BindingContext;
using Domain = Common.Domain;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
	[Register("ctrader.ChartPlotTypeSheetView")]
	public sealed class ChartPlotTypeSheetView : BindableConstraintView<ChartPlotTypeSheetView, IChartPlotTypeSheetViewModel>
	{
		public ChartPlotTypeSheetView(Context context) : base(context)
		{

		}

		public ChartPlotTypeSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{

		}

		public override InflatePriority InflatePriority => InflatePriority.High;

		protected override int LayoutId => 2131427680;

		protected override void CreateBindings(BindingDescriptionSet<ChartPlotTypeSheetView, IChartPlotTypeSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Example: when SelectedChartPlotType becomes Candles, this lambda sets Bars' Selected
			// to false, and the candle-sticks binding below sets its own Selected to true.
			bindingSet.BindClickAndEnabilityIgnoreQuickClick(BarsImageView, vm => vm.SetBarsCommand).
				BindOneWay(BarsImageView, (v, value) => v.Selected = value == Domain.Chart.ChartPlotType.Bars, vm => vm.SelectedChartPlotType);

			bindingSet.BindClickAndEnabilityIgnoreQuickClick(CandleSticksImageView, vm => vm.SetCandleSticksCommand).
				BindOneWay(CandleSticksImageView, (v, value) => v.Selected = value == Domain.Chart.ChartPlotType.Candles, vm => vm.SelectedChartPlotType);

			bindingSet.BindClickAndEnabilityIgnoreQuickClick(LineImageView, vm => vm.SetLineCommand).
				BindOneWay(LineImageView, (v, value) => v.Selected = value == Domain.Chart.ChartPlotType.Line, vm => vm.SelectedChartPlotType);

			// The dots button matches ChartPlotType.Points, so the view name and the enum name
			// differ here.
			bindingSet.BindClickAndEnabilityIgnoreQuickClick(DotsImageView, vm => vm.SetDotsCommand).
				BindOneWay(DotsImageView, (v, value) => v.Selected = value == Domain.Chart.ChartPlotType.Points, vm => vm.SelectedChartPlotType);

			bindingSet.BindClickAndEnabilityIgnoreQuickClick(AreaImageView, vm => vm.SetAreaCommand).
				BindOneWay(AreaImageView, (v, value) => v.Selected = value == Domain.Chart.ChartPlotType.Area, vm => vm.SelectedChartPlotType);
		}

		private ImageView BarsImageView => FindViewById<ImageView>(2131231676);
		private ImageView CandleSticksImageView => FindViewById<ImageView>(2131231677);
		private ImageView LineImageView => FindViewById<ImageView>(2131231679);
		private ImageView DotsImageView => FindViewById<ImageView>(2131231678);
		private ImageView AreaImageView => FindViewById<ImageView>(2131231675);
	}
}
