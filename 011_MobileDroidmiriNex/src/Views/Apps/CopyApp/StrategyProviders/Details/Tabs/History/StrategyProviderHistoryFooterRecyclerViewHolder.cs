/*
 * Shows the realized profit and loss total for the history tab as one line of text under a
 * localized caption. The value is bound to the tab view model, and the caption is set once when
 * the holder is localized.
 */
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History;
using Mobile.ViewModels.Converters;
using Core.Binding.BindingContext;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    public class StrategyProviderHistoryFooterRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderHistoryTabViewModel>
    {
        public StrategyProviderHistoryFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderHistoryTabViewModel>, IStrategyProviderHistoryTabViewModel> bindingSet)
        {
            // The binding reads RealizedPL.Value, the inner value and not the RealizedPL wrapper,
            // and DecimalToStringConverter turns that decimal into the displayed text.
            bindingSet.BindText(RealizedPlTextView, model => model.RealizedPL.Value, DecimalToStringConverter.Instance);
            // The same value drives the colour, so text and colour stay in step; the converter
            // maps the sign to a colour of the view's theme.
            bindingSet.BindTextColor(RealizedPlTextView, vm => vm.RealizedPL.Value, new ValueSignToColorConverter(RealizedPlTextView));
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The caption does not depend on the model, so it is assigned in Localize rather than
            // bound.
            RealizedPlCaptionTextView.Text = MobileStrings.RealizedPL;
        }

        /// <summary>
        /// Each access calls FindViewById again on the item view; nothing is cached.
        /// </summary>
        private TextView RealizedPlCaptionTextView => FindViewById<TextView>(2131233561);

        private TextView RealizedPlTextView => FindViewById<TextView>(2131233562);
    }
}
