/*
 * Converts between RGB colours and an HSV model: the scale position holds hue as a fraction of 360
 * degrees, and the area point holds saturation (x) and inverted value (y). SetArgb goes from RGB
 * to HSV and writes both positions through their setters, so change notifications fire. MainArgb
 * and CurrentArgb go back from HSV to RGB on each read, always with full alpha. ColorScale pairs
 * adjacent hue stops into ranges that span the whole scale.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
using Point = Core.Framework.Extension.Chart.Point;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom
{
    /// <summary>
    /// The custom colour area: the hue scale position (0 top .. 1 bottom) picks the main colour, the point in the area
    /// picks saturation (x, 0 white .. 1 full) and brightness (y, 0 bright .. 1 black) of the current colour.
    /// </summary>
    public sealed class ColorAreaViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Red, yellow, green, cyan, blue, magenta and red again, each 60 degrees apart. The
        /// repeated red closes the loop, so positions 0 and 1 meet at the same colour.
        /// </summary>
        private static readonly Argb[] HueStops =
        {
            Argb.From(255, 255, 0, 0), Argb.From(255, 255, 255, 0), Argb.From(255, 0, 255, 0), Argb.From(255, 0, 255, 255),
            Argb.From(255, 0, 0, 255), Argb.From(255, 255, 0, 255), Argb.From(255, 255, 0, 0)
        };

        private double _colorScalePosition;
        private Point _colorAreaPosition;

        public ColorAreaViewModel(Argb argb)
        {
            // Only the two positions are touched here, so this runs safely before ColorScale is
            // assigned.
            SetArgb(argb);
            var ranges = new List<ColorRange>();
            // The i + 1 bound turns seven stops into six ranges, each pairing a stop with its
            // neighbour.
            for (var i = 0; i + 1 < HueStops.Length; i++)
                ranges.Add(new ColorRange(HueStops[i], HueStops[i + 1]));
            ColorScale = ranges;
        }

        public IReadOnlyList<ColorRange> ColorScale { get; }

        public double ColorScalePosition
        {
            get => _colorScalePosition;
            set
            {
                // Clamping keeps the position within 0..1. The dependent colours are announced
                // only when the stored value actually changed.
                if (SetProperty(ref _colorScalePosition, Math.Clamp(value, 0, 1)))
                {
                    RaisePropertyChanged(nameof(MainArgb));
                    RaisePropertyChanged(nameof(CurrentArgb));
                }
            }
        }

        public Point ColorAreaPosition
        {
            get => _colorAreaPosition;
            set
            {
                if (SetProperty(ref _colorAreaPosition, value))
                    RaisePropertyChanged(nameof(CurrentArgb));
            }
        }

        /// <summary>
        /// Uses full saturation and value, so it gives the pure hue at the scale position, ignoring
        /// the area point.
        /// </summary>
        public Argb MainArgb => FromHsv(_colorScalePosition * 360, 1, 1);

        /// <summary>
        /// Example: position 0 with point (0.5, 0.25) gives hue 0, saturation 0.5 and value 0.75.
        /// That yields c = 0.375 and m = 0.375, hence RGB (191, 96, 96).
        /// </summary>
        public Argb CurrentArgb => FromHsv(_colorScalePosition * 360, _colorAreaPosition.X, 1 - _colorAreaPosition.Y);

        /// <summary>Moves the scale and the area point to the given colour.</summary>
        public void SetArgb(Argb argb)
        {
            double r = argb.R / 255d, g = argb.G / 255d, b = argb.B / 255d;
            double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b)), delta = max - min;
            // Standard RGB-to-hue formula. Pure green (0, 255, 0) has max = g = 1 and delta = 1,
            // so hue = 60 * (0 + 2) = 120, scale position 1/3 and area point (1, 0). Grays have
            // delta 0 and get hue 0.
            double hue = delta == 0 ? 0
                : max == r ? 60 * ((g - b) / delta % 6)
                : max == g ? 60 * ((b - r) / delta + 2)
                : 60 * ((r - g) / delta + 4);
            // C# % keeps the sign of the dividend, so colours between magenta and red come out
            // negative. For example, (255, 0, 128) gives about -30, which becomes 330 here.
            if (hue < 0)
                hue += 360;
            ColorScalePosition = hue / 360;
            // Saturation is delta / max. Black has max 0, so saturation is set to 0 to avoid
            // dividing by zero. y is 1 - max, so brighter colours sit higher.
            ColorAreaPosition = new Point(max == 0 ? 0 : delta / max, 1 - max);
        }

        private static Argb FromHsv(double hue, double saturation, double value)
        {
            // A scale position of 1 gives hue 360, which wraps to 0 (red), matching the last hue
            // stop.
            hue %= 360;
            var c = value * saturation;
            var x = c * (1 - Math.Abs(hue / 60 % 2 - 1));
            var m = value - c;
            // Picks the 60-degree sector of the hue. c is the strongest channel, x the rising or
            // falling one, and the third channel is zero before m is added.
            var (r, g, b) = hue switch
            {
                < 60 => (c, x, 0d),
                < 120 => (x, c, 0d),
                < 180 => (0d, c, x),
                < 240 => (0d, x, c),
                < 300 => (x, 0d, c),
                _ => (c, 0d, x)
            };
            return Argb.From(255, ToByte(r + m), ToByte(g + m), ToByte(b + m));
        }

        /// <summary>
        /// Clamping first keeps rounding noise from wrapping past 0 or 255 in the byte cast.
        /// </summary>
        private static byte ToByte(double channel) => (byte)Math.Round(Math.Clamp(channel, 0, 1) * 255);
    }
}
