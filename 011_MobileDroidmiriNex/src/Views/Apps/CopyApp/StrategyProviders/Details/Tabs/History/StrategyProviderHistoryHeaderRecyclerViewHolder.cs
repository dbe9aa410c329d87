/*
 * Fills the column titles of the history list with localized text and creates no bindings. Four
 * titles are always set, and the symbol title comes from a provider resolved at run time. The
 * opening-time and closing-time titles are set only when the inflated layout contains those views.
 * The deal row holder checks the same two views, so a layout without them has neither the headers
 * nor the values.
 */
using Android.Widget;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Localization;
using Android.Views;
using AndroidX.Core.View;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    public class StrategyProviderHistoryHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        public StrategyProviderHistoryHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Unlike the other titles, this one comes from IBrokerSpecificStringsProvider rather
            // than MobileStrings, and it is resolved through RootResolver on every Localize call.
            ColumnHeaderSymbol.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            ColumnHeaderSide.Text = MobileStrings.Side;
            ColumnHeaderSize.Text = MobileStrings.Size;
            ColumnHeaderNetPl.Text = MobileStrings.NetPL;

            // FindViewById returns null when the layout lacks the view, so these two columns are
            // optional; the four titles above have no check and need their views present.
            if (ColumnHeaderOpeningTime != null)
            {
                ColumnHeaderOpeningTime.Text = MobileStrings.OpeningTime;
            }

            if (ColumnHeaderClosingTime != null)
            {
                ColumnHeaderClosingTime.Text = MobileStrings.ClosingTime;
            }
        }

        /// <summary>
        /// Each title property searches the item view again on every access.
        /// </summary>
        private TextView ColumnHeaderSymbol => FindViewById<TextView>(2131233567);

        private TextView ColumnHeaderSide => FindViewById<TextView>(2131231757);

        private TextView ColumnHeaderSize => FindViewById<TextView>(2131233566);

        private TextView ColumnHeaderNetPl => FindViewById<TextView>(2131233564);

        private TextView ColumnHeaderOpeningTime => FindViewById<TextView>(2131233565);

        private TextView ColumnHeaderClosingTime => FindViewById<TextView>(2131233563);
    }
}
