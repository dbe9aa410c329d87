/*
 * Hosts the balance line: a tappable strip that shows one of five page views at a time, plus a
 * dots indicator. A click on the view runs SwitchToNextPageCommand. The view model's State then
 * decides which page is visible, and each page gets its own child view model as its data context.
 * The indicator follows TabsCount for its number of dots and SelectedTabIndex for the active dot.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Android.Runtime.Register("mirinex.BalanceLineView")]
    public class BalanceLineView : BindableConstraintView<BalanceLineView, IBalanceLineViewModel>
    {
        public BalanceLineView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.layout_BalanceLineView;

        protected override void CreateBindings(BindingDescriptionSet<BalanceLineView, IBalanceLineViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindClick(this, vm => vm.SwitchToNextPageCommand)
                .BindVisibility(BalancePageView, vm => vm.State, EqualToVisibleNotEqualToGoneConverter.Instance,
                    BalanceLineState.Balance)
                .BindVisibility(BalanceInUsdPageView, vm => vm.State, EqualToVisibleNotEqualToGoneConverter.Instance,
                    BalanceLineState.BalanceInUsd)
                .BindVisibility(FreeMarginPageView, vm => vm.State, EqualToVisibleNotEqualToGoneConverter.Instance,
                    BalanceLineState.FreeMargin)
                .BindVisibility(TradingSessionsPageView, vm => vm.State, EqualToVisibleNotEqualToGoneConverter.Instance,
                    BalanceLineState.TradingSessions)
                .BindVisibility(BonusesPageView, vm => vm.State, 
                    EqualToVisibleNotEqualToInvisibleConverter.Instance,
                    BalanceLineState.Bonuses)
                .BindDataContext(BalancePageView, vm => vm.BalancePageViewModel)
                .BindDataContext(BalanceInUsdPageView, vm => vm.BalanceInUsdPageViewModel)
                .BindDataContext(FreeMarginPageView, vm => vm.FreeMarginPageViewModel)
                .BindDataContext(TradingSessionsPageView, vm => vm.TradingSessionsPageViewModel)
                .BindDataContext(BonusesPageView, vm => vm.BonusesPageViewModel)
                .BindProperty(DotsIndicatorControl, v => v.DotsCount, vm => vm.TabsCount);


            // ActiveDotIndex is set through a setter lambda in a one-way binding, kept apart from
            // the DotsCount property binding above.
            bindingSet
                .BindOneWay(DotsIndicatorControl, (v, value) => v.ActiveDotIndex = value, vm => vm.SelectedTabIndex);
        }

         /// <summary>
         /// The child pages are looked up by id each time they are used; the ids must match the
         /// page elements declared in layout_BalanceLineView.
         /// </summary>
         TradingSessionsPageView TradingSessionsPageView => FindViewById<TradingSessionsPageView>(Resource.Id.TradingSessionsPageView);

         BonusesPageView BonusesPageView => FindViewById<BonusesPageView>(Resource.Id.BonusesPageView);

         FreeMarginPageView FreeMarginPageView => FindViewById<FreeMarginPageView>(Resource.Id.FreeMarginPageView);

         BalancePageView BalancePageView => FindViewById<BalancePageView>(Resource.Id.BalancePageView);

         BalanceInUsdPageView BalanceInUsdPageView => FindViewById<BalanceInUsdPageView>(Resource.Id.BalanceInUsdPageView);

         DotsIndicatorControl DotsIndicatorControl => FindViewById<DotsIndicatorControl>(Resource.Id.DotsIndicatorControl);
    }
}
