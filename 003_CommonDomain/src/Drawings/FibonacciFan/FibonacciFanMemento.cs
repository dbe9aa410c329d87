/*
 * Plain data holder for a Fibonacci fan drawing's saved state: two anchor points plus separate
 * price and time level arrays, each given an empty default so a new memento has no null members.
 */
using Common.Domain.Drawings.Levels;
using Common.Domain.Persistence.Drawings;
using System;


namespace Common.Domain.Drawings.FibonacciFan
{
    public class FibonacciFanMemento : DrawingMementoWithOpacity
    {
        public bool ShowPrices { get; set; }
        public PointMemento StartPoint { get; set; } = new PointMemento();
        public PointMemento EndPoint { get; set; } = new PointMemento();
        public DrawingLevelMemento[] PriceLevels { get; set; } = Array.Empty<DrawingLevelMemento>();
        public DrawingLevelMemento[] TimeLevels { get; set; } = Array.Empty<DrawingLevelMemento>();
    }
}
