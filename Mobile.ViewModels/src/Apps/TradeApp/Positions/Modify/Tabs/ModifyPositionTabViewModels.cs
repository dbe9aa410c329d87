/*
 * Builds the two tabs of the screen that changes one open position, plus the pieces both tabs
 * share. Each tab wraps the position in a ModifiedPositionViewModel for the figures it shows and
 * acts through ModifyPositionServices. ExecuteAndClose in that class hands a trade command to the
 * trading service and then navigates back, so every action on this screen also leaves it. The main
 * tab keeps a chosen direction and a close size, and the protection tab keeps stop loss and take
 * profit controls made by a factory. Both tabs recompute their sticky button state and their
 * modify command's availability whenever those inputs change, and both must be disposed to drop
 * their position event handlers.
 */
using System;
using System.Globalization;
using Common.Domain.Chart;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Deals;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>The position's figures as the modify screen shows them.</summary>
    public sealed class ModifiedPositionViewModel : NotifyPropertyChangedBase, IDisposable
    {
        /// <summary>
        /// Subscribes to the position's events at once, so the owner must call Dispose to unhook
        /// them. Until then, every position update or profit change raises a change for all
        /// properties.
        /// </summary>
        public ModifiedPositionViewModel(IPosition position)
        {
            Position = position;
            Position.Updated += OnUpdated;
            Position.ProfitChanged += OnProfitChanged;
        }

        public IPosition Position { get; }
        /// <summary>
        /// A position without profits counts as zero here, while NetProfitText shows "-" for the
        /// same case through FormatMoney.
        /// </summary>
        public decimal NetProfit => Position.Profits?.NetProfit ?? 0m;
        public string NetProfitText => PositionViewModel.FormatMoney(Position.Profits?.NetProfit);
        public string MarginText => PositionViewModel.FormatMoney(Position.UsedMargin);
        public string EstimatedClosePrice => FormatPrice(Position.EstimatedClosePrice);
        public string EntryPrice => FormatPrice(Position.EntryPrice);

        /// <summary>
        /// A null price shows "-". Otherwise the symbol's digit settings format the price, and when
        /// the symbol or its digit info is missing the invariant decimal text is used, so 1.2345
        /// shows as "1.2345".
        /// </summary>
        private string FormatPrice(decimal? price) => price is { } p ? Position.Symbol?.DigitsInfo?.FormatPrice(p) ?? p.ToString(CultureInfo.InvariantCulture) : "-";

        /// <summary>
        /// Passing null tells binding that every property may have changed, since an update can
        /// touch any of the figures.
        /// </summary>
        private void OnUpdated(IPosition position) => RaisePropertyChanged(null);
        private void OnProfitChanged() => RaisePropertyChanged(null);

        public void Dispose()
        {
            Position.Updated -= OnUpdated;
            Position.ProfitChanged -= OnProfitChanged;
        }
    }

    /// <summary>The services the modify-position tabs act through.</summary>
    [Core.Container.Attributes.Export(typeof(ModifyPositionServices))]
    public sealed class ModifyPositionServices
    {
        /// <summary>
        /// The chart factory and the favorite period service are optional and stay null when not
        /// supplied, so any user of FullScreenChartFactory or FavoritePeriods has to allow for
        /// null.
        /// </summary>
        public ModifyPositionServices(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
                                      IModifyPositionActionService modifyPositionActionService, INavigationService navigationService,
                                      ILightDealRepository lightDealRepository, IModifyPositionProtectionViewModelFactory protectionFactory,
                                      IPhoneFullScreenChartViewModelFactory fullScreenChartFactory = null,
                                      IFavoriteChartFramePeriodPersistenceService favoritePeriods = null)
        {
            FullScreenChartFactory = fullScreenChartFactory;
            FavoritePeriods = favoritePeriods;
            ProtectionFactory = protectionFactory;
            LightDealRepository = lightDealRepository;
            TradeCommandFactory = tradeCommandFactory;
            TradingCommandService = tradingCommandService;
            ModifyPositionActionService = modifyPositionActionService;
            NavigationService = navigationService;
        }

        public ITradeCommandFactory TradeCommandFactory { get; }
        public ITradingCommandService TradingCommandService { get; }
        public IModifyPositionActionService ModifyPositionActionService { get; }
        public INavigationService NavigationService { get; }
        public ILightDealRepository LightDealRepository { get; }
        public IModifyPositionProtectionViewModelFactory ProtectionFactory { get; }
        public IPhoneFullScreenChartViewModelFactory FullScreenChartFactory { get; }
        public IFavoriteChartFramePeriodPersistenceService FavoritePeriods { get; }

        /// <summary>Runs the command (the user hears of its result) and leaves the screen.</summary>
        public void ExecuteAndClose(ITradeCommand command)
        {
            // The command goes to the trading service before the navigation back, so it has
            // already been handed over when the screen closes.
            TradingCommandService.ExecuteCommandWithNotification(command);
            NavigationService.GoBack();
        }
    }

    public interface IModifyPositionMainTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>How much of the position the close button closes (all of it at the start).</summary>
        ISizeViewModelWithDescription SizeViewModelWithDescription { get; }
        ModifiedPositionViewModel PositionViewModel { get; }
        SymbolInfoViewModel SymbolInfoViewModel { get; }
        IMobileCommand DoubleCommand { get; }
        IMobileCommand ReverseCommand { get; }
        IMobileCommand CloseCommand { get; }
        IMobileCommand ModifyCommand { get; }
        string StickyButtonTitle { get; }
        string StickyButtonSubtitle { get; }
        StickyButtonState StickyButtonState { get; }
        TradeSide Direction { get; set; }
    }

    /// <summary>
    /// The position's main tab: double, reverse or close it at once, or pick the other direction and apply it
    /// with the sticky button (which then reverses the position).
    /// </summary>
    public class ModifyPositionMainTabViewModel : NotifyPropertyChangedBase, IModifyPositionMainTabViewModel, IDisposable
    {
        private readonly IPosition _position;
        private readonly ModifyPositionServices _services;
        private readonly MobileCommand _modifyCommand;
        private readonly SizeViewModel _size;
        private TradeSide _direction;

        /// <summary>
        /// Starting the direction at the position's own side makes IsModified false, so the sticky
        /// button begins disabled and the modify command unavailable.
        /// </summary>
        public ModifyPositionMainTabViewModel(IPosition position, ModifyPositionServices services)
        {
            _position = position;
            _services = services;
            _direction = position.TradeSide;
            PositionViewModel = new ModifiedPositionViewModel(position);
            SymbolInfoViewModel = new SymbolInfoViewModel(position.Symbol, null);
            // Doubling needs no input from the tab: the parameter carries only the position and a
            // method name, and the screen closes after the command is sent.
            DoubleCommand = new MobileCommand(() => services.ExecuteAndClose(services.TradeCommandFactory.DoubleMarketOrderCommand(
                                                  new DoubleMarketOrderParameter(MethodNames.ModifyPositionWindowDouble, position))));
            ReverseCommand = new MobileCommand(Reverse);
            _size = new SizeViewModel(position.Symbol, null);
            // Seeding the size with the position's full quantity makes the close button close
            // everything unless the user lowers the size.
            _size.SizeValuesViewModel.Value = position.Quantity;
            SizeViewModelWithDescription = new SizeViewModelWithDescription(_size);
            // Close is offered only while the size control holds a size, so Close can read
            // size.Volume without a null check. The SizeChanged subscription below re-queries this
            // whenever the size changes.
            var closeCommand = new MobileCommand(Close, () => _size.Size != null);
            _size.SizeChanged += closeCommand.RaiseCanExecuteChanged;
            CloseCommand = closeCommand;
            // The modify command applies the chosen direction by reversing the position, and it is
            // available only once the direction differs from the position's side.
            _modifyCommand = new MobileCommand(Reverse, () => IsModified);
        }

        public string Title => MobileStrings.Position;
        public ISizeViewModelWithDescription SizeViewModelWithDescription { get; }
        public ModifiedPositionViewModel PositionViewModel { get; }
        public SymbolInfoViewModel SymbolInfoViewModel { get; }
        public IMobileCommand DoubleCommand { get; }
        public IMobileCommand ReverseCommand { get; }
        public IMobileCommand CloseCommand { get; }
        public IMobileCommand ModifyCommand => _modifyCommand;

        /// <summary>Picking the other side than the position's is the change the sticky button applies.</summary>
        public bool IsModified => _direction != _position.TradeSide;

        public TradeSide Direction
        {
            get => _direction;
            set
            {
                // SetProperty returns false when the value is unchanged, so picking the current
                // direction again raises nothing. Otherwise the sticky button's state and title
                // and the modify command's availability are refreshed, because all three depend on
                // IsModified.
                if (!SetProperty(ref _direction, value))
                    return;
                RaisePropertyChanged(nameof(StickyButtonState));
                RaisePropertyChanged(nameof(StickyButtonTitle));
                _modifyCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// On a Buy position, picking Sell gives the state Sell and the title Reverse; picking Buy
        /// again gives Disabled and the title ModifyPosition.
        /// </summary>
        public StickyButtonState StickyButtonState => !IsModified ? StickyButtonState.Disabled : _direction == TradeSide.Buy ? StickyButtonState.Buy : StickyButtonState.Sell;
        public string StickyButtonTitle => IsModified ? MobileStrings.Reverse : MobileStrings.ModifyPosition;
        public string StickyButtonSubtitle => _position.Symbol?.Name;

        /// <summary>Closes the whole position, or the part the size asks for when it is less.</summary>
        private void Close()
        {
            // The close is partial only when the chosen volume is below the position's volume, and
            // an equal or higher volume closes the whole position. With a 10000 position, choosing
            // 4000 closes 4000, while choosing 10000 or 12000 closes it fully.
            var size = _size.Size;
            _services.ExecuteAndClose(size.Volume < _position.Volume
                ? _services.TradeCommandFactory.PartialClosePositionCommand(new PartialClosePositionParameter(MethodNames.ModifyPositionWindowClose, _position, size))
                : _services.TradeCommandFactory.ClosePositionCommand(new ClosePositionParameter(MethodNames.ModifyPositionWindowClose, _position)));
        }

        /// <summary>
        /// Both the reverse button and the modify command run this, so applying a picked direction
        /// and pressing reverse send the same reverse command.
        /// </summary>
        private void Reverse() => _services.ExecuteAndClose(_services.TradeCommandFactory.ReverseMarketOrderCommand(
                                      new ReverseMarketOrderParameter(MethodNames.ModifyPositionWindowReverse, _position)));

        /// <summary>
        /// Disposes the two inner view models this tab created; the position event handlers belong
        /// to PositionViewModel, so disposing it releases them.
        /// </summary>
        public void Dispose()
        {
            PositionViewModel.Dispose();
            SymbolInfoViewModel.Dispose();
        }
    }

    public interface IModifyPositionProtectTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IModifyPositionTakeProfitViewModel TakeProfitViewModel { get; }
        IModifyPositionStopLossViewModel StopLossViewModel { get; }
        string EntryPrice { get; }
        SymbolInfoViewModel SymbolInfoViewModel { get; }
        StickyButtonState StickyButtonState { get; }
        IMobileCommand ModifyCommand { get; }
    }

    /// <summary>
    /// The position's protection tab: its stop loss and take profit, which start as the position has them; the modify
    /// button sends them once one differs and both are valid.
    /// </summary>
    public class ModifyPositionProtectTabViewModel : NotifyPropertyChangedBase, IModifyPositionProtectTabViewModel, IDisposable
    {
        private readonly IPosition _position;
        private readonly ModifiedPositionViewModel _positionViewModel;
        private readonly MobileCommand _modifyCommand;

        /// <summary>
        /// Both protection controls come from the factory already set from the position, so
        /// IsModified starts false and the modify command starts unavailable.
        /// </summary>
        public ModifyPositionProtectTabViewModel(IPosition position, ModifyPositionServices services)
        {
            _position = position;
            _positionViewModel = new ModifiedPositionViewModel(position);
            TakeProfitViewModel = services.ProtectionFactory.CreateTakeProfit(position);
            StopLossViewModel = services.ProtectionFactory.CreateStopLoss(position);
            // A property change on either control refreshes the sticky button and the command,
            // because IsModified and validity read the controls' current values. Dispose removes
            // these handlers.
            TakeProfitViewModel.PropertyChanged += OnProtectionChanged;
            StopLossViewModel.PropertyChanged += OnProtectionChanged;
            SymbolInfoViewModel = new SymbolInfoViewModel(position.Symbol, null);
            // The command sends the current stop loss and take profit price together, each null
            // when switched off. It is available only when something differs from the position and
            // both controls report valid input.
            _modifyCommand = new MobileCommand(() => services.ExecuteAndClose(services.TradeCommandFactory.ModifyPositionCommand(position, StopLoss(), TakeProfitPrice)),
                                               () => IsModified && TakeProfitViewModel.IsValid && StopLossViewModel.IsValid);
        }

        public string Title => MobileStrings.Protection;
        public IModifyPositionTakeProfitViewModel TakeProfitViewModel { get; }
        public IModifyPositionStopLossViewModel StopLossViewModel { get; }
        public string EntryPrice => _positionViewModel.EntryPrice;
        public SymbolInfoViewModel SymbolInfoViewModel { get; }

        /// <summary>The stop loss to send (null: none); setting a price turns it on.</summary>
        public decimal? StopLossPrice { get => StopLossViewModel.ProtectionPrice; set => Set(StopLossViewModel, value); }
        public decimal? TakeProfitPrice { get => TakeProfitViewModel.ProtectionPrice; set => Set(TakeProfitViewModel, value); }

        /// <summary>
        /// Prices are compared first, and the trailing and guaranteed flags count only while a stop
        /// loss is set. Keeping the same stop price but turning trailing on counts as a change,
        /// while toggling the flags with the stop loss off does not.
        /// </summary>
        public bool IsModified => StopLossPrice != _position.StopLoss || TakeProfitPrice != _position.TakeProfit
                                  || StopLossPrice != null && (StopLossViewModel.IsTrailingStopLoss != _position.IsStopLossTrailing
                                                               || StopLossViewModel.IsGuaranteedStopLoss != _position.IsGuaranteedStopLoss);

        /// <summary>
        /// The button takes the position's own side, because on this tab the side never changes.
        /// </summary>
        public StickyButtonState StickyButtonState => !IsModified ? StickyButtonState.Disabled : _position.TradeSide == TradeSide.Buy ? StickyButtonState.Buy : StickyButtonState.Sell;

        public IMobileCommand ModifyCommand => _modifyCommand;

        /// <summary>The stop as the stop loss control sets it: its trigger, trailing and guarantee.</summary>
        private AbsoluteStopLoss StopLoss() => StopLossPrice is { } price
            ? new AbsoluteStopLoss(price, StopLossViewModel.SelectedTriggerMethod.Value, StopLossViewModel.IsTrailingStopLoss, StopLossViewModel.IsGuaranteedStopLoss)
            : null;

        /// <summary>
        /// A null price only disables the control and leaves its old Price in place, while a value
        /// both enables the control and sets its Price.
        /// </summary>
        private static void Set(IModifyPositionProtectionViewModel protection, decimal? price)
        {
            protection.IsEnabled = price != null;
            if (price is { } p)
                protection.Price = p;
        }

        /// <summary>
        /// Which property changed is ignored: every change of either control re-raises
        /// StickyButtonState and re-queries the modify command.
        /// </summary>
        private void OnProtectionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(StickyButtonState));
            _modifyCommand.RaiseCanExecuteChanged();
        }

        public void Dispose()
        {
            TakeProfitViewModel.PropertyChanged -= OnProtectionChanged;
            StopLossViewModel.PropertyChanged -= OnProtectionChanged;
            _positionViewModel.Dispose();
            SymbolInfoViewModel.Dispose();
        }
    }
}
