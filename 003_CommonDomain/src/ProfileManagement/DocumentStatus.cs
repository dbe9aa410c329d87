/*
 * The statuses a profile document can have: pending, approved, expired or insignificant.
 */
namespace Common.Domain.ProfileManagement
{
    public enum DocumentStatus
    {
        Pending,
        Approved,
        Expired,
        Insignificant
    }
}
