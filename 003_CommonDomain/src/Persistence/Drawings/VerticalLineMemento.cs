namespace Common.Domain.Persistence.Drawings
{
    using System;

    public class VerticalLineMemento : DrawingMemento
    {
        /// <summary>
        /// Nullable, so a line with no time set keeps that state.
        /// </summary>
        public DateTime? DateTime
        {
            get;
            set;
        }
    }
}
