/*
 * Binds a footer row of the positions list to the positions tab view model. The row has one close
 * button. Its click, enabled state, text and visibility all follow the model through chained
 * bindings. Localize also writes the button's Text directly, so the binding and the localization
 * both target the same property.
 */
using Android.Views;
using Android.Widget;
using Core.BrokerConfiguration;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class PositionsFooterRecyclerViewHolder : BaseRecyclerViewHolder<IPositionsTabViewModel>
    {
        public PositionsFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        /// <summary>
        /// Expression-bodied, so every access calls FindViewById again rather than caching the
        /// button.
        /// </summary>
        private Button ClosePositionsButton => FindViewById<Button>(Resource.Id.positions_footer_close_button);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IPositionsTabViewModel>, IPositionsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The three bindings target the same button and are chained on the returned set. The
            // command drives click and enabled state, and two separate model properties drive the
            // label and whether the button is shown.
            bindingSet.BindClickAndEnability(ClosePositionsButton, model => model.ClosePositionsCommand)
                .BindText(ClosePositionsButton, model => model.ClosePositionsCommandText)
                .BindVisibility(ClosePositionsButton, model => model.IsClosePositionsCommandVisible);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // An ellipsis is appended to the localized string, so a value of "Close positions"
            // would appear as "Close positions...".
            ClosePositionsButton.Text = LocalizedStrings.MobileStrings.ClosePositions + "...";
        }
    }
}
