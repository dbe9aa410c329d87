/*
 * Base for drawings that have an opacity stored in their memento. Opacity is a percentage between
 * a fixed minimum of 0 and a maximum that each subclass passes in.
 */
using System;
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings
{
    public abstract class MainThreadDrawingWithOpacity<TMemento> : MainThreadDrawingBase<TMemento>
        where TMemento : DrawingMementoWithOpacity
    {
        protected MainThreadDrawingWithOpacity(TMemento memento, string? originalDrawingId, int maxOpacity)
            : base(memento, originalDrawingId)
        {
            MaxOpacity = maxOpacity;
        }

        public int OpacityPercent
        {
            get => Memento.OpacityPercent;
            set
            {
                // Setting the current value again does nothing: it is not validated and raises no
                // SettingsChanged.
                if (Memento.OpacityPercent == value)
                {
                    return;
                }

                // The bounds are inclusive. With MaxOpacity 100, the values 0 and 100 are accepted
                // and 150 throws, leaving the memento unchanged.
                if (value < MinOpacity || value > MaxOpacity)
                {
                    throw new InvalidOperationException("Invalid opacity percent");
                }

                Memento.OpacityPercent = value;
                RaiseSettingsChanged();
            }
        }

        public int MinOpacity => 0;

        public int MaxOpacity { get; }
    }
}
