/*
 * Builds the colour area from the starting colour and wraps up to five recent colours as swatches.
 * Each swatch's command calls the area's SetArgb, so tapping one moves the scale and the point.
 * CurrentArgb simply reads the area's colour.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom
{
    /// <summary>
    /// The custom picker: the colour area and the recently used colours (up to five); a recent colour moves the area to it.
    /// </summary>
    public sealed class CustomColorPickerViewModel
    {
        public CustomColorPickerViewModel(Argb argb, IReadOnlyList<Argb> recentColors)
        {
            ColorAreaViewModel = new ColorAreaViewModel(argb);
            // Take(5) ignores any further recent colours. When fewer are given, ElementAtOrDefault
            // leaves the remaining properties null; for example, with two colours, ColorViewModel3
            // to ColorViewModel5 are null.
            var recent = recentColors.Take(5).Select(c => new ColorViewModel(c, ColorAreaViewModel.SetArgb)).ToList();
            ColorViewModel1 = recent.ElementAtOrDefault(0);
            ColorViewModel2 = recent.ElementAtOrDefault(1);
            ColorViewModel3 = recent.ElementAtOrDefault(2);
            ColorViewModel4 = recent.ElementAtOrDefault(3);
            ColorViewModel5 = recent.ElementAtOrDefault(4);
        }

        public ColorAreaViewModel ColorAreaViewModel { get; }

        public IColorViewModel ColorViewModel1 { get; }
        public IColorViewModel ColorViewModel2 { get; }
        public IColorViewModel ColorViewModel3 { get; }
        public IColorViewModel ColorViewModel4 { get; }
        public IColorViewModel ColorViewModel5 { get; }

        public Argb CurrentArgb => ColorAreaViewModel.CurrentArgb;
    }
}
