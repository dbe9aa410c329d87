/*
 * Maps a price alert condition to the comparison symbol shown to users and to its localized
 * phrase. Both methods handle only GreaterOrEqual and LessOrEqual and throw
 * ArgumentOutOfRangeException for any other value.
 */
using System;
using Mobile.LocalizedStrings;

namespace Common.Domain.CId.EmailAlerts.PriceAlerts;

public static class ConditionTypeExtensions
{
    public static char ToChar(this ConditionType conditionType) =>
        conditionType switch
        {
            ConditionType.GreaterOrEqual => '≥',
            ConditionType.LessOrEqual => '≤',
            _ => throw new ArgumentOutOfRangeException($"{conditionType}", innerException: null)
        };

    public static string ToLocalizationString(this ConditionType conditionType) =>
        conditionType switch
        {
            ConditionType.GreaterOrEqual => MobileStrings.HigherThanOrEqualTo,
            ConditionType.LessOrEqual => MobileStrings.LowerThanOrEqualTo,
            _ => throw new ArgumentOutOfRangeException($"{conditionType}", innerException: null)
        };
}
