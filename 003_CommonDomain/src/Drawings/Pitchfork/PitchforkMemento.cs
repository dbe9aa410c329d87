/*
 * Holds a pitchfork's persisted state: its type plus three anchor points. Each point starts as a
 * new PointMemento, so the map can set Price and DateTime directly.
 */
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Persistence.Drawings;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.Pitchfork
{
    public class PitchforkMemento : DrawingMementoWithOpacityAndLevels
    {
        public PitchforkType PitchforkType { get; set; }
        public PointMemento PointA { get; set; } = new PointMemento();
        public PointMemento PointB { get; set; } = new PointMemento();
        public PointMemento PointC { get; set; } = new PointMemento();
    }
}
