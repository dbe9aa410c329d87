/*
 * Full-screen page for one position's details. While the view model reports loading, a progress
 * bar is shown and the scroll content is hidden. Each card inside the page receives its own
 * sub-view-model through a data-context binding and binds its fields against that.
 */
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.Core.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Self.Resources;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Button;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details
{
	public class CIdPositionDetailsPageView : BaseFullScreenFragment<ICIdPositionDetailsPageViewModel>
	{
		protected override int LayoutId => 2131427482;

		protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<ICIdPositionDetailsPageViewModel>, ICIdPositionDetailsPageViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			bindingSet.BindVisibility(ProgressBar, model => model.IsLoading);
			// IsLoading drives both views in opposite directions, so exactly one of the progress
			// bar and the scroll content is visible at a time.
			bindingSet.BindInvertedVisibility(ScrollView, model => model.IsLoading);
			// If InfoCardViewModel is replaced, the binding hands the new object to the card,
			// which then binds its fields against it.
			bindingSet.BindDataContext(InfoCardView, model => model.InfoCardViewModel);
			bindingSet.BindDataContext(UnrealizedPnlCardView, model => model.UnrealizedProfitAndLossViewModel);
		}

		SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(2131231430);
		CIdPositionDetailsInfoCardView InfoCardView => FindViewById<CIdPositionDetailsInfoCardView>(2131231429);
		CIdPositionDetailsUnrealizedPnLCardView UnrealizedPnlCardView => FindViewById<CIdPositionDetailsUnrealizedPnLCardView>(2131231432);
		NestedScrollView ScrollView => FindViewById<NestedScrollView>(2131231431);
	}
}
