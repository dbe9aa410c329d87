/*
 * Reasons a chart data source can fail; Unknown is the default zero value.
 */
namespace Common.Domain.Chart.ChartSource
{
    public enum ChartSourceErrorType
    {
        Unknown,
        SymbolDisabled,
        SymbolNotFound,
        InvalidData,
        RequestFrequencyExceeded
    }
}
