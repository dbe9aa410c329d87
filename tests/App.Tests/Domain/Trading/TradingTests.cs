/*
 * Exercises trading domain objects (stop-loss protection and its state source, pending orders with
 * protections given in pips, margin sums and margin level, equity converted to USD), each built
 * from Fake proxies in place of its collaborators. A Fake answers any interface member from its
 * Answers table by name, records every call in Calls and keeps event handlers so a test can Raise
 * them. The tests read Calls to see what the code under test sent, then change Answers and raise
 * events to drive it to a new state. Members with no answer return the default of their return
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Legacy;
using Common.Domain.Promises;
using Common.Domain.Protection;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Core.Container;
using Xunit;

namespace App.Tests.Domain.Trading
{
    public class TradingTests
    {
        [Fact]
        public void Moving_a_position_stop_loss_sends_the_new_price_with_the_position_flags_and_keeps_its_take_profit()
        {
            // Keys name properties without the "get_" prefix; Invoke also matches getters by the
            // bare property name.
            var position = Fake.Of<IPosition>(("Symbol", Fake.Of<ISymbol>()), ("TakeProfit", (decimal?)1.3m),
                ("StopLossTriggerMethod", (OrderTriggerMethod?)OrderTriggerMethod.Opposite), ("IsGuaranteedStopLoss", true));
            var command = Fake.Of<IModifyPositionCommand>();
            var commandFactory = Fake.Of<ITradeCommandFactory>(("ModifyPositionCommand", command));
            var commandService = Fake.Of<ITradingCommandService>();
            var protection = new StopLossPositionProtection(position, commandFactory, commandService, StateFactory(Fake.Of<IStopLossStateValueSource>()));

            PromiseResult result = null;
            // The handler only records the result; it stays null until the command reports that it
            // is done.
            protection.ModifyProtection(1.25).Completed += r => result = r;

            // Single also proves the factory built exactly one command; its arguments are the
            // position, the stop loss and the take profit.
            var modify = Fake.Get(commandFactory).Calls.Single(c => c.Name == "ModifyPositionCommand").Args;
            var stopLoss = (AbsoluteStopLoss)modify[1];
            Assert.Same(position, modify[0]);
            // The 1.25 passed as a double arrives as the decimal 1.25m; trigger method and
            // guarantee come from the position, trailing is off.
            Assert.Equal((1.25m, OrderTriggerMethod.Opposite, true, false), (stopLoss.Price, stopLoss.TriggerMethod, stopLoss.IsGuaranteed, stopLoss.IsTrailing));
            Assert.Equal(1.3m, modify[2]);
            Assert.Same(command, Fake.Get(commandService).Calls.Single(c => c.Name == "ExecuteCommandWithNotification").Args[0]);
            Assert.Null(result);
            // Raising "Done" calls the handlers the protection added through add_Done, with the
            // command as the argument, and only then does the promise complete.
            Fake.Get(command).Raise("Done", command);
            Assert.True(result.Succeed);

            protection.RemoveProtection();
            // Last picks the newest call, since the factory's first call from the modify is still
            // in Calls.
            var remove = Fake.Get(commandFactory).Calls.Last(c => c.Name == "ModifyPositionCommand").Args;
            Assert.Null(remove[1]);
            Assert.Equal(1.3m, remove[2]);
        }

        [Fact]
        public void Only_full_access_lets_a_stop_loss_be_removed_and_a_state_change_updates_the_protection()
        {
            var state = Fake.Of<IStopLossStateValueSource>(("Value", StopLossState.FullAccess));
            var protection = new StopLossPositionProtection(Fake.Of<IPosition>(("Symbol", Fake.Of<ISymbol>())),
                Fake.Of<ITradeCommandFactory>(), Fake.Of<ITradingCommandService>(), StateFactory(state));
            var updates = 0;
            protection.Updated += () => updates++;
            Assert.True(protection.IsRemovable);

            // Replacing the answer changes what Value returns from then on; the Invalidated event
            // makes the protection read it again and raise Updated once.
            Fake.Get(state).Answers["Value"] = _ => StopLossState.Disabled;
            Fake.Get(state).Raise("Invalidated");

            Assert.Equal(1, updates);
            Assert.False(protection.IsRemovable);
            protection.Dispose();
            // Disposing the protection disposes the state source it got from the factory, which
            // shows up as a recorded "Dispose" call.
            Assert.Contains(Fake.Get(state).Calls, c => c.Name == "Dispose");
        }

        [Theory]
        [InlineData(true, StopLossState.None)]
        [InlineData(false, StopLossState.Disabled)]
        public void A_limited_risk_account_has_its_stop_loss_disabled_where_the_symbol_allows_no_guaranteed_stop(bool allowed, StopLossState expected)
        {
            // The account is limited-risk (Value is true), so only the symbol's guaranteed-stop
            // flag decides: allowed gives None, not allowed gives Disabled.
            var source = new StopLossStateValueSource(Fake.Of<ISymbol>(("IsGuaranteedStopLossAllowed", allowed)),
                Fake.Of<IIsLimitedRiskAccountEagerValueSource>(("Value", true)));
            Assert.Equal(expected, source.Value);
        }

        [Fact]
        public void Pending_order_protections_given_in_pips_lie_against_and_with_the_trade()
        {
            // Buy limit at 1.1 with the two 20m protection values; the asserts show 20 pips come
            // to 0.002 at these digits: 1.1 − 0.002 = 1.098 below, 1.1 + 0.002 = 1.102 above.
            Order Buy(OrderStatus status) => new Order(Fake.Of<IPipsCalculationService>(), 1, Fake.Of<ITradingAccountInfo>(),
                Fake.Of<ISymbol>(("DigitsInfo", new DigitsInfo(5, 4)), ("LotSize", 100000m), ("Name", "EURUSD")),
                null, 100000m, null, DateTime.UtcNow, 1.1m, null, null, null, 20m, 20m, TradeCommand.BuyLimit, TradeSide.Buy, OrderType.Limit,
                null, null, status, DateTime.UtcNow, null, null, null, OrderTimeInForce.GTC, false, false, null, null, false);

            var order = Buy(OrderStatus.Accepted);

            Assert.Equal(1.098m, order.StopLoss);
            Assert.Equal(1.102m, order.TakeProfit);
            Assert.True(order.IsPending);
            Assert.False(Buy(OrderStatus.Filled).IsPending);
        }

        [Fact]
        public void Margin_of_a_hedged_symbol_follows_the_account_strategy_and_one_sided_margins_add_up()
        {
            var service = new MarginCalculationService(Fake.Of<IDepositAssetDigitsEagerValueSource>(("Value", 2)));
            IMarginInfo Margin(string symbol, TradeSide side, decimal used) =>
                Fake.Of<IMarginInfo>(("SymbolName", symbol), ("TradeSide", side), ("UsedMargin", used));
            // EURUSD holds 100 on the buy side and 30.004 on the sell side; GBPUSD holds 10 on its
            // sell side only.
            var margins = new[]
            {
                Margin("EURUSD", TradeSide.Buy, 60m), Margin("EURUSD", TradeSide.Buy, 40m), Margin("EURUSD", TradeSide.Sell, 30.004m),
                Margin("GBPUSD", TradeSide.Sell, 10m)
            };

            // Max: 100 + 10 = 110; sum: 100 + 30 + 10 = 140; net: (100 − 30) + 10 = 80, with
            // 30.004 showing as 30 at the two deposit digits.
            Assert.Equal(110m, service.CalculateMargin(margins, new MaxMarginCalculationStrategy()));
            Assert.Equal(140m, service.CalculateMargin(margins, new SumMarginCalculationStrategy()));
            Assert.Equal(80m, service.CalculateMargin(margins, new NetMarginCalculationStrategy()));
            // Level is equity over margin in percent: 1500 / 1000 × 100 = 150; zero margin gives
            // null rather than a division.
            Assert.Equal(150m, service.CalculateMarginLevel(1500m, 1000m));
            Assert.Null(service.CalculateMarginLevel(1500m, 0m));
        }

        [Fact]
        public void Equity_in_usd_is_converted_once_the_exchanger_can_and_follows_equity_changes()
        {
            var info = Fake.Of<IAccountCalculatedInfoProvider>(("Equity", 1000m));
            var exchanger = Fake.Of<IFluidOnBoardingDepositToUsdExchangerDecorator>(("CanExchange", false));
            // The answer multiplies the first argument by 1.25: equity 1000 gives 1250, 2000 gives
            // 2500.
            Fake.Get(exchanger).Answers["Exchange"] = a => (decimal)a[0] * 1.25m;
            var equityInUsd = new AccountEquityInUsdValueSource(info, Fake.Of<IFactory<IFluidOnBoardingDepositToUsdExchangerDecorator>>(("Create", exchanger)));
            var invalidations = 0;
            equityInUsd.Invalidated += () => invalidations++;

            // The exchanger cannot exchange yet, so there is no value.
            Assert.Null(equityInUsd.Value);
            Fake.Get(exchanger).Answers["CanExchange"] = _ => true;
            Fake.Get(exchanger).Raise("Changed");
            Assert.Equal(1250m, equityInUsd.Value);
            Fake.Get(info).Answers["Equity"] = _ => 2000m;
            Fake.Get(info).Raise("Updated");
            Assert.Equal(2500m, equityInUsd.Value);
            // One invalidation for the exchanger's Changed event and one for the info's Updated
            // event.
            Assert.Equal(2, invalidations);

            equityInUsd.Dispose();
            Assert.Contains(Fake.Get(exchanger).Calls, c => c.Name == "Dispose");
        }

        /// <summary>
        /// A factory whose Create hands back the same state source for any symbol.
        /// </summary>
        private static IFactory<ISymbol, IStopLossStateValueSource> StateFactory(IStopLossStateValueSource state) =>
            Fake.Of<IFactory<ISymbol, IStopLossStateValueSource>>(("Create", state));
    }

    /// <summary>
    /// An interface implementation for tests: answers members from a table (default values otherwise), records
    /// the calls and keeps event handlers so that a test can raise the events.
    /// </summary>
    public class Fake : DispatchProxy
    {
        /// <summary>
        /// Per member name, a function from the call's arguments to its result; tests replace
        /// entries to change answers mid-test.
        /// </summary>
        public readonly Dictionary<string, Func<object[], object>> Answers = new Dictionary<string, Func<object[], object>>();
        /// <summary>
        /// Every invoked member in call order, accessors and add_/remove_ included.
        /// </summary>
        public readonly List<(string Name, object[] Args)> Calls = new List<(string Name, object[] Args)>();
        /// <summary>
        /// The combined delegate of each event, keyed by event name.
        /// </summary>
        private readonly Dictionary<string, Delegate> _handlers = new Dictionary<string, Delegate>();

        /// <summary>
        /// Each pair becomes a constant answer; a later pair with the same member replaces an
        /// earlier one.
        /// </summary>
        public static T Of<T>(params (string Member, object Value)[] answers) where T : class
        {
            var proxy = Create<T, Fake>();
            foreach (var (member, value) in answers)
                Get(proxy).Answers[member] = _ => value;
            return proxy;
        }

        /// <summary>
        /// Only proxies made by Of cast; any other object throws InvalidCastException.
        /// </summary>
        public static Fake Get(object proxy) => (Fake)proxy;

        /// <summary>
        /// With no handler stored nothing happens; the arguments must match the delegate's
        /// parameters for DynamicInvoke.
        /// </summary>
        public void Raise(string eventName, params object[] args) => _handlers.GetValueOrDefault(eventName)?.DynamicInvoke(args);

        protected override object Invoke(MethodInfo method, object[] args)
        {
            // Recorded before dispatch, so subscriptions also appear in Calls.
            Calls.Add((method.Name, args));
            var name = method.Name;
            if (name.StartsWith("add_") || name.StartsWith("remove_"))
            {
                // The text after the first underscore: "add_Done" gives "Done",
                // "remove_Invalidated" gives "Invalidated".
                var eventName = name.Substring(name.IndexOf('_') + 1);
                var current = _handlers.GetValueOrDefault(eventName);
                // Combine with no current delegate gives the handler itself; removing the last
                // handler leaves null.
                _handlers[eventName] = name.StartsWith("add_") ? Delegate.Combine(current, (Delegate)args[0]) : Delegate.Remove(current, (Delegate)args[0]);
                return null;
            }

            // An exact key such as "get_Value" wins over the property name "Value".
            if (Answers.TryGetValue(name, out var answer) || name.StartsWith("get_") && Answers.TryGetValue(name.Substring(4), out answer))
                return answer(args);
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}
