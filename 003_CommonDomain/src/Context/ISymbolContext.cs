/*
 * Holds the current symbol with events for readiness, general updates, quote changes of a given
 * QuoteType, and changes in ask and bid direction.
 */
using System;
using Common.Domain.Symbols;

namespace Common.Domain.Context {
  public interface ISymbolContext : IContext<ISymbol> {
    event Action IsReadyChanged;
    event Action Updated;
    event Action<QuoteType> QuotesChanged;
    event Action AskDirectionChanged;
    event Action BidDirectionChanged;
  }
}
