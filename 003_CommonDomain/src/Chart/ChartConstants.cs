/*
 * Shared tuning values for chart drawing and interaction: tap and aura distances in
 * device-independent units, bar and line style ranges, count limits for drawings and indicators,
 * and fixed colours. Values that depend on another member are computed once, when the class is
 * first used.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;

namespace Common.Domain.Chart
{
    public static class ChartConstants
    {
        public static readonly TimeSpan DoubleClickTimeOut = 1.Second();
        public const double DefaultDistanceFromTradeToProtectionInDiu = 40.0;
        public const double AuraWidthInDiu = 10.0;
        public const double LinesTapDistanceInDiu = 20.0;
        public const double DotsTapDistanceInDiu = 20.0;
        public const double DuplicatedDrawingOffsetInDiu = 30.0;
        public static readonly Color LockedColor = Color.FromArgb(255, 127, 127, 127);
        /// <summary>
        /// Static readonly fields are set in textual order, so this line must stay below
        /// LockedColor. DrawingLineAuraAlpha is a const and can be declared anywhere. Its value of
        /// 77 out of a byte's 255 is about 30% opacity.
        /// </summary>
        public static readonly Color LockedAuraColor = LockedColor.WithAlpha(DrawingLineAuraAlpha);

        /// <summary>
        /// Bounds on bar width. Callers are expected to keep widths between 3 and 300.
        /// </summary>
        public const int MinimumBarWidth = 3;
        public const int MaximumBarWidth = 300;
        public const double TickVolumePartFromMainPanelHeight = 0.2;
        public const double TrendBarsVerticalOffsetPercentage = 0.05;

        /// <summary>
        /// Dash and width ranges are inclusive pairs: dash 0 to 5 and width 1 to 5.
        /// </summary>
        public const int MinLineDash = 0;
        public const int MaxLineDash = 5;
        public const int MinLineWidth = 1;
        public const int MaxLineWidth = 5;
        public const int DefaultStepSize = 1;

        /// <summary>
        /// Limits on how many drawings and indicators a chart allows. Indicators that are not
        /// overlays have their own lower cap of 10.
        /// </summary>
        public const int MaxDrawingsCount = 30;
        public const int MaxIndicatorsCount = 15;
        public const int MaxNonOverlayIndicatorsCount = 10;

        public static readonly Color DefaultDrawingColor = Color.FromArgb(255, 170, 137, 198);

        public const int BoundsOffset = 21;
        public const int DrawingAuraWidthInDiu = 21;
        public const int LockedDrawingAuraWidthInDiu = 12;

        public static Color ReadyToCreateProtectionColor { get; } = Color.FromArgb(255, 120, 144, 156);
        public const double DistanceForDuplicatePriceAlertInDiu = 20.0;

        public const byte DrawingLineAuraAlpha = 77;
        public const int Drawing60PercentMaximumOpacity = 60;
        public const int DrawingMaximumOpacity = 100;
    }
}
