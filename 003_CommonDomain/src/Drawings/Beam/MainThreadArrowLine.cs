/*
 * Main-thread arrow line: MainThreadBeamBase supplies the memento-backed points, flags and Rotate,
 * and this class only reports its drawing type.
 */
using Common.Domain.Persistence;

namespace Common.Domain.Drawings.Beam
{
    public class MainThreadArrowLine : MainThreadBeamBase<ArrowLineMemento>, IMainThreadArrowLine
    {
        public MainThreadArrowLine(ArrowLineMemento memento, string originalDrawingId)
            : base(memento, originalDrawingId)
        {
        }

        public override DrawingType DrawingType => DrawingType.ArrowLine;
    }
}
