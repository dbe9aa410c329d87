/*
 * Pushes the dirty price edited on a protection details view into a chart protection view model.
 * The one-time binding stores the view model. Each DirtyPriceChanged event from the view then
 * queues SetDirtyPrice on the main thread dispatcher at background priority, and the view's
 * DirtyPrice is read when that work runs.
 */
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Common.Domain.Application;
using Mobile.ViewModels.Chart.Trades;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ProtectionDirtyPriceBinding : MvxAndroidTargetBinding<FakeProtectionDetailsView, IChartProtectionViewModel>
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly FakeProtectionDetailsView _view;
        private IChartProtectionViewModel _viewModel;

        public ProtectionDirtyPriceBinding(FakeProtectionDetailsView view)
            : base(view)
        {
            _mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
            _view = view;
            _view.DirtyPriceChanged += OnDirtyPriceChanged;
        }

        public override BindingMode DefaultMode => BindingMode.OneTime;

        private void OnDirtyPriceChanged()
        {
            // Price changes that happen before a view model is bound are dropped, not queued.
            if (_viewModel == null)
            {
                return;
            }

            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                // The field is read again when the action runs, so the view model bound at that
                // moment receives the price.
                _viewModel?.SetDirtyPrice(_view.DirtyPrice);
            }, DispatcherPriority.Background, PublicCancellationToken.None);
        }

        protected override void SetValueImpl(FakeProtectionDetailsView target, IChartProtectionViewModel value)
        {
            _viewModel = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            _view.DirtyPriceChanged -= OnDirtyPriceChanged;
            base.Dispose(isDisposing);
        }
    }
}
