/*
 * Builds the send command of the stop limit tab. Like the stop tab it passes the trigger method,
 * and it adds the limit range, an input that this class holds itself rather than the base class.
 */
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    /// <summary>The stop limit order tab.</summary>
    public interface INewStopLimitPendingOrderTabViewModel : INewOrderTabViewModel, IViewModelWithValidation
    {
        IEntryPriceViewModel EntryPriceViewModel { get; }

        IPendingOrderExpiryViewModel ExpiryViewModel { get; }

        decimal LimitRange { get; set; }

        IValueViewModel<DigitsInfo> DigitsInfoViewModel { get; }
    }

    /// <summary>
    /// Sends a stop limit order: triggered like a stop order, filled only within LimitRange pips
    /// of the entry price.
    /// </summary>
    public class NewStopLimitPendingOrderTabViewModel : NewPendingOrderTabViewModelBase, INewStopLimitPendingOrderTabViewModel
    {
        /// <summary>
        /// The limit range in pips; it is never negative and starts at 0.
        /// </summary>
        private decimal _limitRange;

        public NewStopLimitPendingOrderTabViewModel(ISymbol symbol, NewOrderServices services, ITimeService timeService)
            : base(symbol, services, timeService)
        {
        }

        public override string Title => MobileStrings.StopLimit;

        protected override PendingOrderType PendingOrderType => PendingOrderType.StopLimit;

        public decimal LimitRange
        {
            get => _limitRange;
            set
            {
                // Negative input is stored as 0, so -5 becomes 0. OnInputChanged runs only when
                // the stored value actually changes, so entering the same value again does not
                // recheck the inputs.
                if (SetProperty(ref _limitRange, value < 0 ? 0 : value))
                    OnInputChanged();
            }
        }

        /// <summary>
        /// Uses the same digits source as the entry price control.
        /// </summary>
        public IValueViewModel<DigitsInfo> DigitsInfoViewModel => EntryPriceViewModel.DigitsInfoViewModel;

        public ValidationErrors Errors { get; } = new ValidationErrors();

        /// <summary>
        /// Returns null while the size is unset. The current limit range goes in as entered, or 0
        /// if the user never changed it.
        /// </summary>
        protected override ITradeCommand CreateCommand() => Size == null ? null
            : Services.TradeCommandFactory.CreateStopLimitPendingOrderCommand(MethodNames.OrderWindow, Symbol, Size, EntryPrice,
                EntryPriceViewModel.SelectedTriggerMethod.Value, TradeSide, _limitRange, ExpiryViewModel.ExpirationDate, null, Comment,
                StopLoss.ToRelativeStopLoss(),
                TakeProfitPips == null ? (TakeProfitProtection?)null : TakeProfitProtection.FromRelativeTakeProfit(TakeProfitPips.Value));
    }
}
