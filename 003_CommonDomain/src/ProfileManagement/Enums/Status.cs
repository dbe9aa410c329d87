
/*
 * Profile workflow states numbered 0 to 4, with Draft as the default 0.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum Status
    {
        Draft,
        Submitted,
        Validated,
        Rejected,
        RevisionRequired
    }
}
