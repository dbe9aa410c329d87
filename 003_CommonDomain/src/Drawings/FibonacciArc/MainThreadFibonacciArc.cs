/*
 * Main-thread model of a Fibonacci arc built from its memento. Both anchors wrap the memento's
 * points. Rotation moves them in place and then announces the change.
 */
using System;
using Common.Domain.ChartObjects;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Core.Connection.Protobuf.CId;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.FibonacciArc
{
    public class MainThreadFibonacciArc : MainThreadDrawingWithOpacityAndLevels<FibonacciArcMemento>, IMainThreadFibonacciArc
    {
        public MainThreadFibonacciArc(FibonacciArcMemento memento, String originalDrawingId)
            : base(memento, originalDrawingId, 60)
        {
            this.StartPoint = new PointWithMemento(memento.StartPoint);
            this.EndPoint = new PointWithMemento(memento.EndPoint);
        }

        public IPoint StartPoint { get; private set; }
        public IPoint EndPoint { get; private set; }

        public void Rotate(RotationDirection rotationDirection)
        {
            // The direction computes both new ends. Their values are copied into the existing
            // point objects, which are assigned only in the constructor, rather than replacing
            // those objects.
            var (newStartPoint, newEndPoint) = rotationDirection.Rotate(StartPoint, EndPoint);
            (this.StartPoint.Price, this.StartPoint.DateTime) = (newStartPoint.Price, newStartPoint.DateTime);
            (this.EndPoint.Price, this.EndPoint.DateTime) = (newEndPoint.Price, newEndPoint.DateTime);

            // Called after both points are written, so whatever it notifies sees both new ends
            // together.
            this.RaisePointsUpdatedFromMainThread();
        }

        public override DrawingType DrawingType
        {
            get
            { return DrawingType.FibonacciArc; }
        }
    }
}
