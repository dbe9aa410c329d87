/*
 * Account type filter choices: All, or only Demo, or only Live accounts.
 */
namespace Common.Domain.Copy.StrategyProviders.Filter.Options
{
	public enum StrategyProviderAccountType
	{
		All,
		Demo,
		Live
	}
}
