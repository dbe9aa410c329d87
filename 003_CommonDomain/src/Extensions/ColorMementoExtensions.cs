/*
 * Converts between a Color and its persisted ColorMemento by copying the four ARGB channels. A
 * round trip through both methods keeps every channel value.
 */
using Common.Domain.Persistence;
using Core.Framework.Extension.System;

namespace Common.Domain.Extensions
{
    public static class ColorMementoExtensions
    {
        public static ColorMemento ToColorMemento(this Color color)
        {
            return new ColorMemento
            {
                A = color.A,
                R = color.R,
                G = color.G,
                B = color.B
            };
        }

        public static Color ToPclColor(this ColorMemento colorMemento)
        {
            // FromArgb takes alpha, red, green, blue in that order, matching the memento fields.
            return Color.FromArgb(colorMemento.A, colorMemento.R, colorMemento.G, colorMemento.B);
        }
    }
}
