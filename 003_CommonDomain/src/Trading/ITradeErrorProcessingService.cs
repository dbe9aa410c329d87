/*
 * Accepts trade error codes as strings for reporting.
 */
namespace Common.Domain.Trading
{
	public interface ITradeErrorProcessingService
	{
		void Report(string errorCode);
	}
}
