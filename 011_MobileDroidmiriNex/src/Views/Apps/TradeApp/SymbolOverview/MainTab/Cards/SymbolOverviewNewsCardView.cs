/*
 * Shows a symbol overview card for the economic calendar and also defines a row holder for symbol
 * property lists. The card inflates the layout named by LayoutId. It hands MainNewsInfoViewModel
 * to an embedded NewsInfoView as that view's data context and routes the whole card's click to
 * ShowDetailsCommand. The see-more button runs MoreEventsCommand. Localize sets the title and
 * button text from localized strings. The row holder binds a property's header and value text from
 * the Value of its Header and ValueSource.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Symbols.Info;
using Google.Android.Material.Card;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Register fixes the Java class name Android sees for this view, so layout XML that references
    /// the view must use exactly this name.
    /// </summary>
    [Register("ctrader.SymbolOverviewNewsCardView")]
    public sealed class SymbolOverviewNewsCardView : BindableView<SymbolOverviewNewsCardView, ISymbolOverviewNewsCardViewModel>
	{
        /// <summary>
        /// Passes null attributes, so that code can create the card without an XML attribute set.
        /// </summary>
        public SymbolOverviewNewsCardView(Context context) : base(context, null)
        {
        }

        public SymbolOverviewNewsCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId
        {
            get { return Resource.Layout.SymbolOverview_News_CardView; }
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<SymbolOverviewNewsCardView, ISymbolOverviewNewsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The nested NewsInfoView gets the child view model as its whole data context instead
            // of having its fields bound here. The card's click and its enabled state are both
            // tied to ShowDetailsCommand through BindClickAndEnability.
            bindingSet.BindDataContext(NewsInfoView, vm => vm.MainNewsInfoViewModel)
                .BindClickAndEnability(MaterialCardView, vm => vm.ShowDetailsCommand)
                .BindClick(SeeMoreButton, vm => vm.MoreEventsCommand);
        }

        protected override void Localize()
        {
            base.Localize();

            CardTitleTextView.Text = MobileStrings.EconomicCalendar;
            SeeMoreButton.Text = MobileStrings.MoreEvents;
        }

        private NewsInfoView NewsInfoView => FindViewById<NewsInfoView>(Resource.Id.NewsInfoView);
        private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.CardTitleTextView);
        private Button SeeMoreButton => FindViewById<Button>(Resource.Id.SeeMoreButton);
        private MaterialCardView MaterialCardView => FindViewById<MaterialCardView>(Resource.Id.MaterialCardView);
    }
	/// <summary>
	/// A row holder for one symbol property. It is declared in this file but is not used by the
	/// news card.
	/// </summary>
	public class SymbolInfoPropertyItemViewHolder : BaseRecyclerViewHolder<ISymbolPropertyViewModel>
    {
        public SymbolInfoPropertyItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<ISymbolPropertyViewModel>, ISymbolPropertyViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Both bindings read the Value of a member rather than the member itself. The value
            // text lands in the view with the ValueListTextView id, which the trade-statistics row
            // also uses.
            bindingSet.BindText(TitleTextView, viewModel => viewModel.Header.Value)
                .BindText(ValueTextView, viewModel => viewModel.ValueSource.Value);
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
        private TextView ValueTextView => FindViewById<TextView>(Resource.Id.ValueListTextView);
    }
}
