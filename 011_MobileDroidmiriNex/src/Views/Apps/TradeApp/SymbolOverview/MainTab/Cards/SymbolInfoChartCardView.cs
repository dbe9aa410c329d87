/*
 * Keeps an embedded ChartView showing the card view-model's ChartViewModel, which may appear later
 * than the card's DataContext and is announced through the ChartViewModelCreated event.
 * _previousDataContext remembers which view-model has that handler attached, so the handler is
 * removed from the old context when the DataContext changes and when the view detaches. The
 * DataContextChanged listener is added before inflation, removed on detach and added again on
 * attach. CreateBindings passes the whole view model to the top buttons view and sends a double
 * tap to the full-screen command.
 */
using System;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.Core;
using Mobile.Droid.miriNex.Views.Chart;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Register("mirinex.SymbolInfoChartCardView")]
    public class SymbolInfoChartCardView
        : BindableView<SymbolInfoChartCardView, ISymbolOverviewChartCardViewModel>
    {
        public SymbolInfoChartCardView(Context context, IAttributeSet attrs) 
            : base(context, attrs)
        {
        }
        
		protected override int LayoutId => Resource.Layout.SymbolInfoChartCardView;

		protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => false;
        
        /// <summary>
        /// The view model whose ChartViewModelCreated currently has RecreateChartViewIfNeeded
        /// attached; null when nothing is subscribed.
        /// </summary>
        private ISymbolOverviewChartCardViewModel _previousDataContext;

		protected override void OnBeforeInflate()
		{
            BindingContext.DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            ResubscribeToDataContextIfPossible();
            RecreateChartViewIfNeeded();

            // Recorded only after resubscribing, so the next change or detach unsubscribes from
            // this context rather than an older one.
            _previousDataContext = DataContext;
        }

        private void ResubscribeToDataContextIfPossible()
        {
            // Unsubscribing uses _previousDataContext because DataContext already holds the new
            // view model by the time this runs.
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
            // ChartView cannot be found before inflation; the attach path calls this again once
            // the layout exists.
            if (!IsLayoutInflated)
            {
                return;
            }
            
            // Returns when no chart view model exists yet, since ChartViewModelCreated triggers
            // this later, or when ChartView already shows it, so a repeated event does not reset
            // the chart.
            if (DataContext?.ChartViewModel == null ||
                DataContext?.ChartViewModel == ChartView?.DataContext)
            {
                return;
            }

            ChartView.DataContext = DataContext?.ChartViewModel;
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            // Removing before adding leaves exactly one handler, whether or not OnBeforeInflate's
            // handler is still attached.
            BindingContext.DataContextChanged -= OnDataContextChanged;
            BindingContext.DataContextChanged += OnDataContextChanged;

            // Detaching dropped the ChartViewModelCreated handler and the context may have changed
            // meanwhile, so subscription and chart are brought up to date here.
            ResubscribeToDataContextIfPossible();
            RecreateChartViewIfNeeded();

            _previousDataContext = DataContext;
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            UnsubscribeFromPreviousDataContextIfPossible();
            
            // Detaching also removes the data-context listener added in OnBeforeInflate; it is
            // added again on a later attach.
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

        protected override void CreateBindings(BindingDescriptionSet<SymbolInfoChartCardView, ISymbolOverviewChartCardViewModel> bindingSet)
		{
            base.CreateBindings(bindingSet);
                        
            // The top buttons view gets the same view model as the card itself, not a child of it.
            bindingSet.BindDataContext(EmbeddedChartTopButtonsView, vm => vm);
            bindingSet.BindDoubleClick(this, vm => vm.ShowFullScreenChartCommand);
        }

        private ChartView ChartView => FindViewById<ChartView>(Resource.Id.ChartView);
        private EmbeddedChartTopButtonsView EmbeddedChartTopButtonsView => FindViewById<EmbeddedChartTopButtonsView>(Resource.Id.EmbeddedChartTopButtonsView);
    }
}
