/*
 * Wraps a persisted pitchfork memento for main-thread use. It exposes the three anchor points as
 * PointWithMemento objects built from the memento's points, and it derives the drawing type from
 * the stored pitchfork type.
 */
using Common.Domain.Drawings.Levels;
using Common.Domain.Extensions;

namespace Common.Domain.Drawings.Pitchfork
{
    public class MainThreadPitchfork : MainThreadDrawingWithOpacityAndLevels<PitchforkMemento>, IMainThreadPitchfork
    {
        public MainThreadPitchfork(PitchforkMemento memento, string originalDrawingId) : base(memento, originalDrawingId, 60)
        {
            PointA = new PointWithMemento(memento.PointA);
            PointB = new PointWithMemento(memento.PointB);
            PointC = new PointWithMemento(memento.PointC);
        }

        /// <summary>
        /// Both properties read Memento on each access, so a later change to its PitchforkType
        /// shows up here and in DrawingType.
        /// </summary>
        public PitchforkType PitchforkType => Memento.PitchforkType;

        public override DrawingType DrawingType => Memento.PitchforkType.ToDrawingType();

        public IPoint PointA { get; }
        public IPoint PointB { get; }
        public IPoint PointC { get; }
    }
}
