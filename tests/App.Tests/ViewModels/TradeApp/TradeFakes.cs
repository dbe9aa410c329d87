/*
 * Builds the fakes the trade screen tests share: a EURUSD-like symbol, a command factory that
 * hands out fresh commands, the services bundle for new-order screens, and a reader for a fake's
 * most recent call. Other tests compute from the symbol's values, such as its LotSize and minimum
 * distances.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Delete;
using Common.Domain.Watchlist;
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Services.Navigation;
using App.Tests.Domain.Trading;

namespace App.Tests.ViewModels.TradeApp
{
    /// <summary>Domain fakes the trade screens' tests share: a EURUSD-like symbol and the trading services.</summary>
    public static class TradeFakes
    {
        /// <summary>
        /// The defaults give a 0.0002 spread, a lot of 100000, minimum stop loss and take profit
        /// distances of 5, and lot limits of 0.01 to 100 in steps of 0.01. Tests override the name,
        /// quotes or short selling.
        /// </summary>
        public static ISymbol Symbol(string name = "EURUSD", decimal bid = 1.10000m, decimal ask = 1.10020m, bool shortSelling = true)
        {
            var digits = new DigitsInfo(5, 4);
            return Fake.Of<ISymbol>(("Name", name), ("DigitsInfo", digits), ("LotSize", 100000m), ("IsTradingEnabled", true),
                ("IsShortSellingEnabled", shortSelling), ("Bid", (Quote?)new Quote(digits, bid)), ("Ask", (Quote?)new Quote(digits, ask)),
                ("MinStopLossDistance", 5m), ("MinTakeProfitDistance", 5m),
                ("LotsConstraints", Fake.Of<ISizeConstraints>(("Min", 0.01m), ("Max", 100m), ("Step", 0.01m))));
        }

        /// <summary>A command factory that answers each Create call with a fresh fake command of the right kind.</summary>
        public static ITradeCommandFactory CommandFactory()
        {
            var factory = Fake.Of<ITradeCommandFactory>();
            Fake.Get(factory).Answers["CreateMarketOrderCommand"] = _ => Fake.Of<IMarketOrderCommand>();
            Fake.Get(factory).Answers["CreateMarketRangeOrderCommand"] = _ => Fake.Of<IMarketOrderCommand>();
            foreach (var name in new[] { "CreateLimitPendingOrderCommand", "CreateStopPendingOrderCommand", "CreateStopLimitPendingOrderCommand" })
                Fake.Get(factory).Answers[name] = _ => Fake.Of<ICreatePendingOrderCommand>();
            Fake.Get(factory).Answers["CancelOrderCommand"] = _ => Fake.Of<ICancelOrderCommand>();
            Fake.Get(factory).Answers["ModifyOrderCommand"] = _ => Fake.Of<IModifyOrderCommand>();
            return factory;
        }

        /// <summary>
        /// Four services are passed as null, and the stop loss state factory yields a source whose
        /// value is full access. The main thread and quotes stay null unless given.
        /// </summary>
        public static NewOrderServices Services(ITradeCommandFactory factory, ITradingCommandService service, INavigationService navigation,
                                                Core.Framework.Extension.Threading.IMainThreadDispatcher mainThread = null, ISpotQuoteSubscriptionManager quotes = null) =>
            new NewOrderServices(factory, service, null, null, null, null,
                Fake.Of<IFactory<ISymbol, IStopLossStateValueSource>>(("Create", Fake.Of<IStopLossStateValueSource>(("Value", StopLossState.FullAccess)))),
                navigation, mainThread, quotes);

        /// <summary>
        /// FindLast picks the most recent matching call. If none was made, it returns the default
        /// tuple, whose Args is null, so indexing the result throws.
        /// </summary>
        public static object[] LastCall(object fake, string name) => Fake.Get(fake).Calls.FindLast(c => c.Name == name).Args;
    }
}
