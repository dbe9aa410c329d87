using Core.Framework.Extension.System;
using Common.Domain.Persistence;

namespace Common.Domain.Drawings.Beam
{
    public abstract class MainThreadBeamBase<TMemento> : MainThreadDrawingBase<TMemento>, IMainThreadBeam where TMemento : BeamMemento
    {
        protected MainThreadBeamBase(TMemento memento, string originalDrawingId)
            : base(memento, originalDrawingId)
        {
            // Wraps the memento's own point objects, so edits through StartPoint and EndPoint
            // land in the memento.
            StartPoint = new PointWithMemento(Memento.StartPoint);
            EndPoint = new PointWithMemento(Memento.EndPoint);
        }

        public IPoint StartPoint { get; private set; }

        public IPoint EndPoint { get; private set; }

        public bool ExtendToInfinity
        {
            get { return Memento.ExtendToInfinity; }

            set
            {
                // Setting the current value again returns early, so no settings change is raised
                // when nothing changed.
                if (Memento.ExtendToInfinity == value)
                    return;

                Memento.ExtendToInfinity = value;
                RaiseSettingsChanged();
            }
        }

        public bool ShowAngle
        {
            get { return Memento.ShowAngle; }

            set
            {
                if (Memento.ShowAngle == value)
                    return;

                Memento.ShowAngle = value;
                RaiseSettingsChanged();
            }
        }

        /// <summary>
        /// Moves the points to the pair returned for the direction. They stay the memento-wrapping
        /// instances created in the constructor, so the turn lands in the memento.
        /// </summary>
        public void Rotate(RotationDirection rotationDirection)
        {
            var(point1, point2) = rotationDirection.Rotate(StartPoint, EndPoint);
            (StartPoint.Price, StartPoint.DateTime) = (point1.Price, point1.DateTime);
            (EndPoint.Price, EndPoint.DateTime) = (point2.Price, point2.DateTime);

            // Listeners are told once, after both points are moved, so they never see one point
            // rotated and the other not.
            RaisePointsUpdatedFromMainThread();
        }
    }
}
