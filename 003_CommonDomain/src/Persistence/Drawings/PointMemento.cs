namespace Common.Domain.Persistence.Drawings
{
    using System;

    /// <summary>
    /// Chart anchor point; either coordinate may be null.
    /// </summary>
    public class PointMemento
    {
        public double? Price
        {
            get;
            set;
        }

        public DateTime? DateTime
        {
            get;
            set;
        }
    }
}
