/*
 * Exposes only Start, leaving all timezone-shift syncing to the implementation.
 */
namespace Common.Domain.CId.Storage
{
    public interface ICidTimezoneShiftSyncService
    {
        void Start();
    }
}
