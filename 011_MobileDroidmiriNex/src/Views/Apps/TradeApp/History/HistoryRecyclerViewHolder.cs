/*
 * Binds one deal row of the trade history list to an IDealViewModel. Converters turn the symbol
 * state and trade side into icons, and turn net P/L into formatted text and a sign-based colour.
 * The row also shows the symbol name, size, and the opening and closing times when the layout has
 * those views. Clicking the row runs the deal-details command.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class HistoryRecyclerViewHolder : BaseRecyclerViewHolder<IDealViewModel>
    {
        public HistoryRecyclerViewHolder(View itemView, CoreBinding.Binding.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IDealViewModel>, IDealViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var stateIcon = view.FindViewById<ImageView>(Resource.Id.State);
            var sideIcon = view.FindViewById<ImageView>(Resource.Id.Side);

            bindingSet
                .BindImageResourceFromId(stateIcon, vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance)
                .BindImageResourceFromId(sideIcon, vm => vm.Side, TradeSideToImageIdConverter.Instance);

            // This TextView gets both a text binding and a colour binding from NetPL. The colour
            // converter is constructed with this view, so each holder gets its own converter
            // instead of sharing an Instance.
            var netPnLTextView = view.FindViewById<TextView>(Resource.Id.PnL);

            bindingSet
                .BindText(view.FindViewById<TextView>(Resource.Id.SymbolName), vm => vm.SymbolName)
                .BindText(view.FindViewById<TextView>(Resource.Id.Size), vm => vm.FormattedSize.Value)
                .BindText(netPnLTextView, vm => vm.NetPL, DecimalToStringConverter.Instance)
                .BindTextColor(netPnLTextView, vm => vm.NetPL, new ValueSignToColorConverter(netPnLTextView));

            var openingTime = view.FindViewById<TextView>(Resource.Id.OpeningTime);

            // FindViewById returns null when the layout has no such id, and the binding is
            // skipped. Row layouts without time columns can still use this holder.
            if (openingTime != null)
            {
                bindingSet
                    .BindText(openingTime, vm => vm.OpeningTime.Value, NullableDateTimeToStringConverter.Instance);
            }

            var closingTime = view.FindViewById<TextView>(Resource.Id.ClosingTime);

            if (closingTime != null)
            {
                bindingSet
                    .BindText(closingTime, vm => vm.ClosingTime.Value, NullableDateTimeToStringConverter.Instance);
            }

            // Ties both the row's click and its enabled state to ShowDealDetailsCommand.
            bindingSet.BindClickAndEnability(view, vm => vm.ShowDealDetailsCommand);
        }
    }
}
