/*
 * Shows a trade-statistics card: a title and a DecoratedRecyclerView whose rows come from the view
 * model's Items. CreateBindings installs a factory on the recycler that builds a
 * SymbolInfoTradeStatisticsItemViewHolderCreator for each row. It then binds Items as the source.
 * Each row holder binds a statistic's Name to the title view and its All value to the value view.
 * Localize only sets the card title.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics;
using Mobile.ViewModels.Symbols.Info;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Register("ctrader.SymbolOverviewTradeStatisticsCardView")]
    public sealed class SymbolOverviewTradeStatisticsCardView : BindableView<SymbolOverviewTradeStatisticsCardView, ISymbolOverviewTradeStatisticsCardViewModel>
	{
        public SymbolOverviewTradeStatisticsCardView(Context context) : base(context, null)
        {
        }

        public SymbolOverviewTradeStatisticsCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId
        {
            get { return Resource.Layout.SymbolOverview_TradeStatistics_CardView; }
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<SymbolOverviewTradeStatisticsCardView, ISymbolOverviewTradeStatisticsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The row factory is installed before Items is bound, so it is in place when the
            // recycler builds rows for the bound list.
            SymbolInfoPropertyBlocksRecyclerView.SetViewHolderCreator((itemView, context) => new SymbolInfoTradeStatisticsItemViewHolderCreator(itemView, context));
            bindingSet.BindItemsSource(SymbolInfoPropertyBlocksRecyclerView, model => model.Items);
        }
		
		protected override void Localize()
		{
			base.Localize();
			CardTitleTextView.Text = MobileStrings.TradeStatistics;
		}
		
        private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.CardTitleTextView);
        private DecoratedRecyclerView SymbolInfoPropertyBlocksRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.SymbolInfoPropertyBlocksRecyclerView);
    }
	/// <summary>
	/// Despite its name, this class is the row holder itself, not a factory. The card's lambda
	/// creates one instance per row view.
	/// </summary>
	public class SymbolInfoTradeStatisticsItemViewHolderCreator : BaseRecyclerViewHolder<IServerTradeStatisticItemViewModel>
    {
        public SymbolInfoTradeStatisticsItemViewHolderCreator(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IServerTradeStatisticItemViewModel>, IServerTradeStatisticItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

			// The views are looked up once from the row view passed in, rather than through
			// FindViewById properties. The ids are the same TitleTextView and ValueListTextView
			// ids used by the symbol property rows.
			var titleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
			var valueTextView = view.FindViewById<TextView>(Resource.Id.ValueListTextView);

			// The value column shows only the All member of each statistic.
			bindingSet.BindText(titleTextView, model => model.Name)
				.BindText(valueTextView, model => model.All);
        }
    }
}
