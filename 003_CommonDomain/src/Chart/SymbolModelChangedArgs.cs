/*
 * Immutable event payload that pairs the symbol before and after a chart's symbol change.
 */
using Common.Domain.Symbols;

namespace Common.Domain.Chart
{
    public class SymbolModelChangedArgs
    {
        public SymbolModelChangedArgs(ISymbol oldSymbolModel, ISymbol newSymbolModel)
        {
            OldSymbolModel = oldSymbolModel;
            NewSymbolModel = newSymbolModel;
        }

        public ISymbol OldSymbolModel { get; }
        public ISymbol NewSymbolModel { get; }
    }
}
