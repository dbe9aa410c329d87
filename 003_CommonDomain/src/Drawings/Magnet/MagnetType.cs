/*
 * Lists three magnet levels a drawing can use: disabled, weak or strong.
 */
namespace Common.Domain.Drawings.Magnet
{
    public enum MagnetType
    {
        Disabled,
        Weak,
        Strong,
    }
}
