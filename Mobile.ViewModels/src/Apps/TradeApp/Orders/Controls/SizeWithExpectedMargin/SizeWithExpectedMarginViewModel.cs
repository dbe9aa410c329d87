/*
 * Keeps the expected margin and unit volume of an order size up to date. A size change, a
 * repository change or SetSymbol runs Request. Request recomputes the volume at once, clears the
 * margin and asks the repository for a new one, on the main thread when a dispatcher is given.
 * Answers arrive through a completion callback, and a counter drops any answer that a newer
 * request or disposal has overtaken. The side is read through a delegate only when the description
 * is built, so a side change needs only UpdateTradeSide.
 */
using System;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    /// <summary>
    /// Asks the expected margin repository for the margin of the entered size and shows the one of
    /// the chosen side; the volume line shows the size in units.
    /// </summary>
    public sealed class SizeWithExpectedMarginViewModel : NotifyPropertyChangedBase, ISizeWithExpectedMarginViewModel, IDisposable
    {
        private readonly ISizeViewModel _sizeViewModel;
        private readonly IExpectedMarginRepository _expectedMarginRepository;
        private readonly Func<TradeSide> _tradeSide;
        private readonly IMainThreadDispatcher _mainThread;
        private readonly ValueViewModel<string> _description = new ValueViewModel<string>();
        private readonly ValueViewModel<string> _volume = new ValueViewModel<string>();
        private ISymbol _symbol;
        private ExpectedMargin? _expectedMargin;
        /// <summary>
        /// Number of the latest request; an answer carrying a different captured number is ignored.
        /// </summary>
        private int _request;

        public SizeWithExpectedMarginViewModel(ISymbol symbol, ISizeViewModel sizeViewModel, IExpectedMarginRepository expectedMarginRepository,
                                               Func<TradeSide> tradeSide, IMainThreadDispatcher mainThread = null)
        {
            _mainThread = mainThread;
            _symbol = symbol;
            _sizeViewModel = sizeViewModel;
            _expectedMarginRepository = expectedMarginRepository;
            _tradeSide = tradeSide;
            SizeViewModelWithDescription = new SizeViewModelWithDescription(sizeViewModel);
            // Both events lead to Request, so new sizes and new repository data each start a fresh
            // query; Dispose removes the same handlers.
            _sizeViewModel.SizeChanged += Request;
            if (_expectedMarginRepository != null)
                _expectedMarginRepository.ExpectedMarginsChanged += Request;
            // Fills the volume and, where possible, starts the first query before any change event
            // fires.
            Request();
        }

        public ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        public IValueViewModel<string> TradeSideAwareExpectedMarginDescription => _description;

        public bool IsExpectedMarginVisible => _expectedMargin != null;

        public IValueViewModel<string> Volume => _volume;

        public bool IsVolumeVisible => _volume.Value != null;

        public void SetSymbol(ISymbol symbol)
        {
            _symbol = symbol;
            Request();
        }

        /// <summary>Call when the trade side changed: the margin shown is that of the side.</summary>
        public void UpdateTradeSide() => UpdateDescription();

        private void Request()
        {
            var size = _sizeViewModel.Size;
            // Stake sizes show no volume. Otherwise a volume of 1234.5 on a symbol whose base
            // asset is "EUR" gives "1,234.5 EUR" under comma grouping: at most two decimals, none
            // when whole.
            _volume.Value = size == null || size.Kind == DomainSizeKind.Stake ? null : size.Volume.ToString("#,0.##") + " " + (_symbol?.BaseAsset?.Name ?? "");
            RaisePropertyChanged(nameof(IsVolumeVisible));
            // Dropping the old margin first hides it until an answer for the current input
            // arrives.
            _expectedMargin = null;
            UpdateDescription();
            if (size == null || _symbol == null || _expectedMarginRepository == null)
                return;
            // The symbol is captured so the query uses today's symbol even if SetSymbol runs
            // before Ask does.
            var request = ++_request;
            var symbol = _symbol;
            // The request's promise belongs to the main thread, where its answer comes.
            void Ask() => _expectedMarginRepository.GetExpectedMarginAsync(symbol, size).Completed += result =>
            {
                // Failed answers leave the margin hidden; a stale answer (request 3 arriving after
                // request 4 started) is dropped.
                if (request != _request || !result.Succeed)
                    return;
                _expectedMargin = result.ExpectedMargin;
                UpdateDescription();
            };
            // Without a dispatcher the query starts on the calling thread.
            if (_mainThread == null)
                Ask();
            else
                _mainThread.TryExecuteSyncOrSchedule(Ask, PublicCancellationToken.None);
        }

        private void UpdateDescription()
        {
            var margin = _expectedMargin;
            // Buy shows BuyMargin, any other side SellMargin; "n2" turns 1500 into "1,500.00"
            // under comma grouping.
            _description.Value = margin == null ? null
                : (_tradeSide() == TradeSide.Buy ? margin.Value.BuyMargin : margin.Value.SellMargin).ToString("n2");
            RaisePropertyChanged(nameof(IsExpectedMarginVisible));
        }

        public void Dispose()
        {
            // Bumping the counter makes any answer still in flight fail the check in the callback.
            _request++;
            _sizeViewModel.SizeChanged -= Request;
            if (_expectedMarginRepository != null)
                _expectedMarginRepository.ExpectedMarginsChanged -= Request;
        }
    }
}
