/*
 * Take-profit protection context. When enabled, it builds a relative take profit from the pips
 * value held by the base.
 */
using Common.Domain.Protection;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Context
{
	[Export(InstanceKind.SinglePerLifetimeScope, typeof(ITakeProfitContext))]
	public class TakeProfitContext : ProtectionContextBase, ITakeProfitContext
	{
		public TakeProfitContext(IPriceCalculationService priceCalculationService)
			: base(priceCalculationService)
		{
		}

		public TakeProfitProtection? CreateProtection()
		{
			// A null result means no take profit is set.
			return IsEnabled ? TakeProfitProtection.FromRelativeTakeProfit(PipsValue) : (TakeProfitProtection?) null;
		}
	}
}
