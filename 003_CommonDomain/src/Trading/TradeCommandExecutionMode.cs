/*
 * Runs with or without notification; WithNotification is the default value.
 */
namespace Common.Domain.Trading
{
	public enum TradeCommandExecutionMode
	{
		WithNotification,
		Silent
	}
}
