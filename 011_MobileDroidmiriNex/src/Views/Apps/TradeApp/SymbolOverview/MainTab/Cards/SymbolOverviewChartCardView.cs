/*
 * Hosts an embedded chart card whose chart view is handed the card view model's ChartViewModel,
 * which may only appear after the card is bound. The card listens both for data context changes on
 * its binding context and for the view model's ChartViewModelCreated event. Both paths end in
 * RecreateChartViewIfNeeded, which passes the chart view model to the chart view only once the
 * layout is inflated and only when it differs from what the chart already shows.
 * _previousDataContext remembers which view model carries the event subscription, so the handler
 * can be removed on the next change or on detach.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Chart.EmbeddedChart;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Register("ctrader.SymbolOverviewChartCardView")]
    public sealed class SymbolOverviewChartCardView : BindableView<SymbolOverviewChartCardView, ISymbolOverviewChartCardViewModel>
    {
        public SymbolOverviewChartCardView(Context context, IAttributeSet attrs) : base(context, attrs) {}

        protected override int LayoutId => Resource.Layout.symbol_overview_chart_card_view;
        /// <summary>
        /// Returns false, which turns off the base class's hide-keyboard-on-touch behavior for this
        /// card.
        /// </summary>
        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => false;
        
        /// <summary>
        /// Resolved through FindViewById on every access, so it can only be used after the layout
        /// is inflated.
        /// </summary>
        private ChartView ChartView => FindViewById<ChartView>(Resource.Id.symbol_overview_chart_view);
        private EmbeddedChartTopButtonsView EmbeddedChartTopButtonsView => FindViewById<EmbeddedChartTopButtonsView>(Resource.Id.symbol_overview_embedded_chart_top_buttons_view);
        
        /// <summary>
        /// The view model that currently holds the ChartViewModelCreated subscription; it is
        /// updated after every resubscribe so the handler is later removed from the right instance.
        /// </summary>
        private ISymbolOverviewChartCardViewModel _previousDataContext;

        protected override void OnBeforeInflate()
        {
            // Hooked before inflation so that a data context assigned early is still seen.
            BindingContext.DataContextChanged += OnDataContextChanged;
        }
        
        private void OnDataContextChanged(object sender, EventArgs e)
        {
            ResubscribeToDataContextIfPossible();
            RecreateChartViewIfNeeded();
            
            // Assigned last because the resubscribe step still needs the old value to unsubscribe
            // from it.
            _previousDataContext = DataContext;
        }
        
        private void ResubscribeToDataContextIfPossible()
        {
            UnsubscribeFromPreviousDataContextIfPossible();
            SubscribeToDataContextIfPossible();
        }

        private void SubscribeToDataContextIfPossible()
        {
            if (DataContext != null)
            {
                DataContext.ChartViewModelCreated += RecreateChartViewIfNeeded;
            }
        }

        private void RecreateChartViewIfNeeded()
        {
            // Before inflation the chart view cannot be looked up, so the work waits;
            // OnLayoutAttachedToWindow calls this method again.
            if (!IsLayoutInflated)
                return;
            
            // A null chart view model means the view model has not created it yet and
            // ChartViewModelCreated will call back. An identical one is skipped so the chart is
            // not rebound to what it already shows.
            if (DataContext?.ChartViewModel == null || DataContext?.ChartViewModel == ChartView?.DataContext) {
                return;
            }

            ChartView.DataContext = DataContext?.ChartViewModel;
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();
            
            // Removing the handler before adding it keeps repeated attaches, or an attach after
            // OnBeforeInflate, from stacking handlers.
            BindingContext.DataContextChanged -= OnDataContextChanged;
            BindingContext.DataContextChanged += OnDataContextChanged;
            
            ResubscribeToDataContextIfPossible();
            RecreateChartViewIfNeeded();
            
            _previousDataContext = DataContext;
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            // Drops both subscriptions so a detached card is not driven by view model or binding
            // context events; a later attach restores them.
            UnsubscribeFromPreviousDataContextIfPossible();
            BindingContext.DataContextChanged -= OnDataContextChanged;
            
            base.OnLayoutDetachedFromWindow();
        }

        private void UnsubscribeFromPreviousDataContextIfPossible()
        {
            if (_previousDataContext != null)
            {
                _previousDataContext.ChartViewModelCreated -= RecreateChartViewIfNeeded;
            }
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolOverviewChartCardView, ISymbolOverviewChartCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The top buttons view shares the card's own view model, and a double click on the
            // card runs ShowFullScreenChartCommand.
            bindingSet
                .BindDataContext(EmbeddedChartTopButtonsView, vm => vm)
                .BindDoubleClick(this, vm => vm.ShowFullScreenChartCommand);
        }
    }
}
