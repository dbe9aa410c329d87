using System;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    /// <summary>
    /// A view that reports the screen area it draws (its touch area) and when that area changes.
    /// </summary>
    public interface IViewWithBounds
    {
        Bounds Bounds { get; }

        event Action BoundsChanged;
    }
}
