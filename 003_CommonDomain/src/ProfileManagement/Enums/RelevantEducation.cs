
/*
 * Relevant education answers numbered 0 to 4; the default 0 is YesFromRelevantRole, not
 * NotSpecified.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum RelevantEducation
    {
        YesFromRelevantRole,
        YesIHaveRelevantProfessionalQualification,
        YesAsPerBothOptionsAbove,
        No,
        NotSpecified
    }
}
