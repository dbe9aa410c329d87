using System.CodeDom.Compiler;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours
{
    [Register("ctrader.SymbolOverviewMarketHoursCardView")]
    public sealed class SymbolOverviewMarketHoursCardView :
        BindableView<SymbolOverviewMarketHoursCardView, ISymbolOverviewMarketHoursCardViewModel>
    {
        public SymbolOverviewMarketHoursCardView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.view_symbol_overview_market_hours_card;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            HoursRecyclerView.NotNull().SetViewHolderCreator(
                (view, context) => new SymbolInfoTradingIntervalItemViewHolderCreator(view, context));
            HolidaysRecyclerView.NotNull().SetViewHolderCreator(
                (view, context) => new SymbolInfoHolidayViewHolderCreator(view, context));
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolOverviewMarketHoursCardView, ISymbolOverviewMarketHoursCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindItemsSource(HoursRecyclerView, vm => vm.TradeSessions)
                .BindItemsSource(HolidaysRecyclerView, vm => vm.Holidays)
                .BindDataContext(LastTradeDate, vm => vm.LastTradeDate)
                .BindVisibility(LastTradeDate, vm => vm.LastTradeDate, NullToGoneNotNullToVisibleConverter.Instance)
                .BindDataContext(ExpirationDate, vm => vm.ExpirationDate)
                .BindVisibility(ExpirationDate, vm => vm.ExpirationDate, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(HolidaysTextView, vm => vm.HasHolidays)
                .BindVisibility(HolidaysRecyclerView, vm => vm.HasHolidays)
                ;
        }

        protected override void Localize()
        {
            base.Localize();

            TitleTextView.Text = MobileStrings.MarketHours;
            HolidaysTextView.Text = MobileStrings.Holidays;
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_label);

        private TextView HolidaysTextView => FindViewById<TextView>(Resource.Id.holidays_label);

        private DecoratedRecyclerView HoursRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.hours_recycler_view);

        private DecoratedRecyclerView HolidaysRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.holidays_recycler_list);

        private MarketHoursFuturesRowView LastTradeDate => FindViewById<MarketHoursFuturesRowView>(Resource.Id.last_trade_date);

        private MarketHoursFuturesRowView ExpirationDate => FindViewById<MarketHoursFuturesRowView>(Resource.Id.expiration_date);
    }
}
