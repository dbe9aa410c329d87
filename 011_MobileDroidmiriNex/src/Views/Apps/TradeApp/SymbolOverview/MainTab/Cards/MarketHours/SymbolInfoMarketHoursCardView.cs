/*
 * A market hours card for the symbol overview screen with a localized title and holidays heading,
 * a list of trading sessions, a list of holidays and two futures rows for the last trade date and
 * the expiration date. OnLayoutReady gives each list its own view holder creator, so session rows
 * and holiday rows are built by different holder types. CreateBindings feeds both lists from the
 * view model, hands each futures row its value as a data context and hides a row when that value
 * is null. The holidays heading and list are shown or hidden together by the HasHolidays flag.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Symbols.Info;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours
{
    /// <summary>
    /// Register fixes the Java class name, so layout XML can refer to this view as
    /// mirinex.SymbolInfoMarketHoursCardView.
    /// </summary>
    [Android.Runtime.Register("mirinex.SymbolInfoMarketHoursCardView")]
    public sealed class SymbolInfoMarketHoursCardView : BindableView<SymbolInfoMarketHoursCardView, ISymbolOverviewMarketHoursCardViewModel>
    {
        public SymbolInfoMarketHoursCardView(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.SymbolInfoMarketHoursCardView;

        /// <summary>
        /// Each of these view properties calls FindViewById on every access, and none of the
        /// results are cached.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.SymbolInfoMarketHoursCardTitleTextView);

        private TextView HolidaysTextView => FindViewById<TextView>(Resource.Id.SymbolInfoMarketHoursCardHolidaysTextView);

        private DecoratedRecyclerView HoursRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.SymbolInfoMarketHoursCardHoursRecyclerView);

        private DecoratedRecyclerView HolidaysRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.SymbolInfoMarketHoursCardHolidaysRecyclerView);

        private MarketHoursFuturesRowView LastTradeDate => FindViewById<MarketHoursFuturesRowView>(Resource.Id.SymbolInfoMarketHoursCardLastTradeDate);

        private MarketHoursFuturesRowView ExpirationDate => FindViewById<MarketHoursFuturesRowView>(Resource.Id.SymbolInfoMarketHoursCardExpirationDate);

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            HoursRecyclerView.NotNull().SetViewHolderCreator((view, context) => new SymbolInfoTradingIntervalItemViewHolderCreator(view, context));
            HolidaysRecyclerView.NotNull().SetViewHolderCreator((view, context) => new SymbolInfoHolidayViewHolderCreator(view, context));
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolInfoMarketHoursCardView, ISymbolOverviewMarketHoursCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The same model property drives both the data context and the visibility of each
            // futures row, so a null date collapses the row instead of showing it empty.
            bindingSet
                .BindItemsSource(HoursRecyclerView, vm => vm.TradeSessions)
                .BindItemsSource(HolidaysRecyclerView, vm => vm.Holidays)
                .BindDataContext(LastTradeDate, vm => vm.LastTradeDate)
                .BindVisibility(LastTradeDate, vm => vm.LastTradeDate, NullToGoneNotNullToVisibleConverter.Instance!)
                .BindDataContext(ExpirationDate, vm => vm.ExpirationDate)
                .BindVisibility(ExpirationDate, vm => vm.ExpirationDate, NullToGoneNotNullToVisibleConverter.Instance!)
                .BindVisibility(HolidaysTextView, vm => vm.HasHolidays)
                .BindVisibility(HolidaysRecyclerView, vm => vm.HasHolidays);
        }

        protected override void Localize()
        {
            base.Localize();

            // Both headings are plain localized strings set in Localize, not bound values.
            TitleTextView!.Text = MobileStrings.MarketHours;
            HolidaysTextView!.Text = MobileStrings.Holidays;
        }
    }
}
