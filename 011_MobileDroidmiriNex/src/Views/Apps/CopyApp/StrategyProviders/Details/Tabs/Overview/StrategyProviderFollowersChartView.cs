/*
 * Draws the three-month copier chart inside the copiers card. Each month pairs a
 * StrategyProviderFollowersChartBarView, whose Percent property is bound to the matching
 * MonthNPercent, with a TextView bound to the matching formatted label. The view model comes from
 * the data context that StrategyProviderFollowersCardView sets. The class has no Localize
 * override, so all of its text comes from the view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

[Register("mirinex.StrategyProviderFollowersChartView")]
public class StrategyProviderFollowersChartView : BindableView<StrategyProviderFollowersChartView, IStrategyProviderFollowersChartViewModel>
{
	protected override int LayoutId => Resource.Layout.strategy_provider_details_main_card_followers_chart_control;

	public StrategyProviderFollowersChartView(Context context)
		: base(context, null)
	{
	}

	public StrategyProviderFollowersChartView(Context context, IAttributeSet attributeSet)
		: base(context, attributeSet)
	{
	}

	protected override void CreateBindings(BindingDescriptionSet<StrategyProviderFollowersChartView, IStrategyProviderFollowersChartViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// The bars have no text, so BindProperty binds straight to their Percent property. Each
		// bar and its label must use the same month number, or a bar would show one month's height
		// under another month's label.
		bindingSet
			.BindProperty(Month1Bar, view => view.Percent, vm => vm.Month1Percent)
			.BindText(Month1BarLabel, vm => vm.Month1FormattedLabel)
			.BindProperty(Month2Bar, view => view.Percent, vm => vm.Month2Percent)
			.BindText(Month2BarLabel, vm => vm.Month2FormattedLabel)
			.BindProperty(Month3Bar, view => view.Percent, vm => vm.Month3Percent)
			.BindText(Month3BarLabel, vm => vm.Month3FormattedLabel);
	}

	/// <summary>
	/// The month1 to month3 ids must exist in the chart layout, and each of these properties runs a
	/// fresh lookup whenever it is read.
	/// </summary>
	private StrategyProviderFollowersChartBarView Month1Bar => FindViewById<StrategyProviderFollowersChartBarView>(Resource.Id.month1Bar);
	private TextView Month1BarLabel => FindViewById<TextView>(Resource.Id.month1BarLabel);

	private StrategyProviderFollowersChartBarView Month2Bar => FindViewById<StrategyProviderFollowersChartBarView>(Resource.Id.month2Bar);
	private TextView Month2BarLabel => FindViewById<TextView>(Resource.Id.month2BarLabel);

	private StrategyProviderFollowersChartBarView Month3Bar => FindViewById<StrategyProviderFollowersChartBarView>(Resource.Id.month3Bar);
	private TextView Month3BarLabel => FindViewById<TextView>(Resource.Id.month3BarLabel);
}
