/*
 * Builds 25 swatches from a table of packed ARGB values and splits them into five rows of five.
 * Each swatch's command calls Select, which stores CurrentArgb and sets IsSelected on every swatch
 * by equality, so at most one matching colour is marked. A colour that is not in the table still
 * becomes CurrentArgb but marks nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard
{
    /// <summary>A row of five swatches of the standard palette.</summary>
    public sealed class ColorRowViewModel
    {
        /// <summary>
        /// Reads indexes 0 to 4, so the list must hold at least five swatches; any beyond the fifth
        /// are ignored.
        /// </summary>
        public ColorRowViewModel(IReadOnlyList<IColorViewModel> colors)
        {
            (ColorViewModel1, ColorViewModel2, ColorViewModel3, ColorViewModel4, ColorViewModel5) = (colors[0], colors[1], colors[2], colors[3], colors[4]);
        }

        public IColorViewModel ColorViewModel1 { get; }
        public IColorViewModel ColorViewModel2 { get; }
        public IColorViewModel ColorViewModel3 { get; }
        public IColorViewModel ColorViewModel4 { get; }
        public IColorViewModel ColorViewModel5 { get; }
    }

    /// <summary>
    /// The standard 5x5 palette; one swatch is picked at a time (none when the current colour is not in the palette).
    /// </summary>
    public sealed class StandardColorPickerViewModel
    {
        /// <summary>
        /// Each entry packs alpha, red, green and blue from the high byte to the low byte. There
        /// must be 25 entries, because the constructor reads five full rows by index.
        /// </summary>
        private static readonly uint[] Palette =
        {
            0xFFFFFFFF, 0xFFBDBDBD, 0xFF808080, 0xFF424242, 0xFF000000,
            0xFFFFCDD2, 0xFFF44336, 0xFFD32F2F, 0xFFFF9800, 0xFFFFEB3B,
            0xFFC8E6C9, 0xFF4CAF50, 0xFF388E3C, 0xFF009688, 0xFF00BCD4,
            0xFFBBDEFB, 0xFF2196F3, 0xFF1976D2, 0xFF3F51B5, 0xFF0D47A1,
            0xFFE1BEE7, 0xFF9C27B0, 0xFF7B1FA2, 0xFFAA89C6, 0xFFE91E63,
        };

        private readonly List<ColorViewModel> _colors;

        public StandardColorPickerViewModel(Argb argb)
        {
            // Each shift moves one channel into the low byte, and the byte cast drops everything
            // above it: >> 24 gives alpha and >> 16 gives red.
            _colors = Palette.Select(c => new ColorViewModel(Argb.From((byte)(c >> 24), (byte)(c >> 16), (byte)(c >> 8), (byte)c), Select)).ToList();
            // Row r takes entries r * 5 to r * 5 + 4; row 2, for example, gets entries 10 to 14.
            var rows = Enumerable.Range(0, 5).Select(r => new ColorRowViewModel(_colors.Skip(r * 5).Take(5).ToList())).ToList();
            (RowViewModel1, RowViewModel2, RowViewModel3, RowViewModel4, RowViewModel5) = (rows[0], rows[1], rows[2], rows[3], rows[4]);
            // Runs after _colors exists, so the initial colour marks its swatch.
            Select(argb);
        }

        public ColorRowViewModel RowViewModel1 { get; }
        public ColorRowViewModel RowViewModel2 { get; }
        public ColorRowViewModel RowViewModel3 { get; }
        public ColorRowViewModel RowViewModel4 { get; }
        public ColorRowViewModel RowViewModel5 { get; }

        public Argb CurrentArgb { get; private set; }

        private void Select(Argb argb)
        {
            CurrentArgb = argb;
            foreach (var color in _colors)
                color.IsSelected = color.Argb == argb;
        }
    }
}
