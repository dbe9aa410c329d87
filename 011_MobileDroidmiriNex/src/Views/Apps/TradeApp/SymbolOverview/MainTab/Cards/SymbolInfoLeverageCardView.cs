/*
 * Shows a leverage card: the title is the localized leverage caption, and the body is a recycler
 * list of the view model's Tiers, drawn as a header row plus one row per tier. The layout comes
 * from LayoutId, the bindings are set up in CreateBindings, and the text is set in Localize. Each
 * of these overrides calls the base implementation before adding its own work.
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
	/// <summary>
	/// The Register attribute gives the class its Java-side name, so layout XML and the Android
	/// runtime can refer to it by that name.
	/// </summary>
	[global::Android.Runtime.Register("ctrader.SymbolInfoLeverageCardView")]
	public class SymbolInfoLeverageCardView
	: BindableView<SymbolInfoLeverageCardView, ISymbolOverviewLeverageCardViewModel>
	{
		private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.ctrader_view_card_base_card_title_text_view);
		private DecoratedRecyclerView SymbolInfoLeveragesRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.ctrader_symbol_info_card_leverage_content_recycler);
		public SymbolInfoLeverageCardView(Context context)
			: this(context, null)
		{
		}
		/// <summary>
		/// Android's layout inflater uses this two-argument constructor; the one-argument form
		/// forwards with null attributes.
		/// </summary>
		public SymbolInfoLeverageCardView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}
		protected override int LayoutId => Resource.Layout.ctrader_view_card_symbol_leverage;
		protected override void CreateBindings(BindingDescriptionSet<SymbolInfoLeverageCardView, ISymbolOverviewLeverageCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			// The header and item holder factories are attached before Tiers is bound, so both
			// kinds of row can be built once items arrive.
			SymbolInfoLeveragesRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new SymbolInfoLeverageHeaderViewHolderCreator(itemView, context))
				.SetViewHolderCreator((itemView, context) => new SymbolInfoLeverageItemViewHolderCreator(itemView, context));
			bindingSet.BindItemsSource(SymbolInfoLeveragesRecyclerView, model => model.Tiers);
		}
		protected override void Localize()
		{
			base.Localize();
			CardTitleTextView.Text = MobileStrings.Leverage;
		}
	}
}
