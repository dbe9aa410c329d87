/*
 * Counts how many sides of a chart quote carry a value, giving 0, 1 or 2. A quote with only a bid
 * gives 1.
 */
namespace Common.Domain.ChartSource
{
    public static class ChartQuoteExtensions
    {
        public static int GetTickVolume(this ChartQuote chartQuote)
        {
            var tickVolume = 0;

            if(chartQuote.Bid.HasValue)
                tickVolume++;

            if(chartQuote.Ask.HasValue)
                tickVolume++;

            return tickVolume;
        }
    }
}
