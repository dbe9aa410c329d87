/*
 * Translates a RiskLosing answer on a scale from none to all of it into its MobileStrings label.
 * Undefined values throw ArgumentOutOfRangeException naming riskLosing.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class RiskLosingExtensions
    {
        public static string ToText(this RiskLosing riskLosing)
        {
            switch (riskLosing)
            {
                case RiskLosing.AllOfIt:
                    return MobileStrings.ProfileManagement_AllOfIt;
                case RiskLosing.MostOfIt:
                    return MobileStrings.ProfileManagement_MostOfIt;
                case RiskLosing.None:
                    return MobileStrings.ProfileManagement_None;
                case RiskLosing.SomeOfIt:
                    return MobileStrings.ProfileManagement_SomeOfIt;
                default:
                    throw new ArgumentOutOfRangeException("riskLosing", riskLosing, null);
            }
        }
    }
}
