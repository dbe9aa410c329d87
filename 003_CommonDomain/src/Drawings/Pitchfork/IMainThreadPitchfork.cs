/*
 * Exposes a pitchfork drawing's three anchor points, A, B and C, and its variant, on top of the
 * level support it inherits from IDrawingWithLevels.
 */
using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.Pitchfork
{
    public interface IMainThreadPitchfork : IDrawingWithLevels
    {
        IPoint PointA { get; }
        IPoint PointB { get; }
        IPoint PointC { get; }

        PitchforkType PitchforkType { get; }
    }
}
