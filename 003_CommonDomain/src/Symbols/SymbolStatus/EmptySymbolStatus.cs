/*
 * Symbol status that grants no trading permissions. Market-open is unknown (null), and every order
 * operation reports not allowed for either trade side. The icon is still derived from the state
 * passed in.
 */
using Common.Domain.Traders;

namespace Common.Domain.Symbols.SymbolStatus
{
   public sealed class EmptySymbolStatus : ISymbolStatus
   {
      public EmptySymbolStatus(SymbolState symbolState)
      {
         SymbolState = symbolState;
      }

      public SymbolState SymbolState { get; }

      public SymbolStatusIcon SymbolStatusIcon => SymbolState.ToSymbolStatusIcon();
      /// <summary>
      /// Null rather than false keeps an unknown market state distinct from a closed one.
      /// </summary>
      public bool? IsMarketOpen => null;

      public bool IsPendingOrderCancelAllowed => false;

      public bool IsPendingOrderModificationAllowed => false;

      public bool IsMarketOrderCloseAllowed => false;

      public bool IsMarketOrderCreationAllowed(TradeSide tradeSide)
      {
         return false;
      }

      public bool IsMarketOrderReverseAllowed(TradeSide tradeSide)
      {
         return false;
      }

      public bool IsMarketOrderModificationAllowed(TradeSide tradeSide)
      {
         return false;
      }

      public bool IsPendingOrderCreationAllowed(TradeSide tradeSide)
      {
         return false;
      }
   }
}
