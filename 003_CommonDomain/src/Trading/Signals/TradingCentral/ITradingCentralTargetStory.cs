/*
 * Story text: title, summary, and details separated by blank lines.
 */
namespace Common.Domain.Trading.Signals.TradingCentral
{
	public interface ITradingCentralTargetStory
	{
		string Title { get; }

		string Summary { get; }

		string DetailsSeparatedByBlankLines { get; }
	}
}
