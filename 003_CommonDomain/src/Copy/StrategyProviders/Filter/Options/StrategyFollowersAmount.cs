/*
 * Minimum follower count filter choices, from zero up to five hundred.
 */
namespace Common.Domain.Copy.StrategyProviders.Filter.Options
{
	public enum StrategyFollowersAmount
	{
		FromZero,
		FromTen,
		FromFifty,
		FromOneHundred,
		FromTwoHundredAndFifty,
		FromFiveHundred
	}
}
