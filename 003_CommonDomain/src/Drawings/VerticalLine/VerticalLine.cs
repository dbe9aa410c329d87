/*
 * Vertical line drawing whose only own value is a nullable DateTime, read from and written
 * straight to its memento.
 */
using Common.Domain.Persistence.Drawings;
using System;

namespace Common.Domain.Drawings.VerticalLine
{
    public sealed class VerticalLine : MainThreadDrawingBase<VerticalLineMemento>, IVerticalLine
    {
        public VerticalLine(VerticalLineMemento memento, string originalDrawingId) : base(memento, originalDrawingId)
        {
        }

        public override DrawingType DrawingType => DrawingType.VerticalLine;

        public DateTime? DateTime
        {
            get => Memento.DateTime;
            // The setter stores null as given and never calls RaiseSettingsChanged.
            set => Memento.DateTime = value;
        }
    }
}
