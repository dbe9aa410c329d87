/*
 * Places a market order whose stop loss and take profit are given as absolute prices, then
 * reconciles the resulting position with them. The prices become pip distances from the current
 * entry price. After success, the position is found by the command's position id. If either
 * protection's presence differs from the request, the code awaits an update subscription and stops
 * if it still differs; otherwise it modifies levels that differ where the symbol's minimum
 * distance is 0.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.MemoryProfiling;
using Common.Domain.Promises;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.Domain.Trading.Signals.Common;
using Common.Domain.Traders;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Targets
{
    /// <summary>
    /// There is one shared instance, which holds only injected services and a static logger, so it
    /// keeps no per-trade fields.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITargetTradingService))]
    public class TargetTradingService : ITargetTradingService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TargetTradingService");

        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPositionRepository _positionRepository;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public TargetTradingService(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
                                    IPositionRepository positionRepository, IPipsCalculationService pipsCalculationService)
        {
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _positionRepository = positionRepository;
            _pipsCalculationService = pipsCalculationService;
        }


        public async Task TradeAsync(TradeSide tradeSide, ISymbol symbol, Size size, decimal? stopLossPrice,
                                     decimal? takeProfitPrice, bool isGuaranteedStopLoss, string methodName)
        {
            var marketOrderEntryPrice = symbol.GetMarketOrderEntryPrice(tradeSide);
            var marketOrderParameters = new MarketOrderParameter(methodName, tradeSide, symbol, size, VwapCalculationMode.LiveData);
            marketOrderParameters.StopLoss = GetRelativeStopLoss(symbol, stopLossPrice, isGuaranteedStopLoss, marketOrderEntryPrice);
            marketOrderParameters.TakeProfitProtection = GetRelativeTakeProfit(symbol, takeProfitPrice, marketOrderEntryPrice);

            var marketOrderCommand = _tradeCommandFactory.CreateMarketOrderCommand(marketOrderParameters);
            _tradingCommandService.ExecuteCommandWithNotification(marketOrderCommand);
            // The order result is awaited before anything else; on failure only a log line is
            // written and no protection step runs.
            var commandResult = await marketOrderCommand.ToPromise();
            if (!commandResult.Succeed)
            {
                _logger.Info("MarketOrderCommand executed with error.");
                return;
            }

            // Reconciliation runs only when at least one protection price was requested; with
            // neither, the method ends after a successful order.
            if (stopLossPrice != null || takeProfitPrice != null)
            {
                //we should wait until broker response with new trade protection (we can't determine corrected trade protection until response)
                var position = _positionRepository.Positions.FirstOrDefault(p => p.Id == marketOrderCommand.PositionId);
                // If the repository does not hold a position with the command's position id,
                // nothing further happens.
                if (position != null)
                {
                    // The update subscription is awaited only while presence differs; if it
                    // already matches, there is no wait.
                    if (IsNeedToAwaitProtections(position, stopLossPrice, takeProfitPrice))
                    {
                        var task = new NotifyUpdatedEventSubscription(position, PublicCancellationToken.None).Task;
                        await task;
                    }

                    //user entered and received protection do not match! do not touch them.
                    if (IsNeedToAwaitProtections(position, stopLossPrice, takeProfitPrice))
                    {
                        _logger.Info("User entered and received protection do not match! Protection modification will be skipped");
                        return;
                    }

                    // A level is re-sent only when it differs and its minimum distance is 0. For
                    // example, a requested 1.1050 stop loss received as 1.1048 with
                    // MinStopLossDistance 0 triggers a modify, while a non-zero minimum keeps the
                    // received value.
                    var isNeedToReModifyStopLoss = position.StopLoss != stopLossPrice && position.Symbol.MinStopLossDistance == 0;
                    var isNeedToReModifyTakeProfit = position.TakeProfit != takeProfitPrice && position.Symbol.MinTakeProfitDistance == 0;

                    if (isNeedToReModifyStopLoss || isNeedToReModifyTakeProfit)
                    {
                        ModifyProtections(position, stopLossPrice, takeProfitPrice);
                    }
                }
            }
        }

        /// <summary>
        /// True when exactly one of request and position has a stop loss, or likewise for take
        /// profit. It compares presence only, so 1.10 requested against 1.12 received counts as
        /// matching.
        /// </summary>
        private static bool IsNeedToAwaitProtections(IPosition position, decimal? stopLossPrice, decimal? takeProfitPrice)
        {
            return stopLossPrice.HasValue != position.StopLoss.HasValue 
                || takeProfitPrice.HasValue != position.TakeProfit.HasValue;
        }

        /// <summary>
        /// Returns the absolute pip distance between the base and target prices, so the trade side
        /// never makes it negative; returns null if either price is null.
        /// </summary>
        private decimal? GetRelativeTakeProfit(ISymbol symbol, decimal? takeProfitPrice, decimal? basePrice)
        {
            return basePrice == null || takeProfitPrice == null
                ? (decimal?)null : Math.Abs(_pipsCalculationService.CalculateDistanceInPipsForProtection(basePrice.Value, takeProfitPrice.Value, symbol.DigitsInfo.PipSize));
        }

        /// <summary>
        /// Builds a RelativeStopLoss from the absolute pip distance, with OrderTriggerMethod.Trade,
        /// false as the third argument and isGsl passed through. Returns null when either price is
        /// null.
        /// </summary>
        private RelativeStopLoss GetRelativeStopLoss(ISymbol symbol, decimal? stopLossPrice, bool isGsl, decimal? basePrice)
        {
            return stopLossPrice == null || basePrice == null
                ? null : new RelativeStopLoss(Math.Abs(_pipsCalculationService.CalculateDistanceInPipsForProtection(basePrice.Value, stopLossPrice.Value,
                                                                         symbol.DigitsInfo.PipSize)), OrderTriggerMethod.Trade, false, isGsl);
        }

        private void ModifyProtections(IPosition position, decimal? stopLoss, decimal? takeProfit)
        {
            // AbsoluteStopLoss.TryCreateFrom turns the requested price into the stop-loss
            // argument, while the take profit goes in as the plain price. The command is executed
            // without awaiting its result.
            var modifyCommand = _tradeCommandFactory.ModifyPositionCommand(position, AbsoluteStopLoss.TryCreateFrom(position, stopLoss), takeProfit);
            _tradingCommandService.ExecuteCommandWithNotification(modifyCommand);
        }
    }
}
