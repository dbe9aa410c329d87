/*
 * Shows a depth-of-market card that switches between two states based on the trading availability
 * view model's IsTradingActive flag. When trading is active, the price-level recycler and the
 * see-more button are visible. When it is not, a closed-market group appears instead, with the
 * next session's start date and a countdown. A separate no-data label is shown only when trading
 * is active and the level collection is empty. Both flags reach the view through bound properties
 * whose setters recompute that label, and the see-more button runs the navigation command and
 * follows its enabled state.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Converters;
using CoreBinding = Mobile.Droid.miriNex.CoreBinding;
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	[global::Android.Runtime.Register("ctrader.SymbolInfoMarketDepthCardView")]
	public class SymbolInfoMarketDepthCardView
		: BindableView<SymbolInfoMarketDepthCardView, ISymbolOverviewMarketDepthCardViewModel>
	{
		/// <summary>
		/// Holds the last value pushed from CollectionViewModel.IsEmpty, kept so the no-data
		/// refresh can combine it with the trading flag.
		/// </summary>
		private bool _collectionIsEmpty;
		private bool _tradingIsActive;
		private DecoratedRecyclerView SymbolInfoMarketDepthRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.ctrader_symbol_info_card_market_depth_content_recycler);
		private Button ToMarketDepthPageButton => FindViewById<Button>(Resource.Id.ctrader_symbol_info_card_market_depth_content_button_see_more);
		private TextView Title => FindViewById<TextView>(Resource.Id.ctrader_symbol_info_card_market_depth_content_title);
		private Group MarketIsClosedGroup => FindViewById<Group>(Resource.Id.ctrader_symbol_info_card_market_depth_market_is_closed_group);
		private TextView MarketIsClosed => FindViewById<TextView>(Resource.Id.ctrader_symbol_info_card_market_depth_market_is_closed);
		private TextView NextSessionDate => FindViewById<TextView>(Resource.Id.ctrader_symbol_info_card_market_depth_next_session_date);
		private TextView TimeTillNextSession => FindViewById<TextView>(Resource.Id.ctrader_symbol_info_card_market_depth_next_session_time);
		private TextView NoAvailableData => FindViewById<TextView>(Resource.Id.ctrader_symbol_info_card_market_depth_no_available_data);

		public SymbolInfoMarketDepthCardView(Context context)
			: this(context, null)
		{
		}
		public SymbolInfoMarketDepthCardView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}
		protected override int LayoutId => Resource.Layout.ctrader_view_card_symbol_market_depth;
		/// <summary>
		/// Bound from the view model, and each set re-evaluates the no-data label because its
		/// visibility depends on both flags; since either binding can update last, both setters
		/// must refresh.
		/// </summary>
		public bool TradingIsActive
		{
			get => _tradingIsActive;
			set
			{
				_tradingIsActive = value;
				RefreshNoAvailableDataTextViewVisibility();
			}
		}
		public bool CollectionIsEmpty
		{
			get => _collectionIsEmpty;
			set
			{
				_collectionIsEmpty = value;
				RefreshNoAvailableDataTextViewVisibility();
			}
		}
		protected override void CreateBindings(BindingDescriptionSet<SymbolInfoMarketDepthCardView, ISymbolOverviewMarketDepthCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
            
			SymbolInfoMarketDepthRecyclerView.SetViewHolderCreator((itemView, context) => new MarketDepthItemRecyclerViewHolder(itemView, context));
            
			// IsTradingActive feeds several bindings: the button and recycler are visible when it
			// is true, while FalseToVisibleTrueToGoneConverter inverts it for the closed-market
			// group, so the group shows in the opposite state.
			bindingSet.BindClickAndEnability(ToMarketDepthPageButton, vm => vm.NavigateToMarketDepthPageCommand)
				.BindVisibility(ToMarketDepthPageButton, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive)
				.BindItemsSource(SymbolInfoMarketDepthRecyclerView, vm => vm.CollectionViewModel.UIThreadCollection)
				.BindVisibility(SymbolInfoMarketDepthRecyclerView, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive)
				.BindVisibility(MarketIsClosedGroup, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive, FalseToVisibleTrueToGoneConverter.Instance)
				.BindProperty(this, v => v.CollectionIsEmpty, vm => vm.CollectionViewModel.IsEmpty)
				.BindProperty(this, v => v.TradingIsActive, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive)
				.BindText(NextSessionDate, vm => vm.MarketDepthTradingAvailabilityViewModel.StartTimeOfNextSession, StringFormatConverter.Instance, $"{MobileStrings.MarketDepthView_NextSessionStartsOn} {{0:dd/MM/yyyy HH:mm:ss}}")
				.BindText(TimeTillNextSession, vm => vm.MarketDepthTradingAvailabilityViewModel.TimeToNextOpenSession, NullableTimeSpanToStringConverter.Instance);
		}
        
		/// <summary>
		/// The label shows only for the combination of trading active and collection empty: active
		/// with no levels shows it, active with levels hides it, and a closed market hides it
		/// whatever the collection holds.
		/// </summary>
		private void RefreshNoAvailableDataTextViewVisibility()
		{
			NoAvailableData.Visibility = (CollectionIsEmpty && TradingIsActive).ToViewState();
		}
        
		protected override void Localize()
		{
			base.Localize();
            
			ToMarketDepthPageButton.Text = MobileStrings.SeeMore;
			Title.Text = MobileStrings.DepthOfMarketStandard;
			// Joins the closed-market notice and the pending-order hint into one label, separated
			// by two spaces.
			MarketIsClosed.Text = $"{MobileStrings.Trading_TheMarketForThisSymbolIsClosed}  {MobileStrings.MarketDepthView_YouCanSetANewPendingOrder}";
			NoAvailableData.Text = MobileStrings.NoAvailableData;
		}
	}
}
