/*
 * Shows realized profit/loss figures and a filter description as a footer row of a history list,
 * binding every view to the shared HistoryTabViewModelBase. CreateBindings wires the values, their
 * sign-based colors, and captions and visibility that depend on the tab type. Localize fills the
 * one caption that has no text binding.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class HistoryFooterRecyclerViewHolder : BaseRecyclerViewHolder<HistoryTabViewModelBase>
    {
        /// <summary>
        /// Each access calls FindViewById again, because expression-bodied properties are not
        /// cached.
        /// </summary>
        private TextView RealizedPlCaptionTextView => FindViewById<TextView>(Resource.Id.realizedPlCaptionTextView);
        private TextView RealizedPlTextView => FindViewById<TextView>(Resource.Id.realizedPlTextView);
        private TextView RealizedTotalPlCaptionTextView => FindViewById<TextView>(Resource.Id.realizedTotalPlCaptionTextView);
        private TextView RealizedTotalPlTextView => FindViewById<TextView>(Resource.Id.realizedTotalPlTextView);
        private TextView FilterDescriptionTextView => FindViewById<TextView>(Resource.Id.filterDescriptionTextView);

        public HistoryFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<HistoryTabViewModelBase>, HistoryTabViewModelBase> bindingSet)
        {
            // Both P/L amounts bind one-way through DecimalToStringConverter. Each color converter
            // is given its own target view.
            bindingSet.BindText(RealizedPlTextView, model => model.RealizedPL.Value, DecimalToStringConverter.Instance, null, null, BindingMode.OneWay)
                      .BindTextColor(RealizedPlTextView, vm => vm.RealizedPL.Value, new ValueSignToColorConverter(RealizedPlTextView))
                      .BindText(RealizedTotalPlTextView, model => model.RealizedTotalPL.Value, DecimalToStringConverter.Instance, null, null, BindingMode.OneWay)
                      .BindTextColor(RealizedTotalPlTextView, vm => vm.RealizedTotalPL.Value, new ValueSignToColorConverter(RealizedTotalPlTextView))
                      .BindText(RealizedPlCaptionTextView, vm => vm.TabsViewType, ScreenTypeToRealizedTotalPLCaptionTextConverter.Instance, null, null, BindingMode.Default)
                      .BindVisibility(RealizedTotalPlCaptionTextView, vm => vm.TabsViewType, EqualToVisibleNotEqualToGoneConverter.Instance, TabsViewType.History)
                      .BindVisibility(RealizedTotalPlTextView, vm => vm.TabsViewType, EqualToVisibleNotEqualToGoneConverter.Instance, TabsViewType.History)
                      .BindText(FilterDescriptionTextView, vm => vm.FilterDescriptionString);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The total caption is not text-bound in CreateBindings, so its text is set directly
            // here after the base localization runs.
            RealizedTotalPlCaptionTextView.Text = Mobile.LocalizedStrings.MobileStrings.HistoryTab_TotalRealizedPL;
        }
    }
}
