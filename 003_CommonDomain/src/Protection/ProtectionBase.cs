/*
 * Base classes for stop-loss and take-profit protections. ProtectionBase turns RemoveProtection
 * and ModifyProtection into trade commands that subclasses build, and sends them with notification
 * through the command service. Scroll only records a dragged price and raises Updated.
 * PositionProtectionBase and PendingOrderProtectionBase take the symbol, side, size and entry
 * price from the position or order they protect. They relay its Updated event as their own and
 * unsubscribe in Dispose.
 */
using System;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Protection
{
    /// <summary>A stop loss or take profit of a pending order.</summary>
    public interface IPendingOrderProtection : IProtection
    {
        /// <summary>
        /// The pending order whose stop loss or take profit this is.
        /// </summary>
        IOrder Order { get; }
    }

    /// <summary>
    /// The common part of a protection (stop loss or take profit): removing or moving it sends a
    /// trade command that the subclass builds, through the trading command service.
    /// </summary>
    public abstract class ProtectionBase : IProtection
    {
        protected ProtectionBase(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
        {
            TradeCommandFactory = tradeCommandFactory;
            TradingCommandService = tradingCommandService;
        }

        /// <summary>
        /// Kept for subclasses; nothing in this class uses the factory itself.
        /// </summary>
        protected ITradeCommandFactory TradeCommandFactory { get; }

        protected ITradingCommandService TradingCommandService { get; }

        public abstract string Title { get; }
        public abstract ISymbol Symbol { get; }
        public abstract TradeSide TradeSide { get; }
        public abstract ProtectionType ProtectionType { get; }
        public abstract Size Size { get; }
        public abstract decimal EntryPrice { get; }
        public abstract decimal? ProtectionPrice { get; }
        public abstract bool IsRemovable { get; }

        /// <summary>The price the protection is being dragged to, before it is modified; null when not dragged.</summary>
        public double? ScrolledPrice { get; private set; }

        public event Action Updated;

        public void RemoveProtection() => TradingCommandService.ExecuteCommandWithNotification(CreateRemoveProtectionCommand());

        /// <summary>Completes with success when the command is done, with failure on its error.</summary>
        public IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice)
        {
            // A modify ends any drag, so ScrolledPrice returns to null before the command is
            // built. Updated is not raised for this reset.
            ScrolledPrice = null;
            // Not cancellable. It completes only through the command's Done or Error handler, so
            // if neither fires the promise stays pending.
            var promise = new Promise<PromiseResult>(CancellationToken.None);
            var command = CreateModifyProtectionCommand(newProtectionPrice);
            // Handlers are attached before the command is executed, so a result that arrives
            // during ExecuteCommandWithNotification still completes the promise.
            command.Done += _ => promise.RaiseCompleted(PromiseResult.Success);
            command.Error += (_, _) => promise.RaiseCompleted(PromiseResult.Failure);
            TradingCommandService.ExecuteCommandWithNotification(command);
            return promise;
        }

        /// <summary>
        /// Nothing is sent to the server until ModifyProtection. Passing null ends a drag without
        /// modifying the protection.
        /// </summary>
        public void Scroll(double? price)
        {
            ScrolledPrice = price;
            RaiseUpdated();
        }

        protected abstract ITradeCommand CreateRemoveProtectionCommand();

        protected abstract ITradeCommand CreateModifyProtectionCommand(double? newProtectionPrice);

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        protected void RaiseUpdated() => Updated?.Invoke();

        public virtual void Dispose()
        {
        }
    }

    /// <summary>A protection of an open position; it changes when the position does.</summary>
    public abstract class PositionProtectionBase : ProtectionBase, IPositionProtection
    {
        protected PositionProtectionBase(IPosition position, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
            : base(tradeCommandFactory, tradingCommandService)
        {
            Position = position;
            // Position.Updated passes the position, which is not needed here, hence the adapter
            // method. Order.Updated below takes no arguments and is subscribed with RaiseUpdated
            // directly.
            Position.Updated += OnPositionUpdated;
        }

        public IPosition Position { get; }

        public override ISymbol Symbol => Position.Symbol;
        public override TradeSide TradeSide => Position.TradeSide;
        public override Size Size => Position.Size;
        public override decimal EntryPrice => Position.EntryPrice;

        private void OnPositionUpdated(IPosition position) => RaiseUpdated();

        public override void Dispose()
        {
            // Detaches from the position's event so that it no longer references this protection
            // after disposal.
            Position.Updated -= OnPositionUpdated;
            base.Dispose();
        }
    }

    /// <summary>A protection of a pending order; it changes when the order does.</summary>
    public abstract class PendingOrderProtectionBase : ProtectionBase, IPendingOrderProtection
    {
        protected PendingOrderProtectionBase(IOrder order, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
            IOrderProtectionFactory orderProtectionFactory)
            : base(tradeCommandFactory, tradingCommandService)
        {
            Order = order;
            OrderProtectionFactory = orderProtectionFactory;
            // As with a position, each change of the order is raised as this protection's Updated.
            Order.Updated += RaiseUpdated;
        }

        public IOrder Order { get; }

        protected IOrderProtectionFactory OrderProtectionFactory { get; }

        public override ISymbol Symbol => Order.Symbol;
        public override TradeSide TradeSide => Order.TradeSide;
        /// <summary>
        /// Uses the order's current size rather than any other size of the order.
        /// </summary>
        public override Size Size => Order.CurrentSize;
        public override decimal EntryPrice => Order.EntryPrice;

        public override void Dispose()
        {
            Order.Updated -= RaiseUpdated;
            base.Dispose();
        }
    }
}
