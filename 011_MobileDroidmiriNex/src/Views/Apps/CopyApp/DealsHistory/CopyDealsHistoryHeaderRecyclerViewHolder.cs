/*
 * Puts localized column titles into the header row of the copy deals history list. The holder
 * binds no data and only sets text when Localize runs. Each view property calls FindViewById on
 * every access, so views are looked up again rather than cached.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Common.Domain.Application;
using Mobile.ViewModels.Localization;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.DealsHistory
{
    public class CopyDealsHistoryHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        private TextView ColumnHeaderSymbol => FindViewById<TextView>(Resource.Id.column_header_symbol);
        private TextView ColumnHeaderSide => FindViewById<TextView>(Resource.Id.column_header_side);
        private TextView ColumnHeaderSize => FindViewById<TextView>(Resource.Id.column_header_size);
        private TextView ColumnHeaderNetPl => FindViewById<TextView>(Resource.Id.column_header_net_pl);
        private TextView ColumnHeaderOpeningTime => FindViewById<TextView>(Resource.Id.column_header_opening_time);
        private TextView ColumnHeaderClosingTime => FindViewById<TextView>(Resource.Id.column_header_closing_time);

        public CopyDealsHistoryHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The symbol title comes from the broker-specific strings provider, resolved from the
            // root container on each call, while the other titles are static MobileStrings values.
            ColumnHeaderSymbol.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            ColumnHeaderSide.Text = MobileStrings.Side;
            ColumnHeaderSize.Text = MobileStrings.Size;
            ColumnHeaderNetPl.Text = MobileStrings.NetPL;

            // The time columns may be absent from the layout, in which case FindViewById returns
            // null; the row holder guards its time cells the same way.
            if (ColumnHeaderOpeningTime != null)
            {
                ColumnHeaderOpeningTime.Text = MobileStrings.OpeningTime;
            }

            if (ColumnHeaderClosingTime != null)
            {
                ColumnHeaderClosingTime.Text = MobileStrings.ClosingTime;
            }
        }
    }
}
