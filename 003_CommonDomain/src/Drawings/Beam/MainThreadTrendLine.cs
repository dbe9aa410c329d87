/*
 * Main-thread trend line: MainThreadBeamBase supplies the memento-backed points, flags and Rotate,
 * and this class adds only the TrendLine drawing type.
 */
using Common.Domain.Persistence;

namespace Common.Domain.Drawings.Beam
{
    public class MainThreadTrendLine : MainThreadBeamBase<TrendLineMemento>, IMainThreadTrendLine
    {
        public MainThreadTrendLine(TrendLineMemento memento, string originalDrawingId)
            : base(memento, originalDrawingId)
        {
        }

        public override DrawingType DrawingType => DrawingType.TrendLine;
    }
}
