/*
 * Exposes, per symbol, whether its market is open now as a nullable bool that is null until the
 * trading sessions calculator is ready. The value is invalidated when the symbol updates and when
 * calculator readiness changes. On a clock tick it is invalidated only if a fresh calculation
 * differs from the current value. The factory builds one such source per symbol, sharing its clock
 * and calculator.
 */
using Common.Domain.Listeners;
using Common.Domain.Time;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.TradingSessions
{
   public sealed class SymbolTradingSessionsValueSource : ValueSourcePerDependency<bool?>, ISecondPassedEventListener, IUpdatedEventListener
   {
      private readonly IActiveStateClockService _clockService;
      private readonly ISymbol _symbol;
      private readonly ITradingSessionsCalculator _tradingSessionsCalculator;

      public SymbolTradingSessionsValueSource(ISymbol symbol,
         ITradingSessionsCalculator tradingSessionsCalculator,
         IActiveStateClockService clockService)
      {
         _symbol = symbol;
         _symbol.UpdatedEvent.AddListener(this);
         _tradingSessionsCalculator = tradingSessionsCalculator;

         _clockService = clockService;
         _clockService.SecondPassedEvent.AddListener(this);

         _tradingSessionsCalculator.IsReadyChanged += Invalidate;
      }

      /// <summary>
      /// Comparing with the current value first means dependants are invalidated only on an actual
      /// flip, such as false to true when a session opens.
      /// </summary>
      public void OnSecondPassed()
      {
         bool? previousValue = Value;
         bool? newValue = CalculateValue();
         
         if (previousValue != newValue)
            Invalidate();
      }

      public void OnUpdated()
      {
         Invalidate();
      }

      protected override bool? CalculateValue()
      {
         if (!_tradingSessionsCalculator.IsReady)
            return null;

         return _tradingSessionsCalculator.IsMarketOpenNow(_symbol);
      }

      /// <summary>
      /// Unsubscribes from all three event sources joined in the constructor before base disposal,
      /// so the symbol, clock and calculator no longer call it.
      /// </summary>
      public override void Dispose()
      {
         _clockService.SecondPassedEvent.RemoveListener(this);
         _tradingSessionsCalculator.IsReadyChanged -= Invalidate;
         _symbol.UpdatedEvent.RemoveListener(this);
         base.Dispose();
      }
   }

   [Export(typeof(ISymbolTradingSessionValueSourceFactory))]
   public sealed class SymbolTradingSessionValueSourceFactory : ISymbolTradingSessionValueSourceFactory
   {
      private readonly IActiveStateClockService _clockService;
      private readonly ITradingSessionsCalculator _obsoleteTradingSessionsCalculator;

      public SymbolTradingSessionValueSourceFactory(IActiveStateClockService clockService,
         ITradingSessionsCalculator obsoleteTradingSessionsCalculator)
      {
         _clockService = clockService;
         _obsoleteTradingSessionsCalculator = obsoleteTradingSessionsCalculator;
      }

      public IValueSourcePerDependency<bool?> CreateValueSource(ISymbol symbol)
      {
         return new SymbolTradingSessionsValueSource(symbol, _obsoleteTradingSessionsCalculator, _clockService);
      }
   }
}
