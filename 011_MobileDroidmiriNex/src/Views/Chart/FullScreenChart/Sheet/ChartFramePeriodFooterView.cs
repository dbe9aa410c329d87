/*
 * Footer list item for the chart frame-period sheet, built by that sheet's view factory for footer
 * view models. It binds the image's click and enabled state to the view model's ClickCommand.
 */
using System.Linq.Expressions;

using Android.Views;
using Android.Widget;

using Core.Binding;
using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
	public sealed class ChartFramePeriodFooterView : BaseListItemView<ChartFramePeriodFooterView, IChartFramePeriodFooterViewModel>
	{
		/// <summary>
		/// The layout id is handed to the base constructor here, not given through a LayoutId
		/// override as the sheet views do.
		/// </summary>
		public ChartFramePeriodFooterView(IMvxLayoutInflaterHolder mvxLayoutInflaterHolder, object dataContext, ViewGroup parent) : base(mvxLayoutInflaterHolder, dataContext, parent, 2131427691)
		{

		}

		protected override void CreateBindings(BindingDescriptionSet<ChartFramePeriodFooterView, IChartFramePeriodFooterViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindClickAndEnability(ImageView, vm => vm.ClickCommand);
		}

		private ImageView ImageView => Content.FindViewById<ImageView>(2131231614);
		private View Divider => Content.FindViewById<View>(2131231613);
	}
}
