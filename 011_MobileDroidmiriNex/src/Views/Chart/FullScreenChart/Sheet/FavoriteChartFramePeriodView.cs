/*
 * List item for one favorite chart frame period, created by the frame-period sheet's view factory.
 * Its single text view shows the period title and runs the item's ClickCommand when tapped. It
 * also switches between two theme colors as IsSelected changes.
 */
using System.Linq.Expressions;

using Android.Graphics;
using Android.Views;
using Android.Widget;

using Core.Binding;
using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
	public sealed class FavoriteChartFramePeriodView : BaseListItemView<FavoriteChartFramePeriodView, IFavoriteChartFramePeriodViewModel>
	{
		public FavoriteChartFramePeriodView(IMvxLayoutInflaterHolder mvxLayoutInflaterHolder, object dataContext, ViewGroup parent) : base(mvxLayoutInflaterHolder, dataContext, parent, 2131427690)
		{

		}

		protected override void CreateBindings(BindingDescriptionSet<FavoriteChartFramePeriodView, IFavoriteChartFramePeriodViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindText(TextView, vm => vm.Title).
				BindClickAndEnability(TextView, vm => vm.ClickCommand).
				BindOneWay(TextView, (v, value) => v.SetTextColor(v.GetMaterialColor(value ? 2130903324 : 2130903317)), vm => vm.IsSelected);
		}

		public bool DoNotMoveRegion => true;

		private TextView TextView => Content.FindViewById<TextView>(2131232417);
	}
}
