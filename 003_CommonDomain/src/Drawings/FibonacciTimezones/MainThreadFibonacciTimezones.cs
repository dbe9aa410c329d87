using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.FibonacciTimezones
{
    public class MainThreadFibonacciTimezones: MainThreadDrawingWithOpacityAndLevels<FibonacciTimezonesMemento>,
        IMainThreadFibonacciTimezones
    {
        /// <summary>
        /// The constant 60 is passed to the base alongside the memento, matching the value the
        /// prototype passes.
        /// </summary>
        public MainThreadFibonacciTimezones(FibonacciTimezonesMemento memento, string originalDrawingId)
            : base(memento, originalDrawingId, 60)
        {
            StartPoint = new PointWithMemento(memento.StartPoint);
            EndPoint = new PointWithMemento(memento.EndPoint);
        }

        public IPoint StartPoint { get; private set; }

        public IPoint EndPoint { get; private set; }

        /// <summary>
        /// Moves both points in place to the rotation's pair, then raises a single update
        /// after both are set so listeners never see a half-rotated pair.
        /// </summary>
        public void Rotate(RotationDirection rotationDirection)
        {
            var (newStartPoint, newEndPoint) =
                RotationDirectionExtensions.Rotate(rotationDirection, StartPoint, EndPoint);

            (StartPoint.Price, StartPoint.DateTime) = (newStartPoint.Price, newStartPoint.DateTime);
            (EndPoint.Price, EndPoint.DateTime) = (newEndPoint.Price, newEndPoint.DateTime);

            RaisePointsUpdatedFromMainThread();
        }

        public override DrawingType DrawingType => DrawingType.FibonacciTimezones;
    }
}
