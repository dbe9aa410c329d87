/*
 * Picks cached or live data for Vwap calculation; CacheData is the default value.
 */
namespace Common.Domain.Trading.Parameters
{
	public enum VwapCalculationMode
	{
		CacheData,
		LiveData
	}
}
