/*
 * Shows the copying tab: an expandable recycler tree whose rows FollowersTemplateSelector maps to
 * broker, parent account and follower layouts, plus a header bound to the tab's view model. A
 * small progress bar takes the list's place while the view model reports loading. CreateBindings
 * configures the recycler first and then binds its data and visibility.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.Droid.miriNex.Efficiency.SmartPolling;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
	public sealed class CopyingTabView : TabFragment<ICopyingTabViewModel>
    {
	    protected override int LayoutId => Resource.Layout.CopyAppCopyingTabLayout;

		private DecoratedExpandableRecyclerView SymbolsTreeDecoratedRecyclerView => FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.trade_watch_recyclerView);
		private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.smallProgressBar);

		
		protected override void CreateBindings(View view,
            Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<
            ICopyingTabViewModel>, ICopyingTabViewModel> bindingSet)
        {
			base.CreateBindings(view, bindingSet);

			// The template selector and header creator are set on the recycler before its items
			// source is bound below.
			SymbolsTreeDecoratedRecyclerView.SetItemTemplateSelector(new FollowersTemplateSelector());
			SymbolsTreeDecoratedRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new FollowerHeaderRecyclerViewHolder(itemView, context));

			// HeaderDataContext is the view model itself, so the header holder binds against
			// ICopyingTabViewModel rather than against one tree item.
			bindingSet.BindExpandableItemsSource(SymbolsTreeDecoratedRecyclerView, vm => vm.BrokersExpandableCollection)
				.BindProperty(SymbolsTreeDecoratedRecyclerView, v => v.HeaderDataContext, vm => vm);

			// One IsLoading value drives both views in opposite ways. When it is true the list is
			// hidden and the progress bar is shown; when it is false the list is shown and the bar
			// is hidden.
			bindingSet.BindInvertedVisibility(SymbolsTreeDecoratedRecyclerView,
				vm => vm.IsLoading).BindVisibility(SmallProgressBar, vm => vm.IsLoading);
		}
	}
}
