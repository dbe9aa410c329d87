using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    /// <summary>
    /// A view model that is told the screen area of its view (to hit-test touches on it).
    /// </summary>
    public interface IBoundsViewModel
    {
        Bounds Bounds { set; }
    }
}
