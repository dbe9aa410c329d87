/*
 * Minimum managed funds filter choices, in seven steps from zero to one million.
 */
namespace Common.Domain.Copy.StrategyProviders.Filter.Options
{
	public enum StrategyFundsInManagement
	{
		FromZero,
		FromOneThousand,
		FromTenThousand,
		FromFiftyThousand,
		FromOneHundredThousand,
		FromFiveHundredThousand,
		FromOneMillion
	}
}
