/*
 * Shows an economic-calendar card that hosts a nested news view for the main event and offers two
 * actions. The nested NewsInfoView gets MainNewsInfoViewModel as its own data context, so its
 * contents are bound by that view rather than here. Tapping the content container runs
 * ShowDetailsCommand, and the see-more button runs MoreEventsCommand and tracks whether that
 * command can execute. Localize sets the card title, the button caption and the loading caption.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using AndroidX.ConstraintLayout.Widget;
using CoreBinding = Mobile.Droid.miriNex.CoreBinding;
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	[global::Android.Runtime.Register("ctrader.SymbolInfoNewsCardView")]
	public class SymbolInfoNewsCardView
		: BindableView<SymbolInfoNewsCardView, ISymbolOverviewNewsCardViewModel>
	{
		/// <summary>
		/// Each of these properties calls FindViewById on every access, so no lookup result is
		/// cached between calls.
		/// </summary>
		private NewsInfoView NewsInfoView => FindViewById<NewsInfoView>(Resource.Id.ctrader_symbol_info_card_news_news_view);
		private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.ctrader_symbol_info_card_news_card_title);
		private Button SeeMoreButton => FindViewById<Button>(Resource.Id.ctrader_symbol_info_card_news_content_button_see_more);
		private TextView LoadingTextView => FindViewById<TextView>(Resource.Id.ctrader_symbol_info_card_news_content_loading_label);
		private ConstraintLayout ClickableConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.ctrader_symbol_info_card_news_content_container);

		public SymbolInfoNewsCardView(Context context)
			: this(context, null)
		{
		}
		public SymbolInfoNewsCardView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.ctrader_view_card_symbol_news;

		protected override void CreateBindings(BindingDescriptionSet<SymbolInfoNewsCardView, ISymbolOverviewNewsCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			bindingSet.BindDataContext(NewsInfoView, vm => vm.MainNewsInfoViewModel)
				.BindClickAndEnability(SeeMoreButton, vm => vm.MoreEventsCommand)
				.BindClick(ClickableConstraintLayout, vm => vm.ShowDetailsCommand);
		}
		protected override void Localize()
		{
			base.Localize();
			CardTitleTextView.Text = MobileStrings.EconomicCalendar;
			SeeMoreButton.Text = MobileStrings.MoreEvents;
			// Only the loading caption's text is set here; this card binds no visibility for it.
			LoadingTextView.Text = MobileStrings.Loading;
		}
	}
}
