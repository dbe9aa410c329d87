/*
 * An IPoint that reads and writes straight through to a PointMemento, so changing it changes the
 * persisted point.
 */
using System;
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings
{
    public class PointWithMemento : IPoint
    {
        private readonly PointMemento _memento;

        public PointWithMemento(PointMemento memento)
        {
            _memento = memento;
        }

        public double? Price
        {
            get => _memento.Price;
            set
            {
                // Nullable.Equals treats two nulls as equal, so assigning null to a point that is
                // already null leaves the memento untouched. This class raises no change
                // notification itself.
                if (Nullable.Equals(_memento.Price, value))
                {
                    return;
                }

                _memento.Price = value;
            }
        }

        public DateTime? DateTime
        {
            get => _memento.DateTime;
            set
            {
                if (Nullable.Equals(_memento.DateTime, value))
                {
                    return;
                }

                _memento.DateTime = value;
            }
        }
    }
}
