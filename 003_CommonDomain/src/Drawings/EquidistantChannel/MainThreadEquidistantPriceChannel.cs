/*
 * Presents a saved equidistant price channel on the main thread. Every property reads from and
 * writes to the memento directly. Both points wrap the memento's StartPoint and EndPoint objects.
 * The two boolean settings raise a settings-changed notification, but only when their value really
 * changes. Distance is stored without raising any notification. Rotate rewrites both points and
 * then raises a single points-updated notification.
 */
using Common.Domain.Drawings.Beam;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.EquidistantChannel
{
    public class MainThreadEquidistantPriceChannel : MainThreadDrawingBase<EquidistantPriceChannelMemento>, IMainThreadEquidistantPriceChannel
    {
        public MainThreadEquidistantPriceChannel(EquidistantPriceChannelMemento memento, string originalDrawingId)
            : base(memento, originalDrawingId)
        {
            // The points are built from the memento that the base constructor stored, so they
            // share its point objects.
            StartPoint = new PointWithMemento(Memento.StartPoint);
            EndPoint = new PointWithMemento(Memento.EndPoint);
        }

        public override DrawingType DrawingType => DrawingType.EquidistantPriceChannel;

        public IPoint StartPoint { get; private set; }
        public IPoint EndPoint { get; private set; }

        public double Distance
        {
            get => Memento.Distance;
            set
            {
                // This is an exact double comparison, so a value that differs only by rounding
                // counts as a change.
                if (Memento.Distance == value)
                {
                    return;
                }

                // Unlike the two boolean settings below, a Distance change raises no notification.
                Memento.Distance = value;
            }
        }

        public bool ExtendToInfinity
        {
            get => Memento.ExtendToInfinity;
            set
            {
                // This guard means that assigning the current value again raises no settings
                // notification.
                if (Memento.ExtendToInfinity == value)
                {
                    return;
                }

                Memento.ExtendToInfinity = value;
                RaiseSettingsChanged();
            }
        }

        public bool ShowAngle
        {
            get => Memento.ShowAngle;
            set
            {
                if (Memento.ShowAngle == value)
                {
                    return;
                }

                Memento.ShowAngle = value;
                RaiseSettingsChanged();
            }
        }

        /// <summary>
        /// Rotation moves the memento-wrapping points in place and then reports a points update.
        /// </summary>
        public void Rotate(RotationDirection rotationDirection)
        {
            // For example, rotating might return a start and end pair that the next two lines copy
            // into the existing point objects. The properties themselves are never reassigned, so
            // anyone holding these point objects sees the new coordinates.
            var (newStartPoint, newEndPoint) = rotationDirection.Rotate(StartPoint, EndPoint);
            (StartPoint.Price, StartPoint.DateTime) = (newStartPoint.Price, newStartPoint.DateTime);
            (EndPoint.Price, EndPoint.DateTime) = (newEndPoint.Price, newEndPoint.DateTime);
            // This is raised once, after both points are written, so a listener never sees a new
            // start paired with an old end.
            RaisePointsUpdatedFromMainThread();
        }
    }
}
