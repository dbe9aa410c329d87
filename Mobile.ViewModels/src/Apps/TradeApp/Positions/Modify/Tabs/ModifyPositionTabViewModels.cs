using System;
using System.Globalization;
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
        public ModifiedPositionViewModel(IPosition position)
        {
            Position = position;
            Position.Updated += OnUpdated;
            Position.ProfitChanged += OnProfitChanged;
        }

        public IPosition Position { get; }
        public decimal NetProfit => Position.Profits?.NetProfit ?? 0m;
        public string NetProfitText => PositionViewModel.FormatMoney(Position.Profits?.NetProfit);
        public string MarginText => PositionViewModel.FormatMoney(Position.UsedMargin);
        public string EstimatedClosePrice => FormatPrice(Position.EstimatedClosePrice);
        public string EntryPrice => FormatPrice(Position.EntryPrice);

        private string FormatPrice(decimal? price) => price is { } p ? Position.Symbol?.DigitsInfo?.FormatPrice(p) ?? p.ToString(CultureInfo.InvariantCulture) : "-";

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
        public ModifyPositionServices(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
                                      IModifyPositionActionService modifyPositionActionService, INavigationService navigationService,
                                      ILightDealRepository lightDealRepository)
        {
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

        /// <summary>Runs the command (the user hears of its result) and leaves the screen.</summary>
        public void ExecuteAndClose(ITradeCommand command)
        {
            TradingCommandService.ExecuteCommandWithNotification(command);
            NavigationService.GoBack();
        }
    }

    public interface IModifyPositionMainTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        object SizeViewModelWithDescription { get; }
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
        private TradeSide _direction;

        public ModifyPositionMainTabViewModel(IPosition position, ModifyPositionServices services)
        {
            _position = position;
            _services = services;
            _direction = position.TradeSide;
            PositionViewModel = new ModifiedPositionViewModel(position);
            SymbolInfoViewModel = new SymbolInfoViewModel(position.Symbol, null);
            DoubleCommand = new MobileCommand(() => services.ExecuteAndClose(services.TradeCommandFactory.DoubleMarketOrderCommand(
                                                  new DoubleMarketOrderParameter(MethodNames.ModifyPositionWindowDouble, position))));
            ReverseCommand = new MobileCommand(Reverse);
            CloseCommand = new MobileCommand(() => services.ExecuteAndClose(services.TradeCommandFactory.ClosePositionCommand(
                                                 new ClosePositionParameter(MethodNames.ModifyPositionWindowClose, position))));
            _modifyCommand = new MobileCommand(Reverse, () => IsModified);
        }

        public string Title => MobileStrings.Position;
        public object SizeViewModelWithDescription => null;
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
                if (!SetProperty(ref _direction, value))
                    return;
                RaisePropertyChanged(nameof(StickyButtonState));
                RaisePropertyChanged(nameof(StickyButtonTitle));
                _modifyCommand.RaiseCanExecuteChanged();
            }
        }

        public StickyButtonState StickyButtonState => !IsModified ? StickyButtonState.Disabled : _direction == TradeSide.Buy ? StickyButtonState.Buy : StickyButtonState.Sell;
        public string StickyButtonTitle => IsModified ? MobileStrings.Reverse : MobileStrings.ModifyPosition;
        public string StickyButtonSubtitle => _position.Symbol?.Name;

        private void Reverse() => _services.ExecuteAndClose(_services.TradeCommandFactory.ReverseMarketOrderCommand(
                                      new ReverseMarketOrderParameter(MethodNames.ModifyPositionWindowReverse, _position)));

        public void Dispose()
        {
            PositionViewModel.Dispose();
            SymbolInfoViewModel.Dispose();
        }
    }

    public interface IModifyPositionProtectTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        object TakeProfitViewModel { get; }
        object StopLossViewModel { get; }
        string EntryPrice { get; }
        SymbolInfoViewModel SymbolInfoViewModel { get; }
        StickyButtonState StickyButtonState { get; }
        IMobileCommand ModifyCommand { get; }
    }

    /// <summary>
    /// The position's protection tab: its stop loss and take profit prices, which start as the position has them;
    /// the modify button sends them once one differs.
    /// </summary>
    public class ModifyPositionProtectTabViewModel : NotifyPropertyChangedBase, IModifyPositionProtectTabViewModel, IDisposable
    {
        private readonly IPosition _position;
        private readonly ModifiedPositionViewModel _positionViewModel;
        private readonly MobileCommand _modifyCommand;
        private decimal? _stopLossPrice, _takeProfitPrice;

        public ModifyPositionProtectTabViewModel(IPosition position, ModifyPositionServices services)
        {
            _position = position;
            _positionViewModel = new ModifiedPositionViewModel(position);
            _stopLossPrice = position.StopLoss;
            _takeProfitPrice = position.TakeProfit;
            SymbolInfoViewModel = new SymbolInfoViewModel(position.Symbol, null);
            _modifyCommand = new MobileCommand(() => services.ExecuteAndClose(services.TradeCommandFactory.ModifyPositionCommand(position, StopLoss(), _takeProfitPrice)),
                                               () => IsModified);
        }

        public string Title => MobileStrings.Protection;
        public object TakeProfitViewModel => null;
        public object StopLossViewModel => null;
        public string EntryPrice => _positionViewModel.EntryPrice;
        public SymbolInfoViewModel SymbolInfoViewModel { get; }

        public decimal? StopLossPrice { get => _stopLossPrice; set => SetPrice(ref _stopLossPrice, value); }
        public decimal? TakeProfitPrice { get => _takeProfitPrice; set => SetPrice(ref _takeProfitPrice, value); }

        public bool IsModified => _stopLossPrice != _position.StopLoss || _takeProfitPrice != _position.TakeProfit;

        public StickyButtonState StickyButtonState => !IsModified ? StickyButtonState.Disabled : _position.TradeSide == TradeSide.Buy ? StickyButtonState.Buy : StickyButtonState.Sell;

        public IMobileCommand ModifyCommand => _modifyCommand;

        /// <summary>The stop keeps the position's trigger, trailing and guarantee settings.</summary>
        private AbsoluteStopLoss StopLoss() => _stopLossPrice is { } price
            ? new AbsoluteStopLoss(price, _position.StopLossTriggerMethod ?? default, _position.IsStopLossTrailing, _position.IsGuaranteedStopLoss)
            : null;

        private void SetPrice(ref decimal? field, decimal? value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            if (!SetProperty(ref field, value, name))
                return;
            RaisePropertyChanged(nameof(StickyButtonState));
            _modifyCommand.RaiseCanExecuteChanged();
        }

        public void Dispose()
        {
            _positionViewModel.Dispose();
            SymbolInfoViewModel.Dispose();
        }
    }
}
