/*
 * Describes a text box drawing with a top-left anchor, a width and height in dp, and editable text
 * with its size and italic or bold style. Text and background each have their own colour and
 * opacity percent. Each opacity also has read-only minimum and maximum bounds.
 */
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.Text
{
    public interface IMainThreadText : IDrawingWithOpacity
    {
        IPoint TopLeftPoint { get; }

        double WidthInDp { get; set; }
        double HeightInDp { get; set; }

        string Text { get; set; }
        int TextSize { get; set; }

        bool IsItalic { get; set; }
        bool IsBold { get; set; }

        Color TextColor { get; set; }
        int TextColorOpacityPercent { get; set; }
        int MinTextOpacity { get; }
        int MaxTextOpacity { get; }

        Color BackgroundColor { get; set; }
        int BackgroundColorOpacityPercent { get; set; }
        int MinBackgroundOpacity { get; }
        int MaxBackgroundOpacity { get; }
    }
}
