/*
 * Names the three variants a pitchfork drawing can take: Andrews, Schiff and modified Schiff.
 */
namespace Common.Domain.Drawings.Pitchfork
{
    public enum PitchforkType
    {
        Andrews,
        Schiff,
        ModifiedSchiff,
    }
}
