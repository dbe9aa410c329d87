/*
 * A vertical line drawing placed at a settable date and time that may be null.
 */
using System;

namespace Common.Domain.Drawings.VerticalLine
{
    public interface IVerticalLine : IMainThreadDrawing
    {
        DateTime? DateTime { get; set; }
    }
}
