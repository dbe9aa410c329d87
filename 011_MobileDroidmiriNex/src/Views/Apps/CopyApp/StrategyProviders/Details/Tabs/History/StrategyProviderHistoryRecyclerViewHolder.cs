/*
 * Binds one deal of the strategy provider history to a list row. The row shows a side icon, the
 * symbol name, the size, the net profit and loss and, when the layout has them, the opening and
 * closing times. All bindings are declared once in CreateBindings against the deal view model. Net
 * profit and loss drives both the text and its colour. The time bindings are created only for
 * views found in the inflated layout, the same test the header holder uses for its titles, so rows
 * and header stay column-aligned.
 */
using Android.Widget;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.ValueSources;
using Android.Views;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    public class StrategyProviderHistoryRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderDealViewModel>
    {
        public StrategyProviderHistoryRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderDealViewModel>, IStrategyProviderDealViewModel> bindingSet)
        {
            // The base bindings are added first so that anything BaseRecyclerViewHolder sets up is
            // kept alongside these.
            base.CreateBindings(view, bindingSet);

            // Side is not shown as text; TradeSideToImageIdConverter maps it to a drawable
            // resource id, and BindImageResourceFromId sets the image from that id.
            bindingSet.BindImageResourceFromId(TradeSideImageView, vm => vm.Side, TradeSideToImageIdConverter.Instance);
            bindingSet.BindText(SymbolNameTextView, vm => vm.SymbolName);
            bindingSet.BindText(SizeTextView, vm => vm.Size, DecimalToStringConverter.Instance);
            bindingSet.BindText(NetPlTextView, vm => vm.NetPL, DecimalToStringConverter.Instance);
            // Text and colour are bound to the same NetPL property. A new
            // ValueSignToColorConverter is built per holder because it takes this holder's own
            // view.
            bindingSet.BindTextColor(NetPlTextView, vm => vm.NetPL, new ValueSignToColorConverter(NetPlTextView));

            // The null check runs once, when bindings are created, so a layout without this view
            // simply has no time binding.
            if (OpeningTimeTextView != null)
            {
                // The binding targets OpeningTime.Value, the inner value, and formats it through
                // NullableDateTimeToStringConverter; ClosingTime below is handled the same way.
                bindingSet.BindText(OpeningTimeTextView, vm => vm.OpeningTime.Value, NullableDateTimeToStringConverter.Instance);
            }

            if (ClosingTimeTextView != null)
            {
                bindingSet.BindText(ClosingTimeTextView, vm => vm.ClosingTime.Value, NullableDateTimeToStringConverter.Instance);
            }
        }

        /// <summary>
        /// Like the other view properties, this one looks the view up anew on every access.
        /// </summary>
        private TextView SymbolNameTextView => FindViewById<TextView>(2131233572);

        private ImageView TradeSideImageView => FindViewById<ImageView>(2131233573);

        private TextView SizeTextView => FindViewById<TextView>(2131233571);

        private TextView NetPlTextView => FindViewById<TextView>(2131233569);

        private TextView OpeningTimeTextView => FindViewById<TextView>(2131233570);

        private TextView ClosingTimeTextView => FindViewById<TextView>(2131233568);
    }
}
