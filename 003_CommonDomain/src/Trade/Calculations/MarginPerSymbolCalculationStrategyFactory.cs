/*
 * Chooses how a symbol's sell and buy margins are combined. It maps a TotalMarginCalculationType
 * to a new IMarginPerSymbolCalculationStrategy on every call, and the Max and Net strategies are
 * defined alongside it. The container exports it under its interface.
 */
using System;
using Common.Domain.Account;
using Core.Container.Attributes;

namespace Common.Domain.Trade.Calculations
{
    [Export(typeof(IMarginPerSymbolCalculationStrategyFactory))]
    public class MarginPerSymbolCalculationStrategyFactory : IMarginPerSymbolCalculationStrategyFactory
    {
        public IMarginPerSymbolCalculationStrategy Create(TotalMarginCalculationType totalMarginCalculationType)
        {
            switch (totalMarginCalculationType)
            {
                case TotalMarginCalculationType.Max:
                    return new MaxMarginCalculationStrategy();
                case TotalMarginCalculationType.Sum:
                    return new SumMarginCalculationStrategy();
                case TotalMarginCalculationType.Net:
                    return new NetMarginCalculationStrategy();
                default:
                    // Any value other than Max, Sum and Net, such as an undefined cast, throws
                    // here.
                    throw new ArgumentOutOfRangeException(nameof(totalMarginCalculationType), totalMarginCalculationType, null);
            }
        }
    }
}
