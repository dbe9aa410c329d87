/*
 * Shows one position from an IPositionViewModel as a list row. The constructor optionally recolors
 * the row, and CreateBindings ties each child view to a view-model value or command through the
 * fluent binding set. Symbol state and trade side become image resources through converters.
 * Profit gets both text and a sign-based color. Price and entry time are bound only when the
 * layout contains those views, and the close icon and the whole row are tied to commands.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class PositionsRecyclerViewHolder : BaseRecyclerViewHolder<IPositionViewModel>
    {
        public PositionsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, bool useDeeperBackgroundColor)
            : base(itemView, context)
        {
            // The surface-1 background is applied only when the flag is set; otherwise the row
            // keeps the background from its layout.
            if (useDeeperBackgroundColor)
                itemView.SetSurface1BackgroundColor();
        }
        
        /// <summary>
        /// Each getter calls FindViewById on every access instead of caching the view, so reading
        /// the same property again repeats the lookup.
        /// </summary>
        private ImageView SymbolStatusImageView => FindViewById<ImageView>(2131233188);
        private TextView SymbolNameTextView => FindViewById<TextView>(2131233189);
        private TextView SizeTextView => FindViewById<TextView>(2131233187);
        private ImageView SideImageView => FindViewById<ImageView>(2131233186);
        private TextView ProfitTextView => FindViewById<TextView>(2131233185);
        private TextView LandscapeOrientationPriceTextView => FindViewById<TextView>(2131233183);
        private TextView LandscapeOrientationEntryTimeTextView => FindViewById<TextView>(2131233182);
        private ImageView CloseButtonImageView => FindViewById<ImageView>(2131233181);

        protected override void CreateBindings(
            View view,
            Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IPositionViewModel>, IPositionViewModel> bindingSet)
        {
            // ProfitTextView gets two bindings, text from NetProfit and color from NetProfitSign.
            // Its color converter is built per holder around the view itself, while the other
            // converters are shared Instance objects.
            bindingSet
                .BindImageResourceFromId(SymbolStatusImageView, vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance)
                .BindText(SymbolNameTextView, vm => vm.SymbolName)
                .BindText(SizeTextView, vm => vm.FormattedSize.Value)
                .BindImageResourceFromId(SideImageView, vm => vm.Side, TradeSideToImageIdConverter.Instance)
                .BindText(ProfitTextView, vm => vm.NetProfit)
                .BindTextColor(ProfitTextView, vm => vm.NetProfitSign, new ProfitSignToColorConverter(ProfitTextView));

            // Each of these two bindings is added only when the lookup returns a view, so a layout
            // without these views gets no binding for them.
            if (LandscapeOrientationPriceTextView != null)
                bindingSet.BindText(LandscapeOrientationPriceTextView, vm => vm.Price, DecimalToStringConverter.Instance);

            // EntryTime is cast to object so the converter can apply the format string, which
            // renders hours:minutes followed by day.month.year.
            if (LandscapeOrientationEntryTimeTextView != null)
                bindingSet.BindText(LandscapeOrientationEntryTimeTextView, vm => (object)vm.EntryTime.Value,
                    ValueToFormattedStringOrDashConverter.Instance,
                    "{0:HH:mm dd.MM.yyyy}");

            // The close icon has separate single-tap and double-tap commands, and its enabled
            // state follows the single-tap command. Tapping the row itself runs
            // ShowPositionDetailsCommand, and the row's enabled state follows that command.
            bindingSet
                .BindSingleClickAndEnability(CloseButtonImageView, vm => vm.CloseSingleTapCommand)
                .BindDoubleClick(CloseButtonImageView, vm => vm.CloseDoubleTapCommand)
                .BindClickAndEnability(view, vm => vm.ShowPositionDetailsCommand);
        }
    }
}
