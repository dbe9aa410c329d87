/*
 * Minimum return filter choices: Any plus six percentage thresholds, from zero to fifty.
 */
namespace Common.Domain.Copy.StrategyProviders.Filter.Options
{
	public enum StrategyRoi
	{
		Any,
		MoreThanZeroPercent,
		MoreThanFivePercents,
		MoreThanTenPercents,
		MoreThanFifteenPercents,
		MoreThanTwentyFiveFivePercents,
		MoreThanFiftyPercents
	}
}
