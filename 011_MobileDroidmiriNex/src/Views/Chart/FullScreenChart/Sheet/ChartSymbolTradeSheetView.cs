/*
 * Bottom-sheet host for the symbol trade view. It passes the view model's
 * SymbolTradeWithInfoViewModel on as the data context of the nested SymbolTradeView. This is done
 * both through a binding and directly in Prebind. It also turns on the base class's
 * hide-keyboard-on-touch behavior for this sheet.
 */
using System.Linq.Expressions;

using Android.Content;
using Android.Runtime;
using Android.Util;

using Core.Binding;
using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
	[Register("ctrader.ChartSymbolTradeSheetView")]
	public sealed class ChartSymbolTradeSheetView : BindableView<ChartSymbolTradeSheetView, IChartSymbolTradeSheetViewModel>
	{
		public ChartSymbolTradeSheetView(Context context) : base(context)
		{

		}

		public ChartSymbolTradeSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{

		}

		protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

		public override InflatePriority InflatePriority => InflatePriority.High;

		protected override int LayoutId => 2131427685;

		private SymbolTradeView SymbolTradeView => FindViewById<SymbolTradeView>(2131231709);

		protected override void CreateBindings(BindingDescriptionSet<ChartSymbolTradeSheetView, IChartSymbolTradeSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindDataContext(SymbolTradeView, vm => vm.SymbolTradeWithInfoViewModel);
		}

		/// <summary>
		/// The nested view gets its data context at once, before bindings run, and DoNotRebind is
		/// returned to the base. viewModel must not be null, since its property is read without a
		/// check.
		/// </summary>
		public override BindMode Prebind(IChartSymbolTradeSheetViewModel viewModel)
		{
			base.Prebind(viewModel);

			SymbolTradeView.DataContext = viewModel.SymbolTradeWithInfoViewModel;

			return BindMode.DoNotRebind;
		}
	}
}
