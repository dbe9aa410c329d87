/*
 * A full-screen news timeline. Its decorated recycler view uses NewsItemTemplateSelector to tell
 * header rows from news rows. It is bound to the view model's items, scroll index and selected
 * index. While ShowNoEvents is true, an empty-state text and image are shown in place of the list.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class NewsTimelineView : BaseFullScreenFragment<INewsTimelineViewModel>
    {
        protected override int LayoutId => Resource.Layout.NewsTimelineView;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<INewsTimelineViewModel>, INewsTimelineViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The selector is set before the items source is bound.
            NewsRecyclerView.SetItemTemplateSelector(new NewsItemTemplateSelector());
            // The list uses inverted visibility on ShowNoEvents, so it is hidden whenever the
            // empty-state text and image are visible. SelectedIndex is bound two-way: a selection
            // in the list is written back to SelectedEventIndex, and a change in the view model
            // moves the list's selection.
            bindingSet.BindItemsSource(NewsRecyclerView, vm => vm.Items)
                .BindIndexToScroll(NewsRecyclerView, vm => vm.IndexToScroll.Value)
                .BindInvertedVisibility(NewsRecyclerView, vm => vm.ShowNoEvents)
                .BindProperty(NewsRecyclerView, v => v.SelectedIndex, vm => vm.SelectedEventIndex, BindingMode.TwoWay)
                ;
            bindingSet.BindVisibility(NoEventsTextView, vm => vm.ShowNoEvents);
            bindingSet.BindVisibility(NoEventsImageView, vm => vm.ShowNoEvents);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            NoEventsTextView.Text = MobileStrings.NoEventsForCurrentPeriod;
        }

        private DecoratedRecyclerView NewsRecyclerView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.NewsRecyclerView);
        private TextView NoEventsTextView => View.FindViewById<TextView>(Resource.Id.NoEventTextView);
        private ImageView NoEventsImageView => View.FindViewById<ImageView>(Resource.Id.NoEventImageView);
    }
}
