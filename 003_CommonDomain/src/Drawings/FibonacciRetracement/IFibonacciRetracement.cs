/*
 * Two implementations of the same Fibonacci retracement interface: a live drawing backed by a
 * memento and a prototype holding plain settings. The live drawing builds its points from the
 * memento's point objects and raises a notification when its settings or points change. The
 * prototype has the same shape, but it keeps values in ordinary properties, uses standalone points
 * and ignores rotation.
 */
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Core.Mapper.Configuration;


namespace Common.Domain.Drawings.FibonacciRetracement
{
    public class MainThreadFibonacciRetracement : MainThreadDrawingWithOpacityAndLevels<FibonacciRetracementMemento>, IMainThreadFibonacciRetracement
    {
        /// <summary>
        /// Both classes pass the same constant 60 to their base classes, so a change to one should
        /// be matched in the other.
        /// </summary>
        public MainThreadFibonacciRetracement(FibonacciRetracementMemento memento, string originalDrawingId)
            : base(memento, originalDrawingId, 60)
        {
            StartPoint = new PointWithMemento(memento.StartPoint);
            EndPoint = new PointWithMemento(memento.EndPoint);
        }

        public IPoint StartPoint { get; private set; }
        public IPoint EndPoint { get; private set; }

        public bool ShowPrices
        {
            get { return Memento.ShowPrices; }
            set
            {
                // The early return keeps RaiseSettingsChanged from firing when nothing differs.
                // For example, setting true twice raises one notification, not two.
                if (Memento.ShowPrices == value)
                    return;

                Memento.ShowPrices = value;
                RaiseSettingsChanged();
            }
        }

        /// <summary>
        /// Moves the points in place to the rotated pair, then raises a single points-updated notification after both
        /// points are set.
        /// </summary>
        public void Rotate(RotationDirection rotationDirection)
        {
            // Both rotated points are computed from the original pair before either is
            // overwritten, so the end point is never rotated against an already moved start point.
            var (start, end) = rotationDirection.Rotate(StartPoint, EndPoint);
            (StartPoint.Price, StartPoint.DateTime) = (start.Price, start.DateTime);
            (EndPoint.Price, EndPoint.DateTime) = (end.Price, end.DateTime);
            RaisePointsUpdatedFromMainThread();
        }
        public override DrawingType DrawingType { get { return DrawingType.FibonacciRetracement; } }
    }


    public sealed class MainThreadFibonacciRetracementPrototype : DrawingWithOpacityAndLevelsPrototypeBase, IMainThreadFibonacciRetracement
    {
        public MainThreadFibonacciRetracementPrototype(string symbolName, string instanceId, MagnetType magnetType, Core.Framework.Extension.System.Color color, int opacity, int lineWidth, int lineDash, IDrawingLevel[] levels)
            : base(symbolName, instanceId, magnetType, color, opacity, lineWidth, lineDash, 60, levels)
        {
            // These points are not built from any memento, so values set on them stay with this
            // prototype.
            StartPoint = new Point();
            EndPoint = new Point();
        }

        public override DrawingType DrawingType { get; } = DrawingType.FibonacciRetracement;
        public bool ShowPrices { get; set; }

        public IPoint StartPoint { get; }
        public IPoint EndPoint { get; }

        /// <summary>
        /// Rotation is a no-op here, so the prototype's points keep their current values.
        /// </summary>
        public void Rotate(RotationDirection rotationDirection)
        {
        }
    }
}
