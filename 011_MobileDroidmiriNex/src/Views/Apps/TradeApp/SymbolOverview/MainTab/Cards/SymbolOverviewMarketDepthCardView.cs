/*
 * Shows a compact market depth list for a symbol, or, when trading is not active, a market closed
 * notice with the next session time. The visibility of the list, its See more button and the
 * closed notice comes straight from IsTradingActive through bindings. The no data message depends
 * on two inputs at once. So the view mirrors IsTradingActive and the collection's IsEmpty into its
 * own TradingIsActive and CollectionIsEmpty properties, and both setters recompute that message's
 * visibility.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Register("ctrader.SymbolOverviewMarketDepthCardView")]
    public sealed class SymbolOverviewMarketDepthCardView : BindableView<SymbolOverviewMarketDepthCardView, ISymbolOverviewMarketDepthCardViewModel>
    {
        public SymbolOverviewMarketDepthCardView(Context context) : base(context, null) {}
        public SymbolOverviewMarketDepthCardView(Context context, IAttributeSet attrs) : base(context, attrs) {}
        
        protected override int LayoutId => Resource.Layout.symbol_overview_market_depth_card_view;

        /// <summary>
        /// Mirrors IsTradingActive; it stays false until the binding first sets it.
        /// </summary>
        private bool _tradingIsActive;
        public bool TradingIsActive
        {
            get => _tradingIsActive;
            set
            {
                // The field is stored before the refresh so that the visibility check reads the
                // new value.
                _tradingIsActive = value;
                RefreshNoAvailableDataTextViewVisibility();
            }
        }
        
        private bool _collectionIsEmpty;
        public bool CollectionIsEmpty
        {
            get => _collectionIsEmpty;
            set
            {
                // Same pattern as TradingIsActive: store the value first, then recompute the
                // message visibility.
                _collectionIsEmpty = value;
                RefreshNoAvailableDataTextViewVisibility();
            }
        }
        
        /// <summary>
        /// FindViewById runs on each access, so the property setters that reach NoAvailableData
        /// rely on the layout being inflated.
        /// </summary>
        private DecoratedRecyclerView SymbolInfoMarketDepthRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.symbol_info_market_depth_recycler_view);
        private Button ToMarketDepthPageButton => FindViewById<Button>(Resource.Id.to_market_depth_page_button);
        private TextView Title => FindViewById<TextView>(Resource.Id.title_text_view);
        private Group MarketIsClosedGroup => FindViewById<Group>(Resource.Id.market_is_closed_group);
        private TextView MarketIsClosed => FindViewById<TextView>(Resource.Id.market_is_closed_text_view);
        private TextView NextSessionDate => FindViewById<TextView>(Resource.Id.next_session_date_text_view);
        private TextView TimeTillNextSession => FindViewById<TextView>(Resource.Id.time_till_next_session_text_view);
        private TextView NoAvailableData => FindViewById<TextView>(Resource.Id.no_available_data_text_view);

        protected override void CreateBindings(BindingDescriptionSet<SymbolOverviewMarketDepthCardView, ISymbolOverviewMarketDepthCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Rows reuse MarketDepthItemRecyclerViewHolder from the full market depth page.
            SymbolInfoMarketDepthRecyclerView
                .SetViewHolderCreator((itemView, context) => new MarketDepthItemRecyclerViewHolder(itemView, context));

            // The button and the recycler are visible only while IsTradingActive is true, and the
            // closed group uses FalseToVisibleTrueToGoneConverter to take the opposite state.
            // IsEmpty and IsTradingActive are also pushed into this view's own properties to drive
            // the no data message. The next session text puts the localized prefix before the
            // start time, formatted as day/month/year with 24-hour time; the prefix is read once,
            // when the bindings are created. The nullable time left is turned into text by
            // NullableTimeSpanToStringConverter.
            bindingSet
                .BindClickAndEnability(ToMarketDepthPageButton, vm => vm.NavigateToMarketDepthPageCommand)
                .BindVisibility(ToMarketDepthPageButton, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive)
                .BindItemsSource(SymbolInfoMarketDepthRecyclerView, vm => vm.CollectionViewModel.UIThreadCollection)
                .BindVisibility(SymbolInfoMarketDepthRecyclerView, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive)
                .BindVisibility(MarketIsClosedGroup, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive, FalseToVisibleTrueToGoneConverter.Instance)
                .BindProperty(this, v => v.CollectionIsEmpty, vm => vm.CollectionViewModel.IsEmpty)
                .BindProperty(this, v => v.TradingIsActive, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive)
                .BindText(NextSessionDate, vm => vm.MarketDepthTradingAvailabilityViewModel.StartTimeOfNextSession, StringFormatConverter.Instance, $"{LocalizedStrings.MobileStrings.MarketDepthView_NextSessionStartsOn} " + "{0:dd/MM/yyyy HH:mm:ss}")
                .BindText(TimeTillNextSession, vm => vm.MarketDepthTradingAvailabilityViewModel.TimeToNextOpenSession, NullableTimeSpanToStringConverter.Instance);
        }
        
        private void RefreshNoAvailableDataTextViewVisibility()
        {
            // The message shows only when trading is active and the list is empty. For example, if
            // IsEmpty arrives as true while TradingIsActive is still false, the message stays
            // hidden, and it appears once IsTradingActive becomes true. When trading stops it
            // hides again and the closed notice is shown instead.
            NoAvailableData.Visibility = (CollectionIsEmpty && TradingIsActive).ToViewState();
        }

        protected override void Localize()
        {
            base.Localize();
            
            ToMarketDepthPageButton.Text = LocalizedStrings.MobileStrings.SeeMore;
            Title.Text = LocalizedStrings.MobileStrings.DepthOfMarketStandard;
            // Joins the market closed notice and the pending order hint into one label, separated
            // by two spaces.
            MarketIsClosed.Text = LocalizedStrings.MobileStrings.Trading_TheMarketForThisSymbolIsClosed + "  " + LocalizedStrings.MobileStrings.MarketDepthView_YouCanSetANewPendingOrder;
            NoAvailableData.Text = LocalizedStrings.MobileStrings.NoAvailableData;
        }
    }
}
