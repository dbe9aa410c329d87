/*
 * Sets the column titles of the positions list header. The row has no data bindings, and all its
 * work happens in Localize. The symbol and profit titles come from a broker-specific strings
 * provider resolved through RootResolver. The size, side, price and entry time titles come from
 * MobileStrings. Each header view is looked up and null-checked separately, so a layout that omits
 * a column simply skips that title.
 */
using Android.Views;
using Android.Widget;
using Core.BrokerConfiguration;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class PositionsHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IPositionsTabViewModel>
    {
        public PositionsHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The provider is resolved once per Localize call and shared by the symbol and profit
            // titles.
            var brokerSpecificLocalizedStrings =
                RootResolver.Instance.Resolve<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>();

            var symbolTextView = view.FindViewById<TextView>(Resource.Id.positions_header_symbol_text_view);

            // Skipped when the current header layout has no symbol column.
            if (symbolTextView != null)
            {
                symbolTextView.Text = brokerSpecificLocalizedStrings.Symbol;
            }

            var sizeTextView = view.FindViewById<TextView>(Resource.Id.positions_header_size_text_view);

            if (sizeTextView != null)
            {
                sizeTextView.Text = LocalizedStrings.MobileStrings.Size;
            }

            var sideTextView = view.FindViewById<TextView>(Resource.Id.positions_header_side_text_view);

            if (sideTextView != null)
            {
                sideTextView.Text = LocalizedStrings.MobileStrings.Side;
            }

            var profitTextView = view.FindViewById<TextView>(Resource.Id.positions_header_profit_text_view);

            if (profitTextView != null)
            {
                // The profit title is taken from the broker-specific provider rather than
                // MobileStrings, unlike the size, side, price and entry time titles.
                profitTextView.Text = brokerSpecificLocalizedStrings.PositionProfitTitle;
            }

            var priceTextView = view.FindViewById<TextView>(Resource.Id.positions_header_price_text_view);

            if (priceTextView != null)
            {
                priceTextView.Text = LocalizedStrings.MobileStrings.Price;
            }

            var entryTimeTextView = view.FindViewById<TextView>(Resource.Id.positions_header_entry_time_text_view);

            if (entryTimeTextView != null)
            {
                entryTimeTextView.Text = LocalizedStrings.MobileStrings.EntryTime;
            }
        }
    }
}
