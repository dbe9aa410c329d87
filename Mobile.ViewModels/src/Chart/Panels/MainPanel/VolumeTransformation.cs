using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Panels.MainPanel
{
    /// <summary>Scales the tick volumes of the visible bars so the highest takes a quarter of the panel's height.</summary>
    public readonly struct VolumeTransformation
    {
        private readonly double _pixelsPerVolume;
        private readonly double _height;

        public VolumeTransformation(IReadOnlyList<double> tickVolume, int from, int to, double height)
        {
            var max = 0d;
            for (var i = Math.Max(0, from); i <= to && i < tickVolume.Count; i++)
                max = Math.Max(max, tickVolume[i]);
            _height = height;
            _pixelsPerVolume = max > 0 ? height / 4 / max : 0;
        }

        /// <summary>The y of the top of a volume's line (the line stands on the panel's bottom).</summary>
        public double GetVerticalOffsetFromBottom(double volume) => _height - volume * _pixelsPerVolume;
    }
}
