/*
 * Binds one row of the positions list for an aggregated position view model. The row shows symbol
 * name, size, side icon, net profit and, when the layout has them, price and entry time. Tapping
 * anywhere on the row runs the toggle command. IsExpanded drives the expand icon's image and
 * opacity, and switches the font family of every bound text field. The close icon runs different
 * commands for a single tap and a double tap. All child views are looked up by resource id on each
 * access, and the price and entry time views are optional.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Core.BrokerConfiguration;
using Core.GuiSettings;
using Common.Domain.Application;
using Common.Domain.Trading.Positions;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class PositionsGroupRecyclerViewHolder : BaseRecyclerViewHolder<IAggregatedPositionViewModel>
    {
        public PositionsGroupRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IAggregatedPositionViewModel>, IAggregatedPositionViewModel> bindingSet)
        {
            // The whole item view is the click target, so a tap anywhere on the row toggles
            // expansion, not only a tap on the icon.
            bindingSet.BindClickAndEnability(view, vm => vm.ToggleIsExpandedCommand)
                .BindDrawableId(ExpandImageView, vm => vm.IsExpanded, IsExpandedToImageIdConverter.Instance);

            // A second binding on the same icon maps IsExpanded to its Alpha through a converter,
            // alongside the drawable swap above.
            bindingSet.BindProperty(ExpandImageView, v => v.Alpha, vm => vm.IsExpanded, IsExpandedToOpacityConverter.Instance);

            // BindText returns a set that is reused to attach the font-family binding to the same
            // text view.
            var symbolNameTextViewBindingDescriptionSet = bindingSet.BindText(AggregatedSymbolNameTextView, vm => vm.SymbolName);
            symbolNameTextViewBindingDescriptionSet.BindIsSelectedFontFamily(AggregatedSymbolNameTextView, vm => vm.IsExpanded);

            // The binding path goes through FormattedSize.Value, so the text follows that nested
            // property.
            var sizeTextViewBindingDescriptionSet = bindingSet.BindText(SizeTextView, vm => vm.FormattedSize.Value);
            sizeTextViewBindingDescriptionSet.BindIsSelectedFontFamily(SizeTextView, vm => vm.IsExpanded);

            bindingSet.BindImageResourceFromId(SideImageView, vm => vm.Side, TradeSideToImageIdConverter.Instance);

            // The colour converter is built with the profit text view itself, and NetProfitSign
            // chooses the colour while NetProfit supplies the text.
            var netProfitTextViewBindingDescriptionSet = bindingSet.BindText(ProfitTextView, vm => vm.NetProfit)
                .BindTextColor(ProfitTextView, vm => vm.NetProfitSign, new ProfitSignToColorConverter(ProfitTextView));

            netProfitTextViewBindingDescriptionSet.BindIsSelectedFontFamily(ProfitTextView, vm => vm.IsExpanded);

            // Some layouts for this row have no price view, so the binding is created only when
            // FindViewById finds one.
            if (PriceTextView != null)
            {
                var priceTextViewBindingDescriptionSet = bindingSet.BindText(PriceTextView, vm => vm.Price, DecimalToStringConverter.Instance);
                priceTextViewBindingDescriptionSet.BindIsSelectedFontFamily(PriceTextView, vm => vm.IsExpanded);
            }

            if (EntryTimeTextView != null)
            {
                // The format string renders the entry time as hours:minutes followed by
                // day.month.four-digit year.
                var entryTimeTextViewBindingDescriptionSet = bindingSet.BindText(EntryTimeTextView, vm => vm.EntryTime, ValueToFormattedStringOrDashConverter.Instance, "{0:HH:mm dd.MM.yyyy}");
                entryTimeTextViewBindingDescriptionSet.BindIsSelectedFontFamily(EntryTimeTextView, vm => vm.IsExpanded);
            }

            // The same close icon gets a single-click binding and a separate double-click binding,
            // each with its own command.
            bindingSet.BindSingleClickAndEnability(CloseButtonImageView, vm => vm.CloseSingleTapCommand);
            bindingSet.BindDoubleClick(CloseButtonImageView, vm => vm.CloseDoubleTapCommand);
        }

        private ImageView ExpandImageView => FindViewById<ImageView>(Resource.Id.aggregated_position_expand_button);
        private TextView AggregatedSymbolNameTextView => FindViewById<TextView>(Resource.Id.aggregated_position_symbol_name_text_view);
        private TextView SizeTextView => FindViewById<TextView>(Resource.Id.aggregated_position_size_text_view);
        private ImageView SideImageView => FindViewById<ImageView>(Resource.Id.aggregated_position_side_image_view);
        private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.aggregated_position_profit_text_view);
        /// <summary>
        /// These two lookups can return null when the inflated layout lacks the view, which is why
        /// their bindings are guarded.
        /// </summary>
        private TextView PriceTextView => FindViewById<TextView>(Resource.Id.aggregated_position_price_text_view);
        private TextView EntryTimeTextView => FindViewById<TextView>(Resource.Id.aggregated_position_entry_time_text_view);
        private ImageView CloseButtonImageView => FindViewById<ImageView>(Resource.Id.aggregated_position_close_button);
    }
}
