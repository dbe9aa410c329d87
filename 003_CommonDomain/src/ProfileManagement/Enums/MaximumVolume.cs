
/*
 * Maximum volume choices numbered by declaration order, so Euro13K is 2, after Euro30K at 1.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum MaximumVolume
    {
        Euro10K,
       Euro30K,
       Euro13K

    }
}
