using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Services
{
    /// <summary>Horizontal zoom of the chart: stretches the bars, within limits, and snaps them to whole pixels.</summary>
    public interface IZoomService
    {
        IZoomParameters Scale(IZoomParameters zoomParameters, double scaleFactor);

        IZoomParameters SnapToPixels(IZoomParameters zoomParameters);
    }

    [Export(typeof(IZoomService))]
    public sealed class ZoomService : IZoomService
    {
        public const double MinBarSpacing = 2, MaxBarSpacing = 80;

        public IZoomParameters Scale(IZoomParameters zoomParameters, double scaleFactor)
        {
            var spacing = Math.Clamp(zoomParameters.BarSpacing * scaleFactor, MinBarSpacing, MaxBarSpacing);
            return Create(spacing);
        }

        public IZoomParameters SnapToPixels(IZoomParameters zoomParameters) => Create(Math.Round(zoomParameters.BarSpacing));

        /// <summary>The body takes 60% of the spacing, the wick one pixel.</summary>
        public static IZoomParameters Create(double barSpacing) => new ZoomParameters(barSpacing, Math.Max(1, Math.Floor(barSpacing * 0.6)), 1);
    }
}
