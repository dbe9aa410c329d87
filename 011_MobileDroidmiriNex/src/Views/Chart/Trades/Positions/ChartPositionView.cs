/*
 * Hosts the chart overlay for one open position: an entry-price marker plus stop-loss and
 * take-profit protection views, each paired with a "fake" protection view. AddSubviews creates all
 * five children and hides the four protection views. CreateBindings then gives each child its part
 * of the view model and drives visibility through the two state converters. Two further bindings
 * on this view ask the scheduler to inflate whichever protection view a new state makes visible.
 * RemoveSubviews detaches the same five children again.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.Positions;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions
{
    public class ChartPositionView
        : BindableFrameLayout<ChartPositionView, IChartPositionViewModel>
    {
        /// <summary>
        /// All five child views are created in AddSubviews and stay null if the context was null at
        /// that point.
        /// </summary>
        private FakeProtectionView _fakeStopLossView;
        private FakeProtectionView _fakeTakeProfitView;
        private PositionEntryPriceView _positionEntryPriceView;
        private ProtectionView _stopLossView;
        private ProtectionView _takeProfitView;

        public ChartPositionView(Context context)
            : base(context, attributeSet: null)
        {
        }

        public ChartPositionView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Resolved from the root container on every access rather than cached in a field.
        /// </summary>
        private IViewActionScheduler ViewActionScheduler => RootResolver.Instance.Resolve<IViewActionScheduler>();

        protected override void AddSubviews()
        {
            Context context = Context;
            // Without a context no children are created, so RemoveSubviews and CreateBindings
            // later work with null fields.
            if (context == null)
                return;

            _positionEntryPriceView = new PositionEntryPriceView(context, attributeSet: null);
            _fakeStopLossView = new FakeProtectionView(context, attributes: null);
            _fakeTakeProfitView = new FakeProtectionView(context, attributes: null);
            _stopLossView = new ProtectionView(context, attributeSet: null);
            _takeProfitView = new ProtectionView(context, attributeSet: null);

            // Protection views start hidden; the state bindings in CreateBindings decide which of
            // them becomes visible.
            _fakeStopLossView.Visibility = ViewStates.Gone;
            _fakeTakeProfitView.Visibility = ViewStates.Gone;
            _stopLossView.Visibility = ViewStates.Gone;
            _takeProfitView.Visibility = ViewStates.Gone;

            // Add order is drawing order in a frame layout: later children draw over earlier ones,
            // so the real protection views sit above the fake ones and the entry-price marker
            // above all of them.
            AddView(_fakeStopLossView);
            AddView(_fakeTakeProfitView);
            AddView(_stopLossView);
            AddView(_takeProfitView);
            AddView(_positionEntryPriceView);
        }

        protected override void RemoveSubviews()
        {
            RemoveView(_fakeStopLossView);
            RemoveView(_fakeTakeProfitView);
            RemoveView(_stopLossView);
            RemoveView(_takeProfitView);
            RemoveView(_positionEntryPriceView);
        }

        /// <summary>
        /// Runs on every stop-loss state change; each view of the pair is inflated only when its
        /// own converter maps the state to Visible, so the state alone decides whether the real
        /// view, the fake view, or neither is inflated.
        /// </summary>
        private void SetStopLossState(ProtectionViewModelState state)
        {
            if (ProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_stopLossView);

            if (FakeProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_fakeStopLossView);
        }

        /// <summary>
        /// Same rule as SetStopLossState, applied to the take-profit pair.
        /// </summary>
        private void SetTakeProfitState(ProtectionViewModelState state)
        {
            if (ProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_takeProfitView);

            if (FakeProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_fakeTakeProfitView);
        }

        /// <summary>
        /// The scheduler runs the inflation now or later at high priority under the public
        /// cancellation token; the null-conditional call skips a view that AddSubviews never
        /// created.
        /// </summary>
        private void ScheduleInflateOnDemand(IInflateOnDemand inflateOnDemand) =>
            ViewActionScheduler.InvokeOrSchedule(() => inflateOnDemand?.InflateOnDemand(), InflatePriority.High, InflateCancellationToken.PublicToken);

        protected override void CreateBindings(BindingDescriptionSet<ChartPositionView, IChartPositionViewModel> bindingSet)
        {
            // Base bindings are set up first, before this view's own bindings are added.
            base.CreateBindings(bindingSet);
            // Fake and real views share the same StopLoss or TakeProfit view model and differ only
            // in the converter bound to Visibility; the last two bindings target this view so that
            // a state change also triggers on-demand inflation.
            bindingSet.BindOneWay(_positionEntryPriceView, (v, value) => v.DataContext = value, vm => vm.EntryPrice).
                       BindOneWay(_takeProfitView, (v, value) => v.DataContext = value, vm => vm.TakeProfit).
                       BindOneWay(_takeProfitView, vm => vm.TakeProfit.State, ProtectionStateToViewStatesConverter.Instance).
                       BindOneWay(_stopLossView, (v, value) => v.DataContext = value, vm => vm.StopLoss).
                       BindOneWay(_stopLossView, vm => vm.StopLoss.State, ProtectionStateToViewStatesConverter.Instance).
                       BindOneWay(_fakeStopLossView, (v, value) => v.DataContext = value, vm => vm.StopLoss).
                       BindOneWay(_fakeTakeProfitView, (v, value) => v.DataContext = value, vm => vm.TakeProfit).
                       BindOneWay(_fakeStopLossView, vm => vm.StopLoss.State, FakeProtectionStateToViewStatesConverter.Instance).
                       BindOneWay(_fakeTakeProfitView, vm => vm.TakeProfit.State, FakeProtectionStateToViewStatesConverter.Instance).
                       BindOneWay(this, (v, value) => v.SetStopLossState(value), vm => vm.StopLoss.State).
                       BindOneWay(this, (v, value) => v.SetTakeProfitState(value), vm => vm.TakeProfit.State);
        }
    }
}
