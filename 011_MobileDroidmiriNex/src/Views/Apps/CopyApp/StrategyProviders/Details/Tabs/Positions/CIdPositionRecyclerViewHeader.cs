/*
 * Puts localized captions on the column labels of the positions list header row. The symbol
 * caption comes from a broker-specific strings provider, and the other captions come from the
 * shared mobile string table. The holder keeps no state of its own beyond the views it looks up.
 */
using Android.Views;
using Android.Widget;
using Android.Content;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Localization;
using Common.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
    public sealed class CIdPositionRecyclerViewHeader : BaseRecyclerViewHolder
    {
        #region Child views

        /// <summary>
        /// Each of these expression-bodied properties runs FindViewById again on every access and
        /// does not cache the view, so a label read twice is looked up twice.
        /// </summary>
        private TextView SymbolNameTextView => FindViewById<AndroidX.AppCompat.Widget.AppCompatTextView>(Resource.Id.recyclerViewHeader_symbolNameTextView);

        private TextView TradeSideImageView => FindViewById<AndroidX.AppCompat.Widget.AppCompatTextView>(Resource.Id.recyclerViewHeader_tradeSizeTextView);

        private TextView SizeTextView => FindViewById<AndroidX.AppCompat.Widget.AppCompatTextView>(Resource.Id.recyclerViewHeader_sizeTextView);

        private TextView ProfitTextView => FindViewById<AndroidX.AppCompat.Widget.AppCompatTextView>(Resource.Id.recyclerViewHeader_profitTextView);

        private TextView PriceTextView => FindViewById<AndroidX.AppCompat.Widget.AppCompatTextView>(Resource.Id.recyclerViewHeader_priceTextView);

        private TextView EntryTimeTextView => FindViewById<AndroidX.AppCompat.Widget.AppCompatTextView>(Resource.Id.recyclerViewHeader_entryTimeTextView);

        #endregion

        public CIdPositionRecyclerViewHeader(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The provider is resolved through RootResolver on every Localize call, so the
            // registered IBrokerSpecificStringsProvider decides the wording of the symbol column.
            SymbolNameTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            SizeTextView.Text = Mobile.LocalizedStrings.MobileStrings.Size;
            TradeSideImageView.Text = Mobile.LocalizedStrings.MobileStrings.Side;
            ProfitTextView.Text = Mobile.LocalizedStrings.MobileStrings.NetPL;
            // Only the price and entry-time labels are null-checked; when their lookup yields
            // null, those captions are skipped and the other columns are still localized.
            if (PriceTextView != null)
            {
                PriceTextView.Text = Mobile.LocalizedStrings.MobileStrings.Price;
            }
            if (EntryTimeTextView != null)
            {
                EntryTimeTextView.Text = Mobile.LocalizedStrings.MobileStrings.EntryTime;
            }
        }
    }
}
