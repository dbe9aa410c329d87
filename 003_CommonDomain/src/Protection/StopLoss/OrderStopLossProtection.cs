/*
 * Represents the stop-loss of a pending order as a protection that can be displayed, changed or
 * removed. Both changes and removals are expressed as a full order modification command built from
 * the order's current values, so only the stop-loss part differs. Whether removal is allowed comes
 * from a per-symbol stop-loss state source that is kept eager on a background thread. Each
 * invalidation of that source calls RaiseUpdated so that dependants reread IsRemovable.
 */
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;

namespace Common.Domain.Protection.StopLoss
{
    public class OrderStopLossProtection : PendingOrderProtectionBase, IStopLossProtection
    {
        private readonly IEagerValueSource<StopLossState> _stopLossStateValueSource;

        public OrderStopLossProtection(
            IOrder order,
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService,
            IOrderProtectionFactory orderProtectionFactory,
            IFactory<ISymbol, IStopLossStateValueSource> stopLossStateValueSourceFactory
        ) : base(order, tradeCommandFactory, tradingCommandService, orderProtectionFactory)
        {
            _stopLossStateValueSource = stopLossStateValueSourceFactory.Create(order.Symbol)
                .AsEager(ThreadKind.Background);
            _stopLossStateValueSource.Invalidated += OnStopLossStateValueInvalidated;
        }

        public override string Title
        {
            get
            {
                // Trailing is checked first, so a stop that is both trailing and guaranteed is
                // titled TSL.
                if (Order.IsStopLossTrailing)
                {
                    return MobileStrings.TSL;
                }

                return Order.IsGuaranteedStopLoss ? MobileStrings.GSL : MobileStrings.SL;
            }
        }

        public override ProtectionType ProtectionType => ProtectionType.StopLoss;

        public override decimal? ProtectionPrice => Order.StopLoss;

        /// <summary>
        /// Only FullAccess allows removal; None and Disabled both block it.
        /// </summary>
        public override bool IsRemovable => _stopLossStateValueSource.Value == StopLossState.FullAccess;

        public bool IsGuaranteed => Order.IsGuaranteedStopLoss;

        private void OnStopLossStateValueInvalidated()
        {
            RaiseUpdated();
        }

        protected override ITradeCommand CreateRemoveProtectionCommand()
        {
            // The take-profit is rebuilt from the order so the modification keeps it, and passing
            // null for the stop-loss below removes only the stop.
            var takeProfitProtection = OrderProtectionFactory.CreateTakeProfit(Order);
            return TradeCommandFactory.ModifyOrderCommand(
                Order,
                Order.EntryPrice,
                Order.SubmittedSize,
                Order.ExpireDate,
                Order.StopTriggerMethod,
                null,
                takeProfitProtection,
                Order.SlippageInPips
            );
        }

        protected override ITradeCommand CreateModifyProtectionCommand(double? newProtectionPrice)
        {
            var takeProfitProtection = OrderProtectionFactory.CreateTakeProfit(Order);
            // The new price is cast to decimal?, so a null price is passed on to CreateStopLoss as
            // null.
            var stopLossProtection = OrderProtectionFactory.CreateStopLoss((decimal?)newProtectionPrice, Order);

            return TradeCommandFactory.ModifyOrderCommand(
                Order,
                Order.EntryPrice,
                Order.SubmittedSize,
                Order.ExpireDate,
                Order.StopTriggerMethod,
                stopLossProtection,
                takeProfitProtection,
                Order.SlippageInPips
            );
        }

        public override void Dispose()
        {
            // Detach before disposing the source so that a late invalidation cannot call
            // RaiseUpdated on a disposed protection.
            _stopLossStateValueSource.Invalidated -= OnStopLossStateValueInvalidated;
            _stopLossStateValueSource.Dispose();
            base.Dispose();
        }
    }
}
