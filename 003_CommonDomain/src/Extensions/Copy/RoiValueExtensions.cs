/*
 * Converts a decimal ROI rate to a percentage double, e.g. 0.25 gives 25.
 */
namespace Common.Domain.Extensions.Copy
{
    public static class RoiValueExtensions
    {
        public static double RoiValueInRateToPercent(this decimal valueInRate)
        {
            return (double)(valueInRate * 100);
        }
    }
}
