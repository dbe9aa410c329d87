/*
 * A full-screen market depth page. Its decorated recycler view is bound to the page view model's
 * collection and builds two kinds of holder: a header holder for the column captions and an item
 * holder for each price row. A "no data" label becomes visible while the collection reports
 * IsEmpty.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth
{
    public class MarketDepthView : BaseFullScreenFragment<MarketDepthPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.MarketDepthView;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<MarketDepthPageViewModel>, MarketDepthPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindItemsSource(MarketDepthCollection, vm => vm.CollectionViewModel.UIThreadCollection);
            // Data rows and the header row get separate creators. Each data item gets a
            // MarketDepthItemRecyclerViewHolder, and the header gets a
            // MarketDepthHeaderRecyclerViewHolder.
            MarketDepthCollection.SetViewHolderCreator((itemView, context) => new MarketDepthItemRecyclerViewHolder(itemView, context));
            MarketDepthCollection.SetHeaderViewHolderCreator((itemView, context) => new MarketDepthHeaderRecyclerViewHolder(itemView, context));
            bindingSet.BindVisibility(NoAvailableData, vm => vm.CollectionViewModel.IsEmpty);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            NoAvailableData.Text = MobileStrings.NoAvailableData;
        }

        private DecoratedRecyclerView MarketDepthCollection => FindViewById<DecoratedRecyclerView>(Resource.Id.MarketDepthItemList);
        private TextView              NoAvailableData       => FindViewById<TextView>(Resource.Id.MarketDepthNoAvailableData);
    }
}
