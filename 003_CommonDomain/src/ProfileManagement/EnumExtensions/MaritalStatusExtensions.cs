/*
 * Returns the MobileStrings label for each of the four MaritalStatus members. Married and single
 * each have a variant for households with children. An unmatched value raises
 * ArgumentOutOfRangeException, so callers must pass a defined member.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class MaritalStatusExtensions
    {
        public static string ToText(this MaritalStatus maritalStatus)
        {
            switch (maritalStatus)
            {
                case MaritalStatus.Married:
                    return MobileStrings.ProfileManagement_Married;
                case MaritalStatus.MarriedWithKids:
                    return MobileStrings.ProfileManagement_MarriedWithKids;
                case MaritalStatus.Single:
                    return MobileStrings.ProfileManagement_Single;
                case MaritalStatus.SingleParent:
                    return MobileStrings.ProfileManagement_SingleParent;
                default:
                    throw new ArgumentOutOfRangeException("maritalStatus", maritalStatus, null);
            }
        }
    }
}
