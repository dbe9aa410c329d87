/*
 * Presents one open position as a row in a positions list. The row reads its figures straight from
 * the position and re-raises them when the position raises Updated or ProfitChanged. The formatted
 * size is kept in a separate value holder that is reset on each update. The close command disables
 * itself the first time it runs, and the static helpers format sizes and money for other view
 * models as well. Dispose unhooks the position events and releases the symbol status source the
 * row was given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.TradingQueue;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>A positions row (an open position or a symbol's positions summed up).</summary>
    public interface IPositionRowViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string SymbolName { get; }
        IValueViewModel<string> FormattedSize { get; }
        TradeSide Side { get; }
        string NetProfit { get; }
        ProfitSign NetProfitSign { get; }
        decimal? Price { get; }
        IMobileCommand CloseSingleTapCommand { get; }
        IMobileCommand CloseDoubleTapCommand { get; }
    }

    public interface IPositionViewModel : IPositionRowViewModel
    {
        IValueViewModel<ISymbolStatus> SymbolStatus { get; }
        IValueViewModel<DateTime> EntryTime { get; }
        IMobileCommand ShowPositionDetailsCommand { get; }
    }

    /// <summary>
    /// An open position's row: its size, side, net profit and current price follow the position; the close
    /// button sends one close request, and tapping the row opens the position's screen.
    /// </summary>
    public class PositionViewModel : NotifyPropertyChangedBase, IPositionViewModel, IDisposable
    {
        private readonly IClosePositionsService _closePositionsService;
        private readonly ValueViewModel<string> _formattedSize = new ValueViewModel<string>();
        private readonly MobileCommand _closeCommand;
        private readonly ValueSourceViewModel<ISymbolStatus> _symbolStatus;
        private readonly IValueSource<ISymbolStatus> _symbolStatusSource;
        private bool _closeRequested;

        /// <summary>
        /// The row takes ownership of the symbol status source, because Dispose disposes it when it
        /// is disposable; each row therefore needs its own source.
        /// </summary>
        public PositionViewModel(IPosition position, IClosePositionsService closePositionsService, IValueSource<ISymbolStatus> symbolStatus, Action<IPosition> showDetails)
        {
            Position = position;
            _closePositionsService = closePositionsService;
            _symbolStatus = new ValueSourceViewModel<ISymbolStatus>(symbolStatus);
            _symbolStatusSource = symbolStatus;
            EntryTime = new ValueViewModel<DateTime>(position.OpenTime);
            // Close stays available only until it has run once. The flag is never cleared, so the
            // row's close button stays disabled from then on.
            _closeCommand = new MobileCommand(Close, () => !_closeRequested);
            ShowPositionDetailsCommand = new MobileCommand(() => showDetails(Position));
            Position.Updated += OnUpdated;
            Position.ProfitChanged += OnProfitChanged;
            _formattedSize.Value = FormatSize(position.Quantity);
        }

        public IPosition Position { get; }
        public string SymbolName => Position.Symbol?.Name;
        public IValueViewModel<string> FormattedSize => _formattedSize;
        public TradeSide Side => Position.TradeSide;
        public string NetProfit => FormatMoney(Position.Profits?.NetProfit);
        public ProfitSign NetProfitSign => Position.NetProfitSign;
        public decimal? Price => Position.EstimatedClosePrice;
        public IValueViewModel<ISymbolStatus> SymbolStatus => _symbolStatus;
        public IValueViewModel<DateTime> EntryTime { get; }

        /// <summary>Both taps share one command, so a double tap closes the position once.</summary>
        public IMobileCommand CloseSingleTapCommand => _closeCommand;
        public IMobileCommand CloseDoubleTapCommand => _closeCommand;
        public IMobileCommand ShowPositionDetailsCommand { get; }

        private void Close()
        {
            // The command is disabled before the request is sent, so a second tap, including the
            // double tap that shares this command, finds it unavailable and sends no second
            // request.
            _closeRequested = true;
            _closeCommand.RaiseCanExecuteChanged();
            _closePositionsService.ClosePositions(new[] { new ClosePositionParameter(MethodNames.TradeWatchClose, Position) });
        }

        /// <summary>
        /// Keeps up to two decimals and drops trailing zeros, so 1.50 gives "1.5" and 2 gives "2".
        /// </summary>
        internal static string FormatSize(decimal quantity) => quantity.ToString("0.##", CultureInfo.InvariantCulture);

        /// <summary>
        /// Always gives two decimals in invariant culture, so 3.1 gives "3.10", and null gives "-".
        /// </summary>
        internal static string FormatMoney(decimal? value) => value?.ToString("0.00", CultureInfo.InvariantCulture) ?? "-";

        /// <summary>The value rounded to the digits and holding them all (1.6 with 2 is 1.60), so that a view's decimal-to-text converter shows them.</summary>
        internal static decimal WithDigits(decimal value, int digits) =>
            decimal.Round(value, digits, MidpointRounding.AwayFromZero) + new decimal(0, 0, 0, false, (byte)digits);

        /// <summary>Money as the rows show it (<see cref="FormatMoney"/>'s two digits).</summary>
        internal static decimal Money(decimal value) => WithDigits(value, 2);

        /// <summary>
        /// The size is the only figure held outside the position, so it is reformatted before the
        /// blanket change notification.
        /// </summary>
        private void OnUpdated(IPosition position)
        {
            _formattedSize.Value = FormatSize(Position.Quantity);
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// A profit change touches only the profit figures and the price, so only those three
        /// properties are raised.
        /// </summary>
        private void OnProfitChanged()
        {
            RaisePropertyChanged(nameof(NetProfit));
            RaisePropertyChanged(nameof(NetProfitSign));
            RaisePropertyChanged(nameof(Price));
        }

        public void Dispose()
        {
            // Unhooks the position events, then disposes the status view model and the source the
            // row owns.
            Position.Updated -= OnUpdated;
            Position.ProfitChanged -= OnProfitChanged;
            _symbolStatus.Dispose();
            (_symbolStatusSource as IDisposable)?.Dispose();
        }
    }
}
