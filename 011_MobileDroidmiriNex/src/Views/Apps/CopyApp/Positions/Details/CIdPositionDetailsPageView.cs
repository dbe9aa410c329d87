/*
 * Hosts the full-screen position details page. It switches between a progress bar and the
 * scrolling content on the loading flag, and hands each card its own child view model.
 */
using AndroidX.Core.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Positions.Details;

public class CIdPositionDetailsPageView : BaseFullScreenFragment<ICIdPositionDetailsPageViewModel>
{
	protected override int LayoutId => Resource.Layout.cid_position_details_page;

	protected override void CreateBindings(Android.Views.View? view, BindingDescriptionSet<BaseFragment<ICIdPositionDetailsPageViewModel>, ICIdPositionDetailsPageViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);

		// ProgressBar and ScrollView bind the same IsLoading flag with opposite visibility, so
		// only one of them shows at a time. The two cards receive InfoCardViewModel and
		// UnrealizedProfitAndLossViewModel as their data context and bind their own rows.
		bindingSet.BindVisibility(ProgressBar, model => model.IsLoading)
			.BindInvertedVisibility(ScrollView, model => model.IsLoading)
			.BindDataContext(InfoCardView, model => model.InfoCardViewModel)
			.BindDataContext(UnrealizedPnlCardView, model => model.UnrealizedProfitAndLossViewModel);
	}

	private SmallProgressBar ProgressBar => this.FindViewById<SmallProgressBar>(Resource.Id.progressBar);
	private CIdPositionDetailsInfoCardView InfoCardView => this.FindViewById<CIdPositionDetailsInfoCardView>(Resource.Id.infoCard);
	private CIdPositionDetailsUnrealizedPnLCardView UnrealizedPnlCardView => this.FindViewById<CIdPositionDetailsUnrealizedPnLCardView>(Resource.Id.unrealizedPnlCard);
	private NestedScrollView ScrollView => this.FindViewById<NestedScrollView>(Resource.Id.scrollView);
}
