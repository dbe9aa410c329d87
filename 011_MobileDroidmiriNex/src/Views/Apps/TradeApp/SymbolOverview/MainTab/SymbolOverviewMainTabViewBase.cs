/*
 * Wires up the main tab of a symbol overview screen. Each card view in the fragment's layout is
 * looked up by resource id and bound to its own card view model, taken from the tab's view model.
 * Several cards also have their visibility bound to a flag on that view model. The card lookups
 * are properties, so every access runs FindViewById again and nothing is cached. All bindings are
 * added in CreateBindings, after the base class has added its own.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Symbols.Info;
using CardViews = Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>
    /// The constraint to SymbolOverviewMainTabViewModelBase lets every binding below reach the card
    /// view model properties, whichever derived view model a subclass uses.
    /// </summary>
    public class SymbolOverviewMainTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : SymbolOverviewMainTabViewModelBase
    {
        /// <summary>
        /// Overrides the inherited inflate priority with Low. Because the property has a setter,
        /// the value can still be changed after construction.
        /// </summary>
        public override InflatePriority InflatePriority { get; set; } = InflatePriority.Low;

        /// <summary>
        /// Like every card property below, this has an expression body, so each read repeats the
        /// view lookup for its resource id.
        /// </summary>
        private SymbolOverviewChartCardView SymbolInfoChartCardView => FindViewById<SymbolOverviewChartCardView>(Resource.Id.SymbolInfoChartCardView);

        private SymbolOverviewSentimentsCardView SymbolInfoSentimentsCardViewTop => FindViewById<SymbolOverviewSentimentsCardView>(Resource.Id.SymbolInfoSentimentsCardViewTop);

        private SymbolOverviewSentimentsCardView SymbolInfoSentimentsCardViewBottom => FindViewById<SymbolOverviewSentimentsCardView>(Resource.Id.SymbolInfoSentimentsCardViewBottom);

        private SymbolOverviewMarketDepthCardView SymbolInfoMarketDepthCardView => FindViewById<SymbolOverviewMarketDepthCardView>(Resource.Id.SymbolInfoMarketDepthCardView);

        private SymbolOverviewNewsCardView SymbolInfoNewsCardView => FindViewById<SymbolOverviewNewsCardView>(Resource.Id.SymbolInfoNewsCardView);

        private SymbolOverviewSymbolDescriptionCardView SymbolOverviewSymbolDescriptionCardView => FindViewById<SymbolOverviewSymbolDescriptionCardView>(Resource.Id.SymbolInfoSymbolDescriptionCardView);

        private SymbolOverviewAutochartistsCardView SymbolInfoAutochartistsCardView => FindViewById<SymbolOverviewAutochartistsCardView>(Resource.Id.SymbolInfoAutochartistsCardView);

        private SymbolOverviewDetailsCardView SymbolInfoDetailsCardView => FindViewById<SymbolOverviewDetailsCardView>(Resource.Id.SymbolInfoOtherDetailsCardView);

        private SymbolOverviewMarketHoursCardView SymbolInfoMarketHoursCardView => FindViewById<SymbolOverviewMarketHoursCardView>(Resource.Id.SymbolInfoMarketHoursCardView);

        private SymbolOverviewTradeStatisticsCardView SymbolInfoTradeStatisticsCardView => FindViewById<SymbolOverviewTradeStatisticsCardView>(Resource.Id.SymbolInfoTradeStatisticsCardView);

        private SymbolOverviewLeverageCardView SymbolInfoLeverageCardView => FindViewById<SymbolOverviewLeverageCardView>(Resource.Id.SymbolInfoLeverageCardView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            // The base bindings are added first, and the card bindings below are added to the same
            // binding set.
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(SymbolInfoChartCardView, model => model.SymbolOverviewChartCardViewModel);

            // Both sentiments cards use the same SymbolOverviewSentimentsCardViewModel as their
            // data context.
            bindingSet.BindDataContext(SymbolInfoSentimentsCardViewTop, model => model.SymbolOverviewSentimentsCardViewModel);
            // The top card and the bottom card read the same Visibility value but pass it through
            // different converters. Those converters alone decide where the sentiments card
            // appears.
            bindingSet.BindVisibility(SymbolInfoSentimentsCardViewTop, model => model.SymbolOverviewSentimentsCardViewModel.Visibility, SymbolInfoTopSentimentsCardViewVisibilityConverter.Instance);

            bindingSet.BindDataContext(SymbolInfoSentimentsCardViewBottom, model => model.SymbolOverviewSentimentsCardViewModel);
            // The bottom-card converter sees the same Visibility value as the top-card converter.
            bindingSet.BindVisibility(SymbolInfoSentimentsCardViewBottom, model => model.SymbolOverviewSentimentsCardViewModel.Visibility, SymbolInfoBottomSentimentsCardViewVisibilityConverter.Instance);
            
            bindingSet.BindDataContext(SymbolInfoMarketDepthCardView, model => model.SymbolOverviewMarketDepthCardViewModel);
            // The market depth card shows or hides according to IsEnabledForSymbol, not an
            // IsVisible flag like the cards below it.
            bindingSet.BindVisibility(SymbolInfoMarketDepthCardView, model => model.SymbolOverviewMarketDepthCardViewModel.IsEnabledForSymbol);
            
            bindingSet.BindDataContext(SymbolInfoNewsCardView, model => model.SymbolOverviewNewsCardViewModel);
            // The news, description and autochartists cards each take their visibility from their
            // own view model's IsVisible.
            bindingSet.BindVisibility(SymbolInfoNewsCardView, model => model.SymbolOverviewNewsCardViewModel.IsVisible);
            
            bindingSet.BindDataContext(SymbolOverviewSymbolDescriptionCardView, model => model.SymbolOverviewSymbolDescriptionCardViewModel);
            bindingSet.BindVisibility(SymbolOverviewSymbolDescriptionCardView, model => model.SymbolOverviewSymbolDescriptionCardViewModel.IsVisible);

            bindingSet.BindDataContext(SymbolInfoAutochartistsCardView, model => model.SymbolOverviewAutochartistsCardViewModel);
            bindingSet.BindVisibility(SymbolInfoAutochartistsCardView, model => model.SymbolOverviewAutochartistsCardViewModel.IsVisible);

            // The details, market hours, trade statistics and leverage cards get a data context
            // only. This method binds no visibility for them.
            bindingSet.BindDataContext(SymbolInfoDetailsCardView, model => model.SymbolOverviewDetailsCardViewModel);
            bindingSet.BindDataContext(SymbolInfoMarketHoursCardView, model => model.SymbolOverviewMarketHoursCardViewModel);
            bindingSet.BindDataContext(SymbolInfoTradeStatisticsCardView, model => model.SymbolOverviewTradeStatisticsCardViewModel);
            // The leverage card is the last one bound, and no binding here depends on the order of
            // the calls.
            bindingSet.BindDataContext(SymbolInfoLeverageCardView, model => model.SymbolOverviewLeverageCardViewModel);
        }
    }
}
