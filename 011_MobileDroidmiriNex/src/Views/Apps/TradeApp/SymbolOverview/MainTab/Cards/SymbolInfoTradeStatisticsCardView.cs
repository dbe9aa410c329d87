/*
 * Shows a trade-statistics card whose body is a recycler list of the view model's Items, with each
 * row built by the trade-statistics item holder and no header row. Bindings are added after the
 * base implementation runs, and Localize sets the card title.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Symbols.Info;
using AndroidX.ConstraintLayout.Widget;
using CoreBinding = Mobile.Droid.miriNex.CoreBinding;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	[global::Android.Runtime.Register("ctrader.SymbolInfoTradeStatisticsCardView")]
	public class SymbolInfoTradeStatisticsCardView
		: BindableView<SymbolInfoTradeStatisticsCardView, ISymbolOverviewTradeStatisticsCardViewModel>
	{
		private DecoratedRecyclerView SymbolInfoPropertyBlocksRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.ctrader_symbol_info_card_trade_statistics_content_recycler);
		/// <summary>
		/// This title id also appears in other cards' layouts, but FindViewById searches only this
		/// view's own hierarchy, so each card finds its own title.
		/// </summary>
		private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.ctrader_view_card_base_card_title_text_view);

		public SymbolInfoTradeStatisticsCardView(Context context)
			: this(context, null)
		{
		}
		public SymbolInfoTradeStatisticsCardView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}
		protected override int LayoutId => Resource.Layout.ctrader_view_card_symbol_trade_statistics;
		protected override void CreateBindings(BindingDescriptionSet<SymbolInfoTradeStatisticsCardView, ISymbolOverviewTradeStatisticsCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			// The item holder factory is attached before Items is bound, so rows can be created as
			// soon as items arrive.
			SymbolInfoPropertyBlocksRecyclerView.SetViewHolderCreator((itemView, context) => new SymbolInfoTradeStatisticsItemViewHolderCreator(itemView, context));
			bindingSet.BindItemsSource(SymbolInfoPropertyBlocksRecyclerView, model => model.Items);
		}
		protected override void Localize()
		{
			base.Localize();
			CardTitleTextView.Text = MobileStrings.TradeStatistics;
		}
	}
}
