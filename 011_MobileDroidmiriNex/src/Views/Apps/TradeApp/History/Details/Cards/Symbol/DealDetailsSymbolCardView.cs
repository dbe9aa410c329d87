/*
 * Shows a deal's symbol section: symbol name, description, and opening and closing direction. Most
 * text, including the card title and the name and description titles, comes from the view model
 * through bindings. Localize only sets the two direction titles. The closing direction title and
 * value are shown or hidden together by one flag.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.DealDetails.Symbol;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Core.Binding.Bindings;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Symbol
{
    /// <summary>
    /// Registers the Java peer under the prefixed class name so layout XML can reference it.
    /// </summary>
    [Register("ctrader." + nameof(DealDetailsSymbolCardView))]
    public class DealDetailsSymbolCardView : BindableView<DealDetailsSymbolCardView, IDealDetailsSymbolCardViewModel>
    {
        /// <summary>
        /// This is the inflation constructor signature; the null default permits construction from
        /// code.
        /// </summary>
        public DealDetailsSymbolCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// The ids used by the lookups below must exist in this layout resource.
        /// </summary>
        protected override int LayoutId => Resource.Layout.DealDetailsSymbolCardView;

        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.SymbolCardTitleLabel);
        private TextView SymbolNameTitleView => FindViewById<TextView>(Resource.Id.SymbolTitleLabel);
        private TextView SymbolNameValueTextView => FindViewById<TextView>(Resource.Id.SymbolValueTextView);
        private TextView SymbolDescriptionTitleTextView => FindViewById<TextView>(Resource.Id.SymbolDescriptionTitleLabel);
        private TextView SymbolDescriptionValueTextView => FindViewById<TextView>(Resource.Id.SymbolDescriptionValueTextView);
        private TextView OpeningDirectionTitleTextView => FindViewById<TextView>(Resource.Id.OpeningDirectionValueTitleLabel);
        private TextView OpeningDirectionValueTextView => FindViewById<TextView>(Resource.Id.OpeningDirectionValueTextView);
        /// <summary>
        /// The closing direction views are found under the LotsDirection ids. Search the layout for
        /// those ids, not for ClosingDirection.
        /// </summary>
        private TextView ClosingDirectionTitleTextView => FindViewById<TextView>(Resource.Id.LotsDirectionValueTitleLabel);
        private TextView ClosingDirectionValueTextView => FindViewById<TextView>(Resource.Id.LotsDirectionValueTextView);

        protected override void CreateBindings(BindingDescriptionSet<DealDetailsSymbolCardView, IDealDetailsSymbolCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(SymbolNameValueTextView,
                model => model.SymbolName);

            bindingSet.BindText(SymbolDescriptionValueTextView,
                model => model.SymbolDescription);

            bindingSet.BindText(OpeningDirectionValueTextView,
                model => model.OpeningDirection);

            bindingSet.BindText(ClosingDirectionValueTextView,
                model => model.ClosingDirection);

            // The card title and the symbol name title are both bound to SymbolNameTitle, so they
            // always show the same text.
            bindingSet.BindText(CardTitleView,
                model => model.SymbolNameTitle);

            bindingSet.BindText(SymbolNameTitleView,
                model => model.SymbolNameTitle);

            bindingSet.BindText(SymbolDescriptionTitleTextView,
                model => model.SymbolDescriptionTitle);

            // This card has no group, so the title and the value are bound separately to the same
            // flag. Both bindings must stay in place for the row to hide as a whole.
            bindingSet.BindVisibility(ClosingDirectionTitleTextView,
                model => model.IsClosingDirectionVisible);

            bindingSet.BindVisibility(ClosingDirectionValueTextView,
                model => model.IsClosingDirectionVisible);
        }

        /// <summary>
        /// Only the direction titles are fixed text. The other titles come from bindings and are
        /// not touched here.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            OpeningDirectionTitleTextView.Text = MobileStrings.DealDetails_OpeningDirection;
            ClosingDirectionTitleTextView.Text = MobileStrings.DealDetails_ClosingDirection;
        }
    }
}
