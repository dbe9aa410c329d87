/*
 * Produces the display text for a RelevantEducation answer. Each of the four members, from no
 * through both qualification options, maps to one MobileStrings entry. Unmatched values throw
 * ArgumentOutOfRangeException.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class RelevantEducationExtensions
    {
        /// <summary>
        /// The parameter is named periodOfExecution, and that name is also the one reported in the
        /// exception.
        /// </summary>
        public static string ToText(this RelevantEducation periodOfExecution)
        {
            // Assigned only inside the switch. The return after it compiles because every path
            // that leaves str unassigned throws first.
            string str;
            switch (periodOfExecution)
            {
                case RelevantEducation.No:
                    str = MobileStrings.ProfileManagement_NoIDont;
                    break;
                case RelevantEducation.YesAsPerBothOptionsAbove:
                    str = MobileStrings.ProfileManagement_YesAsPerBothOptionsAbove;
                    break;
                case RelevantEducation.YesFromRelevantRole:
                    str = MobileStrings.ProfileManagement_YesFromRelevantRoleInTheFinancialServicesIndustry;
                    break;
                case RelevantEducation.YesIHaveRelevantProfessionalQualification:
                    str = MobileStrings.ProfileManagement_YesIHaveRelevantProfessionalQualificationOrEducation;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("periodOfExecution", periodOfExecution, null);
            }

            return str;
        }
    }
}
