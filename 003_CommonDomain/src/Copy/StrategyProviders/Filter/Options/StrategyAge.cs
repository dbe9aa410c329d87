/*
 * Minimum strategy age filter choices: Any plus five thresholds from one week to one year.
 */
namespace Common.Domain.Copy.StrategyProviders.Filter.Options
{
	public enum StrategyAge
	{
		Any,
		MoreThanOneWeek,
		MoreThanOneMonth,
		MoreThanThreeMonths,
		MoreThanSixMonths,
		MoreThanOneYear
	}
}
