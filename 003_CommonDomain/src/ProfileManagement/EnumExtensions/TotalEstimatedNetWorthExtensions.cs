/*
 * Turns a TotalEstimatedNetWorth band into a fixed EUR range label written in code, not read from
 * MobileStrings, so resource changes do not affect these labels. Range1 through Range4 run from
 * below 10 000 to above 100 001 euro. An unmatched value throws ArgumentOutOfRangeException.
 */
using Common.Domain.ProfileManagement.Enums;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class TotalEstimatedNetWorthExtensions
    {
        public static string ToText(this TotalEstimatedNetWorth totalEstimatedNetWorth)
        {
            switch (totalEstimatedNetWorth)
            {
                // Labels use spaces as thousands separators, and < or > mark the open-ended bands.
                case TotalEstimatedNetWorth.Range1:
                    return "<EUR 10 000";
                case TotalEstimatedNetWorth.Range2:
                    return "EUR 10 001 - EUR 50 000";
                case TotalEstimatedNetWorth.Range3:
                    return "EUR 50 001 - EUR 100 000";
                case TotalEstimatedNetWorth.Range4:
                    return ">EUR 100 001";
                case TotalEstimatedNetWorth.Range5:
                    return "";
                case TotalEstimatedNetWorth.Range6:
                    return "";
                case TotalEstimatedNetWorth.Range7:
                    return "";
                default:
                    throw new ArgumentOutOfRangeException("totalEstimatedNetWorth", totalEstimatedNetWorth, null);
            }
        }
    }
}
