/*
 * Bottom-sheet view that lists chart frame periods in a flow layout. During binding it installs a
 * view factory on the flow layout's adapter. The factory chooses each item's view from the type of
 * that item's view model. It then binds the layout's ItemsSource to the view model's Items, so
 * favorite periods and footer entries can be mixed in one list.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

using Core.Binding;
using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
	[Register("ctrader.ChartFramePeriodSheetView")]
	public sealed class ChartFramePeriodSheetView : BindableConstraintView<ChartFramePeriodSheetView, IChartFramePeriodSheetViewModel>
	{
		public ChartFramePeriodSheetView(Context context) : base(context)
		{

		}

		public ChartFramePeriodSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{

		}

		public override InflatePriority InflatePriority => InflatePriority.High;

		protected override int LayoutId => 2131427661;

		private BindableFlowLayout BindableFlowLayout => FindViewById<BindableFlowLayout>(2131231615);

		protected override void CreateBindings(BindingDescriptionSet<ChartFramePeriodSheetView, IChartFramePeriodSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			((BindableFlowLayoutAdapter)BindableFlowLayout.Adapter).SetFuncAsViewFactory((layoutInflaterHolder, dataContext, parent, templateId) =>
			{
				// The choice rests only on the view model's interface type, and templateId is not
				// used.
				if(dataContext is IFavoriteChartFramePeriodViewModel)
				{
					return new FavoriteChartFramePeriodView(layoutInflaterHolder, dataContext, parent);
				}
				else if(dataContext is IChartFramePeriodFooterViewModel)
				{
					return new ChartFramePeriodFooterView(layoutInflaterHolder, dataContext, parent);
				}
				else
				{
					// Any other item type in Items throws, so a new kind of entry needs its own
					// branch here.
					throw new System.InvalidOperationException();
				}
			});

			bindingSet.BindProperty(BindableFlowLayout, v => v.ItemsSource, vm => vm.Items);
		}
	}
}
