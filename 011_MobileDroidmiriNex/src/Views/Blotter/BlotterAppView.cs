/*
 * Shows the blotter screen as a fragment: events sit in a vertical staggered grid, and the error,
 * loading, empty and new-events states are bound to the view model. The scroll position survives
 * state saves. OnSaveInstanceState stores an item index in the bundle. OnCreate reads it into
 * _firstVisibleItemPosition. When the recycler first inflates its items source,
 * OnRecyclerViewItemsSourceInflated scrolls there once and unsubscribes. Each view property calls
 * FindViewById on every access.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.Blotter;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class BlotterAppView : BaseFullScreenFragment<BlotterAppViewModel>
    {
        /// <summary>
        /// Item index read from the saved bundle, or 0 when there is no saved state; it is applied
        /// only after the first items-source inflation.
        /// </summary>
        private int _firstVisibleItemPosition;
        /// <summary>
        /// Null when the recycler is missing or uses another layout manager, which is why callers
        /// use ?. on it.
        /// </summary>
        private StaggeredGridLayoutManager LayoutManager => RecyclerView?.GetLayoutManager() as StaggeredGridLayoutManager;
        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);
        private MaterialButton NewEventsButton => FindViewById<MaterialButton>(Resource.Id.newEventsButton);
        private MaterialButton RetryButton => FindViewById<MaterialButton>(Resource.Id.retryButton);
        private Android.Widget.TextView InternalServerErrorTitleTextView => FindViewById<Android.Widget.TextView>(Resource.Id.internalServerErrorTitle);
        private Android.Widget.TextView InternalServerErrorDescriptionTextView => FindViewById<Android.Widget.TextView>(Resource.Id.internalServerErrorDescription);
        private Android.Widget.TextView NoEventsFoundTextView => FindViewById<Android.Widget.TextView>(Resource.Id.noEventsFoundTextView);
        private MvxSwipeRefreshLayout SwipeRefreshLayout => FindViewById<MvxSwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout LoadingSpinner => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.loadingSpinner);
        private Android.Widget.TextView FooterTextView => FindViewById<Android.Widget.TextView>(Resource.Id.footer_text);
        protected override int LayoutId { get; } = Resource.Layout.blotter_app_view;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The span count comes from a resource integer, so it can differ by device
            // configuration.
            RecyclerView.SetLayoutManager(new StaggeredGridLayoutManager(Resources.GetInteger(Resource.Integer.blotter_span_count), (int) Android.Widget.Orientation.Vertical));
            RecyclerView.SetItemTemplateSelector(new BlotterItemTemplateSelector());
            // This handler is removed by itself after its first call, or in OnLayoutDestroy.
            RecyclerView.ItemsSourceInflated += OnRecyclerViewItemsSourceInflated;
            NewEventsButton.Click += OnNewEventsButton;
        }

        private void OnNewEventsButton(object sender, EventArgs e)
        {
            // The same button is also bound to ShowNewEventsCommand in CreateBindings.
            RecyclerView?.ScrollToPosition(0);
        }

        protected override void OnLayoutDestroy()
        {
            base.OnLayoutDestroy();

            NewEventsButton.Click -= OnNewEventsButton;
            RecyclerView.ItemsSourceInflated -= OnRecyclerViewItemsSourceInflated;
        }

        private void OnRecyclerViewItemsSourceInflated()
        {
            // Unsubscribing first means the saved position is applied only on the first inflation,
            // so later items-source updates do not pull the list back.
            RecyclerView.ItemsSourceInflated -= OnRecyclerViewItemsSourceInflated;
            // An offset of 0 aligns the item's top edge with the top of the list.
            LayoutManager?.ScrollToPositionWithOffset(_firstVisibleItemPosition, 0);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // GetInt already returns an int, so the ?? 0 only applies when the bundle is null.
            _firstVisibleItemPosition = savedInstanceState?.GetInt(nameof(_firstVisibleItemPosition)) ?? 0;
        }
        
        public override void OnSaveInstanceState(Bundle outState)
        {
            // The staggered grid returns one position per span, with -1 for a span that has no
            // completely visible item. Passing null lets it allocate the array. If the result is
            // null or all -1, for example when one tall item fills the viewport, partly visible
            // positions are used instead.
            var lastVisiblePositions = LayoutManager?.FindFirstCompletelyVisibleItemPositions(null);
            if (lastVisiblePositions == null || lastVisiblePositions.All(i => i == -1))
            {
                lastVisiblePositions = LayoutManager?.FindLastVisibleItemPositions(null);
            }

            if (lastVisiblePositions != null && lastVisiblePositions.Any(i => i != -1) && outState != null)
            {
                // Takes the smallest real index across spans. For example, [7, -1, 5] stores 5. If
                // every entry is -1, nothing is written and OnCreate falls back to 0.
                outState.PutInt(nameof(_firstVisibleItemPosition), lastVisiblePositions.Where(i => i != -1).Min());
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            // These static strings are set once here rather than bound, so they do not follow view
            // model changes.
            InternalServerErrorTitleTextView.Text = Error_WithExclamationPoint;
            RetryButton.Text = Retry;
            NewEventsButton.Text = NewEvents;
            NoEventsFoundTextView.Text = BlotterAppView_NoEventsFound;
            FooterTextView.Text = LoadingMoreEvents;
            
        }

        protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseFragment<BlotterAppViewModel>, BlotterAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The three error views and the retry button appear only while ErrorMessage is
            // non-null. LastBoundItemPosition is two-way, so the view model's LastShownItemIndex
            // follows how far the list has bound. Pull-to-refresh runs the same
            // ShowNewEventsCommand as the new-events button, and its spinner follows IsRefreshing.
            bindingSet
                .BindText(InternalServerErrorDescriptionTextView, vm => vm.ErrorViewModel.ErrorMessage)
                .BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading)
                .BindVisibility(NewEventsButton, vm => vm.HasNewEventsViewModel.Value)
                .BindClickAndEnability(NewEventsButton, vm => vm.ShowNewEventsCommand)
                .BindItemsSource(RecyclerView, vm => vm.Items)
                .BindProperty(RecyclerView, v => v.LastBoundItemPosition, vm => vm.LastShownItemIndex, BindingMode.TwoWay)
                .BindVisibility(RecyclerView, vm => vm.AreItemsVisible)
                .BindVisibility(RetryButton, vm => vm.ErrorViewModel.ErrorMessage, NullToGoneNotNullToVisibleConverter.Instance)
                .BindClickAndEnability(RetryButton, vm => vm.RetryCommand)
                .BindVisibility(InternalServerErrorDescriptionTextView, vm => vm.ErrorViewModel.ErrorMessage, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(InternalServerErrorTitleTextView, vm => vm.ErrorViewModel.ErrorMessage, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(NoEventsFoundTextView, vm => vm.IsNoEventsFoundTextVisible)
                .BindProperty(SwipeRefreshLayout, v => v.RefreshCommand, vm => vm.ShowNewEventsCommand)
                .BindProperty(SwipeRefreshLayout, v => v.Refreshing, vm => vm.IsRefreshing)
                .BindVisibility(LoadingSpinner, vm => vm.LoadingMoreViewModel.IsVisible)
                ;

        }
    }
}
