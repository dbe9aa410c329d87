using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    /// <summary>One stretch of the hue scale, from one colour to the next.</summary>
    public sealed record ColorRange(Argb StartArgb, Argb EndArgb);
}
