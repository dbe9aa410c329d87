/*
 * Maps each of the five EmploymentStatus members to its ProfileManagement text from MobileStrings
 * for display. Any other value, such as an undefined integer cast to the enum, falls to the
 * default arm and raises ArgumentOutOfRangeException naming employmentStatus.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class EmploymentStatusExtensions
    {
        /// <summary>
        /// Returns the resource string as is, with no formatting applied here.
        /// </summary>
        public static string ToText(this EmploymentStatus employmentStatus)
        {
            switch (employmentStatus)
            {
                case EmploymentStatus.Employed:
                    return MobileStrings.ProfileManagement_Employed;
                case EmploymentStatus.SelfEmployed:
                    return MobileStrings.ProfileManagement_SelfEmployed;
                case EmploymentStatus.Retired:
                    return MobileStrings.ProfileManagement_Retired;
                case EmploymentStatus.Unemployed:
                    return MobileStrings.ProfileManagement_Unemployed;
                case EmploymentStatus.Student:
                    return MobileStrings.ProfileManagement_Student;
                default:
                    throw new ArgumentOutOfRangeException("employmentStatus", employmentStatus, null);
            }
        }
    }
}
