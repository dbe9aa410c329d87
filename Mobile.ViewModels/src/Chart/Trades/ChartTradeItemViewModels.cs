using System;
using System.Globalization;
using Common.Domain.Protection;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Chart.Trades.Protection;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// A position or pending order on the chart: its entry line and label, its stop loss and take profit. Picked, its label is
    /// expanded and its unset protections show their ready-to-create labels; a finger drags its protection labels (see
    /// <see cref="IChartDraggableViewModel"/>), and one let go sets that protection on the server.
    /// </summary>
    public abstract class ChartTradeViewModel : NotifyPropertyChangedBase, IChartPriceScrollableViewModel, IChartDraggableViewModel
    {
        private const float TouchSlop = 24;
        private bool _isPicked;
        private ChartProtectionViewModel _dragged;

        protected ChartTradeViewModel(ChartTradesServices services, IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
        {
            Services = services;
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
            StopLossViewModel = new ChartProtectionViewModel(this, true);
            TakeProfitViewModel = new ChartProtectionViewModel(this, false);
        }

        public ChartTradesServices Services { get; }

        /// <summary>Tells the user of a change the chart refuses.</summary>
        public Action<string> Tell { get; set; }
        public IPanelContext PanelContext { get; }
        public IChartColorsViewModel ColorsViewModel { get; }
        public ChartProtectionViewModel StopLossViewModel { get; }
        public ChartProtectionViewModel TakeProfitViewModel { get; }
        public IChartProtectionViewModel StopLoss => StopLossViewModel;
        public IChartProtectionViewModel TakeProfit => TakeProfitViewModel;
        public abstract double Price { get; }
        public abstract TradeSide TradeSide { get; }
        public abstract decimal? StopLossPrice { get; }
        public abstract decimal? TakeProfitPrice { get; }

        public bool IsPicked
        {
            get => _isPicked;
            set
            {
                if (!SetProperty(ref _isPicked, value))
                    return;
                RaisePropertyChanged(nameof(IsExpanded));
                RaisePropertyChanged(nameof(IsSelected));
                StopLossViewModel.Refresh();
                TakeProfitViewModel.Refresh();
            }
        }

        public bool IsExpanded => _isPicked;
        public bool IsSelected => _isPicked;

        /// <summary>The profit (null: not known) if the trade closed at the price.</summary>
        public abstract decimal? ProfitAt(decimal price);

        /// <summary>Why the protection cannot be set at the price (null: it can), as the trade app checks it.</summary>
        public virtual string Refusal(bool isStopLoss, decimal price) => null;

        /// <summary>The command that sets the stop loss and take profit (null: none).</summary>
        public abstract ITradeCommand ModifyProtections(decimal? stopLoss, decimal? takeProfit);

        /// <summary>The trade changed on the server: its figures and protections are read again (on the UI thread).</summary>
        protected void OnTradeUpdated() => Services.UIThread.ExecuteAsync(() =>
        {
            foreach (var name in new[] { nameof(Price), nameof(TradeSide), "PipsWithTitle", "OrderColor", "OrderTypeWithTradeSide" })
                RaisePropertyChanged(name);
            StopLossViewModel.Refresh();
            TakeProfitViewModel.Refresh();
        });

        public bool IsPartAt(Common.Domain.Geometry.PixelCoordinates pixel) => PartAt(pixel) != null;

        public bool StartDrag(Common.Domain.Geometry.PixelCoordinates pixel)
        {
            _dragged = PartAt(pixel);
            _dragged?.StartDrag();
            return _dragged != null;
        }

        public void DragTo(double price) => _dragged?.SetDirtyPrice(price);

        public void Drop()
        {
            _dragged?.Drop();
            _dragged = null;
        }

        public void CancelDrag()
        {
            _dragged?.CancelDrag();
            _dragged = null;
        }

        /// <summary>The shown protection label under the pixel (its line within a finger's width, or the label's drawn bounds).</summary>
        private ChartProtectionViewModel PartAt(Common.Domain.Geometry.PixelCoordinates pixel)
        {
            foreach (var protection in new[] { StopLossViewModel, TakeProfitViewModel })
            {
                if (protection.State == ProtectionViewModelState.NotSet || protection.ProtectionPrice is not { } price)
                    continue;
                var bounds = protection.LabelBounds;
                var hit = Math.Abs(PanelContext.YTransformation.GetPixelByPrice(price) - pixel.Y) <= TouchSlop || bounds != null && bounds.Width > 0
                    && pixel.X >= bounds.Left - TouchSlop && pixel.X <= bounds.Right + TouchSlop && pixel.Y >= bounds.Top - TouchSlop && pixel.Y <= bounds.Bottom + TouchSlop;
                if (hit)
                    return protection;
            }

            return null;
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>A stop loss or take profit of a trade on the chart: its line and label when set, the ready-to-create label when not.</summary>
    public sealed class ChartProtectionViewModel : NotifyPropertyChangedBase, IChartProtectionViewModel, IChartProtectionDetailsViewModel
    {
        private readonly ChartTradeViewModel _trade;
        private readonly bool _isStopLoss;
        private readonly ValueViewModel<string> _profit = new();
        private readonly MobileCommand _removeCommand;
        private double? _dirtyPrice;
        private bool _isDragging, _isRemoveAsked;

        public ChartProtectionViewModel(ChartTradeViewModel trade, bool isStopLoss)
        {
            _trade = trade;
            _isStopLoss = isStopLoss;
            _removeCommand = new MobileCommand(() => Send(null), () => SetPrice != null);
            RemoveProtectionSingleTapCommand = new MobileCommand(AskOrRemove, () => SetPrice != null);
        }

        public Bounds LabelBounds { get; private set; }
        public Bounds Bounds { set => LabelBounds = value; }
        public IPanelContext PanelContext => _trade.PanelContext;
        public IChartColorsViewModel ColorsViewModel => _trade.ColorsViewModel;
        public IChartProtectionDetailsViewModel ProtectionDetails => this;
        public double EntryPrice => _trade.Price;
        public ProtectionColor ProtectionColor => _isStopLoss ? ProtectionColor.StopLoss : ProtectionColor.TakeProfit;

        /// <summary>A take profit lies on the profit side of the entry (above it for a buy), a stop loss on the other.</summary>
        public int DirectionCoefficient => (_trade.TradeSide == TradeSide.Buy) == !_isStopLoss ? 1 : -1;

        private decimal? SetPrice => _isStopLoss ? _trade.StopLossPrice : _trade.TakeProfitPrice;

        /// <summary>Where the line stands: the price it is dragged to, else the set one, else the ready-to-create label's (40 dp off the entry until its view tells).</summary>
        public double? ProtectionPrice => _isDragging || SetPrice == null ? _dirtyPrice ?? (double?)SetPrice ?? ReadyPrice : (double?)SetPrice;

        private double? ReadyPrice => PanelContext.YTransformation is { } y
            ? y.GetPriceByPixel(y.GetPixelByPrice(EntryPrice) - DirectionCoefficient * 40d.ToPixels())
            : null;

        /// <summary>A set one is expanded (with its remove button) while its trade is picked; an unset one shows its ready-to-create label then.</summary>
        public ProtectionViewModelState State => _isDragging ? ProtectionViewModelState.Dragging
            : SetPrice != null ? _trade.IsPicked ? ProtectionViewModelState.Expanded : _isStopLoss ? ProtectionViewModelState.StopLossIsSet : ProtectionViewModelState.TakeProfitIsSet
            : _trade.IsPicked ? ProtectionViewModelState.Active : ProtectionViewModelState.NotSet;

        public string Title => _isStopLoss ? MobileStrings.StopLoss : MobileStrings.TakeProfit;
        public IValueViewModel<string> FormattedProfitViewModel => _profit;

        public string PipsWithTitle => ProtectionPrice is { } price && _trade.Services.PipSize(_trade) is { } pipSize
            ? $"{((decimal)price - (decimal)EntryPrice) / pipSize * (_trade.TradeSide == TradeSide.Buy ? 1 : -1):0.0} {MobileStrings.Pips}"
            : null;

        /// <summary>The first tap asks (a second removes it), a double tap removes it at once.</summary>
        public IMobileCommand RemoveProtectionSingleTapCommand { get; }
        public IMobileCommand RemoveProtectionDoubleTapCommand => _removeCommand;

        /// <summary>The ready-to-create label tells the price it stands at; a dragged label, the price it is dragged to.</summary>
        public void SetDirtyPrice(double price)
        {
            if (_dirtyPrice == price)
                return;
            _dirtyPrice = price;
            if (_isDragging || SetPrice == null)
                Refresh();
        }

        public void StartDrag()
        {
            _isDragging = true;
            _dirtyPrice = ProtectionPrice;
            Refresh();
        }

        /// <summary>Let go: the protection is set at the price it was dragged to; the line stays there until the server answers.</summary>
        public void Drop()
        {
            if (!_isDragging)
                return;
            var price = _dirtyPrice is { } p ? Math.Round((decimal)p, _trade.Services.Digits(_trade)) : (decimal?)null;
            var refusal = price == null || price == SetPrice ? null : _trade.Refusal(_isStopLoss, price.Value);
            if (price == null || price == SetPrice || refusal != null)
            {
                CancelDrag();
                if (refusal != null)
                    _trade.Tell?.Invoke(refusal);
                return;
            }

            Send(price, () => _isDragging = false);
        }

        /// <summary>The line goes back to where it stood before the drag; nothing is sent.</summary>
        public void CancelDrag()
        {
            _isDragging = false;
            _dirtyPrice = null;
            Refresh();
        }

        /// <summary>Reads the trade's protection again: state, line, pips and profit.</summary>
        public void Refresh()
        {
            if (!_trade.IsPicked)
                _isRemoveAsked = false;
            _profit.Value = ProtectionPrice is { } price ? PositionViewModel.FormatMoney(_trade.ProfitAt((decimal)price)) : null;
            foreach (var name in new[] { nameof(State), nameof(ProtectionPrice), nameof(EntryPrice), nameof(DirectionCoefficient), nameof(PipsWithTitle) })
                RaisePropertyChanged(name);
            _removeCommand.RaiseCanExecuteChanged();
            ((MobileCommand)RemoveProtectionSingleTapCommand).RaiseCanExecuteChanged();
        }

        private void AskOrRemove()
        {
            if (_isRemoveAsked)
                Send(null);
            _isRemoveAsked = !_isRemoveAsked;
        }

        /// <summary>Sets this protection at the price (null: removes it), the other one kept; a refusal is told as the trade app tells it.</summary>
        private void Send(decimal? price, Action done = null)
        {
            _isRemoveAsked = false;
            var command = _isStopLoss ? _trade.ModifyProtections(price, _trade.TakeProfitPrice) : _trade.ModifyProtections(_trade.StopLossPrice, price);
            if (done != null)
            {
                void End(ITradeCommand _) => _trade.Services.UIThread.ExecuteAsync(() =>
                {
                    done();
                    Refresh();
                });
                command.Done += End;
                command.Error += (c, _) => End(c);
            }

            _trade.Services.TradingCommandService.ExecuteCommandWithNotification(command);
        }
    }

    /// <summary>An open position on the chart: the entry line with its side, size, pips and profit, and its protections.</summary>
    public sealed class ChartPositionViewModel : ChartTradeViewModel, IChartPositionViewModel, IPositionEntryPriceViewModel, IPositionDetailsViewModel
    {
        private readonly ValueViewModel<string> _size = new(), _profit = new();

        public ChartPositionViewModel(IPosition position, ChartTradesServices services, IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
            : base(services, panelContext, colorsViewModel)
        {
            Position = position;
            Position.Updated += OnUpdated;
            Position.ProfitChanged += OnProfitChanged;
            Update();
        }

        public IPosition Position { get; }
        public override double Price => (double)Position.EntryPrice;
        public override TradeSide TradeSide => Position.TradeSide;
        public override decimal? StopLossPrice => Position.StopLoss;
        public override decimal? TakeProfitPrice => Position.TakeProfit;
        public DateTime? TimeInUtc => Position.OpenTime;
        public IPositionEntryPriceViewModel EntryPrice => this;
        public IPositionDetailsViewModel PositionDetails => this;
        public string PipsWithTitle => Position.Pips is { } pips ? $"{pips.ToString("0.0", CultureInfo.InvariantCulture)} {MobileStrings.Pips}" : null;
        public IValueViewModel<string> FormattedSizeViewModel => _size;
        public IValueViewModel<string> ProfitFormattedWithPrefixViewModel => _profit;

        public override decimal? ProfitAt(decimal price) => Services.ProfitsCalculation.CalculateProfits(Position, 2, price, 0m).NetProfit;

        /// <summary>The position screen's protection check: beyond the current price, by the symbol's minimum distance.</summary>
        public override string Refusal(bool isStopLoss, decimal price)
        {
            ModifyPositionProtectionViewModelBase check = isStopLoss ? Services.ProtectionFactory.CreateStopLoss(Position) : Services.ProtectionFactory.CreateTakeProfit(Position);
            check.IsEnabled = true;
            check.Price = price;
            return check.IsValid ? null : check.Errors[nameof(check.Price)];
        }

        public override ITradeCommand ModifyProtections(decimal? stopLoss, decimal? takeProfit) =>
            Services.TradeCommandFactory.ModifyPositionCommand(Position, AbsoluteStopLoss.TryCreateFrom(Position, stopLoss), takeProfit);

        private void Update()
        {
            _size.Value = PositionViewModel.FormatSize(Position.Quantity);
            var profit = Position.Profits?.NetProfit;
            _profit.Value = profit is > 0 ? "+" + PositionViewModel.FormatMoney(profit) : PositionViewModel.FormatMoney(profit);
        }

        private void OnUpdated(IPosition _) => OnProfitChanged();

        private void OnProfitChanged() => Services.UIThread.ExecuteAsync(() =>
        {
            Update();
            OnTradeUpdated();
        });

        public override void Dispose()
        {
            Position.Updated -= OnUpdated;
            Position.ProfitChanged -= OnProfitChanged;
        }
    }

    /// <summary>A pending order on the chart: the entry line with its kind and size (its close button cancels it), and its protections.</summary>
    public sealed class ChartPendingOrderViewModel : ChartTradeViewModel, IChartPendingOrderViewModel, IPendingOrderEntryPriceViewModel, IPendingOrderDetailsViewModel
    {
        private readonly ValueViewModel<string> _size = new();

        public ChartPendingOrderViewModel(IOrder order, ChartTradesServices services, IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
            : base(services, panelContext, colorsViewModel)
        {
            Order = order;
            CloseCommand = new MobileCommand(Cancel);
            Order.Updated += OnUpdated;
            _size.Value = OrderViewModel.FormatSize(Order.CurrentSize ?? Order.SubmittedSize);
        }

        public IOrder Order { get; }
        public override double Price => (double)Order.EntryPrice;
        double? IPendingOrderEntryPriceViewModel.Price => Price;
        public override TradeSide TradeSide => Order.TradeSide;
        public TradeSide OrderColor => Order.TradeSide;
        public bool IsValidOrder => true;
        public override decimal? StopLossPrice => Order.StopLoss;
        public override decimal? TakeProfitPrice => Order.TakeProfit;
        public Bounds Bounds { set { } }
        public IPendingOrderEntryPriceViewModel EntryPrice => this;
        public IPendingOrderDetailsViewModel PendingOrderDetails => this;
        public IValueViewModel<string> FormattedSizeViewModel => _size;
        public IMobileCommand CloseCommand { get; }

        public PendingOrderTypeWithTradeSide OrderTypeWithTradeSide => (Order.OrderType, Order.TradeSide) switch
        {
            (OrderType.Limit, TradeSide.Buy) => PendingOrderTypeWithTradeSide.BuyLimit,
            (OrderType.Limit, _) => PendingOrderTypeWithTradeSide.SellLimit,
            (OrderType.Stop or OrderType.StopLimit, TradeSide.Buy) => PendingOrderTypeWithTradeSide.BuyStop,
            (OrderType.Stop or OrderType.StopLimit, _) => PendingOrderTypeWithTradeSide.SellStop,
            (_, TradeSide.Buy) => PendingOrderTypeWithTradeSide.Buy,
            _ => PendingOrderTypeWithTradeSide.Sell,
        };

        public void Cancel() => Services.TradingCommandService.ExecuteCommandWithNotification(Services.TradeCommandFactory.CancelOrderCommand(Order));

        /// <summary>As the new-order screen works it out for a protection at the price.</summary>
        public override decimal? ProfitAt(decimal price) => Controls.Base.SymbolProtectionViewModelBase.GrossProfitAt(
            (price - Order.EntryPrice) * (Order.TradeSide == TradeSide.Buy ? 1 : -1), Order.CurrentSize ?? Order.SubmittedSize);

        /// <summary>The order's Edit screen's protection check: on its side of the entry, by the symbol's minimum distance in pips.</summary>
        public override string Refusal(bool isStopLoss, decimal price)
        {
            Controls.Base.SymbolProtectionViewModelBase check = isStopLoss
                ? new Controls.Base.StopLoss.SymbolStopLossViewModel(Order.Symbol, () => Order.TradeSide, () => Order.EntryPrice, () => null, null)
                    { IsGuaranteedStopLoss = Order.IsGuaranteedStopLoss }
                : new Controls.Base.TakeProfit.SymbolTakeProfitViewModel(Order.Symbol, () => Order.TradeSide, () => Order.EntryPrice, () => null);
            check.IsEnabled = true;
            check.PipsValue = (price - Order.EntryPrice) / Services.PipSize(this).GetValueOrDefault(1) * (isStopLoss ? -1 : 1) * (Order.TradeSide == TradeSide.Buy ? 1 : -1);
            return check.Errors[nameof(check.PipsValue)];
        }

        public override ITradeCommand ModifyProtections(decimal? stopLoss, decimal? takeProfit) =>
            Services.TradeCommandFactory.ModifyOrderCommand(Order, Order.EntryPrice, Order.CurrentSize ?? Order.SubmittedSize, Order.ExpireDate, Order.StopTriggerMethod,
                AbsoluteStopLoss.TryCreate(stopLoss, Order.StopLossTriggerMethod.GetValueOrDefault(), Order.IsStopLossTrailing, Order.IsGuaranteedStopLoss),
                takeProfit is { } tp ? TakeProfitProtection.FromAbsoluteTakeProfit(tp) : null, Order.SlippageInPips);

        private void OnUpdated()
        {
            var size = OrderViewModel.FormatSize(Order.CurrentSize ?? Order.SubmittedSize);
            Services.UIThread.ExecuteAsync(() => _size.Value = size);
            OnTradeUpdated();
        }

        public override void Dispose() => Order.Updated -= OnUpdated;
    }
}
