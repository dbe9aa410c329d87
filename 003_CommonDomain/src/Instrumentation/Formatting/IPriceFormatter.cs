/*
 * Turns a decimal price into its display string.
 */
namespace Common.Domain.Instrumentation.Formatting
{
    public interface IPriceFormatter
    {
        string FormatPrice(decimal value);
    }
}
