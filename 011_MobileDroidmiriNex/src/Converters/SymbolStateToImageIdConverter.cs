/*
 * Derives a status icon from a symbol state, then maps it to an integer id. GetIconColor maps the
 * same icon to a color resolved through a view. Both switches list the same seven icon values, so
 * a new icon value must be added to both. Otherwise it throws ArgumentOutOfRangeException.
 */
namespace Mobile.Droid.miriNex.Converters
{
    using System;
    using Android.Graphics;
    using Android.Views;
    using Core.Binding.Converters;
    using Common.Domain.Symbols;
    using Mobile.Droid.miriNex.Views.Extensions;

    public sealed class SymbolStateToImageIdConverter : ValueConverter<SymbolState, int>
    {
        public static readonly SymbolStateToImageIdConverter Instance = new();

        private SymbolStateToImageIdConverter()
        {
        }

        protected override int TypedConvert(SymbolState value, object? parameter)
        {
            return Convert(value);
        }

        public static int Convert(SymbolState value)
        {
            // Both methods start from ToSymbolStatusIcon, so for one state the image and the color
            // come from the same icon value.
            SymbolStatusIcon symbolStatusIcon = value.ToSymbolStatusIcon();

            return symbolStatusIcon switch
            {
                SymbolStatusIcon.Unknown => 2131165919,
                SymbolStatusIcon.Open => 2131165915,
                SymbolStatusIcon.MarketBreak => 2131165913,
                SymbolStatusIcon.Closed => 2131165909,
                SymbolStatusIcon.PendingOrdersAvailable => 2131165917,
                SymbolStatusIcon.ClosingOnly => 2131165907,
                SymbolStatusIcon.LongOnly => 2131165911,
                _ => throw new ArgumentOutOfRangeException(nameof(symbolStatusIcon))
            };
        }

        /// <summary>
        /// Static and not part of the binding path. The caller supplies the view that resolves the
        /// color id.
        /// </summary>
        public static Color GetIconColor(SymbolState value, View view)
        {
            SymbolStatusIcon symbolStatusIcon = value.ToSymbolStatusIcon();

            return view.GetColorById(symbolStatusIcon switch
            {
                SymbolStatusIcon.Unknown => 2131034850,
                SymbolStatusIcon.Open => 2131034848,
                SymbolStatusIcon.MarketBreak => 2131034847,
                SymbolStatusIcon.Closed => 2131034844,
                SymbolStatusIcon.PendingOrdersAvailable => 2131034849,
                SymbolStatusIcon.LongOnly => 2131034846,
                SymbolStatusIcon.ClosingOnly => 2131034845,
                _ => throw new ArgumentOutOfRangeException(nameof(symbolStatusIcon))
            });
        }
    }
}
