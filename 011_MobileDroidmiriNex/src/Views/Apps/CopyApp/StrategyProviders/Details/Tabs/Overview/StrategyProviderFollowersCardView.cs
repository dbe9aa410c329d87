/*
 * Shows the copiers card for a strategy provider: current and all-time copier counts, live copying
 * capital and a nested monthly chart. The progress bar is bound to IsLoading, and the content area
 * is bound to the same flag through a converter named for true-to-invisible, so the two swap while
 * loading. The chart is given FollowersChartViewModel as its data context, so its own bindings
 * resolve against that nested view model and not against this card's. Captions come from
 * MobileStrings in Localize.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

[Register("mirinex.StrategyProviderFollowersCardView")]
public class StrategyProviderFollowersCardView : BindableView<StrategyProviderFollowersCardView, IStrategyProviderFollowersCardViewModel>
{
	protected override int LayoutId => Resource.Layout.strategy_provider_details_main_card_followers_control;

	public StrategyProviderFollowersCardView(Context context)
		: base(context, null)
	{
	}

	public StrategyProviderFollowersCardView(Context context, IAttributeSet attributeSet)
		: base(context, attributeSet)
	{
	}

	protected override void CreateBindings(BindingDescriptionSet<StrategyProviderFollowersCardView, IStrategyProviderFollowersCardViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// Both counts are nullable longs that NullableLongToStringConverter turns into text. The
		// capital value arrives already formatted and is bound as it is. BindDataContext hands the
		// chart its own view model instead of binding a single value.
		bindingSet
			.BindVisibility(SmallProgressBar, vm => vm.IsLoading)
			.BindVisibility(Content, vm => vm.IsLoading, TrueToInvisibleFalseToVisibleConverter.Instance)
			.BindText(ActiveFollowers, vm => vm.ActiveFollowersCount, NullableLongToStringConverter.Instance)
			.BindText(AllTimeFollowers, vm => vm.AllTimeFollowersCount, NullableLongToStringConverter.Instance)
			.BindText(LiveFollowingFunds, vm => vm.LiveFollowingFundsInUsdFormatted)
			.BindDataContext(Chart, vm => vm.FollowersChartViewModel);
	}

	protected override void Localize()
	{
		base.Localize();

		CardLabel.Text = MobileStrings.Copiers;
		ActiveFollowersLabel.Text = MobileStrings.CurrentlyCopying;
		AllTimeFollowersLabel.Text = MobileStrings.AllTimeCopied;
		LiveFollowingFundsLabel.Text = MobileStrings.Copying_Capital_Live;
	}

	private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.smallProgressBar);

	/// <summary>
	/// The chart is a bindable view in its own right and gets its view model only through the
	/// BindDataContext call above.
	/// </summary>
	private StrategyProviderFollowersChartView Chart => FindViewById<StrategyProviderFollowersChartView>(Resource.Id.strategyProviderFollowersChartView);

	/// <summary>
	/// Container for the values; its visibility follows IsLoading in the opposite direction from
	/// SmallProgressBar.
	/// </summary>
	private ConstraintLayout Content => FindViewById<ConstraintLayout>(Resource.Id.content);
	private TextView CardLabel => FindViewById<TextView>(Resource.Id.cardLabel);

	private TextView ActiveFollowersLabel => FindViewById<TextView>(Resource.Id.activeFollowersLabel);
	private TextView ActiveFollowers => FindViewById<TextView>(Resource.Id.activeFollowers);

	private TextView AllTimeFollowersLabel => FindViewById<TextView>(Resource.Id.allTimeFollowersLabel);
	private TextView AllTimeFollowers => FindViewById<TextView>(Resource.Id.allTimeFollowers);

	private TextView LiveFollowingFundsLabel => FindViewById<TextView>(Resource.Id.liveFollowingFundsLabel);
	private TextView LiveFollowingFunds => FindViewById<TextView>(Resource.Id.liveFollowingFunds);
}
