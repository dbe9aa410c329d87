/*
 * Shows one selectable period item in a horizontal row of statistic periods, bound to an
 * IRoiPeriodViewModel. It displays the period title and runs the item's SelectCommand when tapped.
 * It switches the title between active and inactive text styles as IsSelected changes.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
	public class CopyHorizontalStatisticPeriodItemsView : BindableView<CopyHorizontalStatisticPeriodItemsView, IRoiPeriodViewModel>
	{
		public CopyHorizontalStatisticPeriodItemsView(Context context) : base(context)
		{
		}

		public CopyHorizontalStatisticPeriodItemsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.PeriodItemView;
		TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

		protected override void CreateBindings(BindingDescriptionSet<CopyHorizontalStatisticPeriodItemsView, IRoiPeriodViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			bindingSet.BindText(TitleTextView, model => model.Title)
				.BindOneWay(this, SetAppearance, model => model.IsSelected)
				.BindClickAndEnability(this, model => model.SelectCommand);
		}

		private static void SetAppearance(CopyHorizontalStatisticPeriodItemsView v, bool value)
		{
			// IsSelected true picks RobotoMediumPercentButton and false picks the Inactive
			// variant; if the title view is not found, the null-conditional skips the restyle.
			v.TitleTextView?.SetTextAppearanceCompat(v.Context, value ? Resource.Style.RobotoMediumPercentButton : Resource.Style.RobotoMediumPercentButtonInactive);
		}
	}
}
