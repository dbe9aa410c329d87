/*
 * Fills the copy-positions list header's column titles with localized text. It binds nothing and
 * only sets texts when Localize runs.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Localization;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Positions
{
    public sealed class CIdPositionRecyclerViewHeader : BaseRecyclerViewHolder
    {
        public CIdPositionRecyclerViewHeader(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }
        
        /// <summary>
        /// Each property looks its view up by resource id on every access rather than caching it.
        /// </summary>
        private TextView SymbolNameTextView => FindViewById<AppCompatTextView>(2131231473);
        /// <summary>
        /// Though named for an image, this header column is a text view and receives the Side
        /// caption.
        /// </summary>
        private TextView TradeSideImageView => FindViewById<AppCompatTextView>(2131231474);
        private TextView SizeTextView => FindViewById<AppCompatTextView>(2131231472);
        private TextView ProfitTextView => FindViewById<AppCompatTextView>(2131231471);
        private TextView PriceTextView => FindViewById<AppCompatTextView>(2131231470);
        private TextView EntryTimeTextView => FindViewById<AppCompatTextView>(2131231469);
        
        protected override void Localize(View view)
        {
            base.Localize(view);

            // The symbol caption comes from the broker-specific strings provider, resolved at call
            // time, rather than from the shared mobile strings.
            SymbolNameTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            SizeTextView.Text = LocalizedStrings.MobileStrings.Size;
            TradeSideImageView.Text = LocalizedStrings.MobileStrings.Side;
            ProfitTextView.Text = LocalizedStrings.MobileStrings.NetPL;
            
            // The price and entry-time columns exist only in some layouts, so their captions are
            // set only when the view is found.
            if (PriceTextView != null)
            {
                PriceTextView.Text = LocalizedStrings.MobileStrings.Price;
            }
            
            if (EntryTimeTextView != null)
            {
                EntryTimeTextView.Text = LocalizedStrings.MobileStrings.EntryTime;
            }
        }
    }
}
