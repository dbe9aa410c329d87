/*
 * Holds the saved state of a Fibonacci retracement drawing: two chart points, a price-label flag
 * and the opacity and level data inherited from its base memento.
 */
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Core.Container.Attributes;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciRetracement
{
    public class FibonacciRetracementMemento : DrawingMementoWithOpacityAndLevels
    {
        public FibonacciRetracementMemento()
        {
            // Price labels default to shown; any later assignment to ShowPrices replaces this.
            ShowPrices = true;
        }

        public PointMemento StartPoint { get; set; } = new PointMemento();

        public PointMemento EndPoint { get; set; } = new PointMemento();

        public bool ShowPrices { get; set; }
    }
}
