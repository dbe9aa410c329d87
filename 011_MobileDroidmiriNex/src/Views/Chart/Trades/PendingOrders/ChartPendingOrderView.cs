/*
 * Chart overlay for one pending order. It hosts an entry-price view plus stop-loss and take-profit
 * protection views, each in a real and a fake variant. AddSubviews creates all of them, with the
 * protection views hidden. Bindings then hand each view its part of the view model and drive
 * visibility through state converters. Whenever a protection state converts to visible, the
 * matching view is asked, through the action scheduler, to inflate its content on demand. The
 * bindings use the fields AddSubviews sets, so those fields are null when no Context was
 * available.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.PendingOrders;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
    public class ChartPendingOrderView : BindableFrameLayout<ChartPendingOrderView, IChartPendingOrderViewModel>
    {
        private ChartPendingOrderEntryPriceView _entryPriceView;
        private FakeProtectionView _fakeStopLossView;
        private FakeProtectionView _fakeTakeProfitView;

        private ProtectionView _stopLossView;
        private ProtectionView _takeProfitView;

        public ChartPendingOrderView(Context context)
            : base(context, null)
        {
        }

        /// <summary>
        /// Resolved from the root resolver on every access, not stored.
        /// </summary>
        private IViewActionScheduler ViewActionScheduler => RootResolver.Instance.Resolve<IViewActionScheduler>();

        protected override void AddSubviews()
        {
            // Without a Context no subviews are created, and the fields stay null.
            if (Context == null)
                return;

            _entryPriceView = new ChartPendingOrderEntryPriceView(Context, null);
            _fakeStopLossView = new FakeProtectionView(Context, null);
            _fakeTakeProfitView = new FakeProtectionView(Context, null);
            _stopLossView = new ProtectionView(Context, null);
            _takeProfitView = new ProtectionView(Context, null);

            // The protection views start hidden until their bound state makes them visible. The
            // entry-price view keeps the default visibility.
            _fakeStopLossView.Visibility = ViewStates.Gone;
            _fakeTakeProfitView.Visibility = ViewStates.Gone;
            _stopLossView.Visibility = ViewStates.Gone;
            _takeProfitView.Visibility = ViewStates.Gone;

            // A FrameLayout draws children in the order they are added, so the entry-price view,
            // added last, is drawn above the protection views.
            AddView(_fakeStopLossView);
            AddView(_fakeTakeProfitView);
            AddView(_stopLossView);
            AddView(_takeProfitView);
            AddView(_entryPriceView);
        }

        protected override void RemoveSubviews()
        {
            RemoveView(_fakeStopLossView);
            RemoveView(_fakeTakeProfitView);
            RemoveView(_stopLossView);
            RemoveView(_takeProfitView);
            RemoveView(_entryPriceView);
        }

        private void SetStopLossState(ProtectionViewModelState state)
        {
            // Both converters are applied to the same state, so the real and fake views are chosen
            // independently, and each one that would be visible is inflated.
            if (ProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_stopLossView);

            if (FakeProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_fakeStopLossView);
        }

        private void SetTakeProfitState(ProtectionViewModelState state)
        {
            if (ProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_takeProfitView);

            if (FakeProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_fakeTakeProfitView);
        }

        private void ScheduleInflateOnDemand(IInflateOnDemand inflateOnDemand)
        {
            // The action runs now or later, depending on the scheduler. The null-conditional call
            // skips a view that was never created.
            ViewActionScheduler.InvokeOrSchedule(() => { inflateOnDemand?.InflateOnDemand(); },
                InflatePriority.Default, InflateCancellationToken.PublicToken);
        }

        protected override void CreateBindings(BindingDescriptionSet<ChartPendingOrderView, IChartPendingOrderViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each real and fake protection pair receives the same StopLoss or TakeProfit view
            // model as its DataContext. Each State value feeds both the visibility bindings and
            // the SetStopLossState/SetTakeProfitState calls, so one state change both shows a view
            // and triggers its inflation.
            bindingSet
                .BindBounds(_entryPriceView, vm => vm)
                .BindOneWayNullifyOnDispose(_entryPriceView, (v, value) => v.DataContext = value, vm => vm.EntryPrice)

                .BindOneWayNullifyOnDispose(_takeProfitView, (v, value) => v.DataContext = value, vm => vm.TakeProfit)
                .BindVisibility(_takeProfitView, vm => vm.TakeProfit.State,
                    ProtectionStateToViewStatesConverter.Instance, null, null)

                .BindOneWayNullifyOnDispose(_stopLossView, (v, value) => v.DataContext = value, vm => vm.StopLoss)
                .BindVisibility(_stopLossView, vm => vm.StopLoss.State,
                    ProtectionStateToViewStatesConverter.Instance, null, null)

                .BindOneWayNullifyOnDispose(_fakeStopLossView, (v, value) => v.DataContext = value, vm => vm.StopLoss)
                .BindOneWayNullifyOnDispose(_fakeTakeProfitView, (v, value) => v.DataContext = value, vm => vm.TakeProfit)
                .BindVisibility(_fakeStopLossView, vm => vm.StopLoss.State,
                    FakeProtectionStateToViewStatesConverter.Instance, null, null)
                .BindVisibility(_fakeTakeProfitView, vm => vm.TakeProfit.State,
                    FakeProtectionStateToViewStatesConverter.Instance, null, null)

                .BindOneWay(this, (v, value) => v.SetStopLossState(value), vm => vm.StopLoss.State)
                .BindOneWay(this, (v, value) => v.SetTakeProfitState(value), vm => vm.TakeProfit.State);
        }
    }
}
