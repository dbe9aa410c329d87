/*
 * Container that overlays one ClosingDealChartBalloonView per chart point, next to the pixel for
 * that point's time and price. For each point, AddBalloons creates and prepares a balloon,
 * measures it, sets its X and Y, and adds it. When NeedsManualLayout is set, it also measures and
 * lays the balloon out explicitly. The Y positions of placed balloons go into a list that every
 * later balloon is checked against, so the order of points decides which balloon gets pushed
 * aside.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Localization;
using Color = Android.Graphics.Color;
using R = Mobile.Droid.miriNex.Resource;
using Math = System.Math;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart
{
    [Register("mirinex.ClosingDealChartBalloons")]
    public sealed class ClosingDealChartBalloons : FrameLayout
    {
        /// <summary>
        /// Text size defaults to the large-text dimension when the context has resources; otherwise
        /// it stays zero until set.
        /// </summary>
        public ClosingDealChartBalloons([NotNull] Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
            if (context.Resources is {} res)
            {
                TextSize = res.GetDimension(R.Dimension.LargeText);
            }
        }

        public float TextSize { get; set; }

        /// <summary>
        /// When true, each added balloon is measured and laid out at its measured size right away
        /// instead of waiting for this container's layout pass.
        /// </summary>
        public bool NeedsManualLayout { get; set; }

        /// <summary>
        /// Gap between the point and the balloon, converted to pixels before use on both axes.
        /// </summary>
        private const float MarginFromTriangle = 5F;

        public void AddBalloons(
            [NotNull] List<IClosingDealChartPointViewModel> points,
            [NotNull] IDateTimeTransformationCalculator dateTimeTransformationCalculator,
            [NotNull] DateTimeTransformation dateTimeTransformation,
            [NotNull] IYTransformation priceTransformation,
            Color positiveAccentColor,
            Color negativeAccentColor)
        {
            var balloonsVerticalPositions = new List<float>();

            foreach (var chartPointViewModel in points)
            {
                ClosingDealChartBalloonView balloonView = Create(
                    positiveAccentColor,
                    negativeAccentColor,
                    chartPointViewModel);
                // Measuring works here only because Create has already called PrepareItems. The
                // bounds feed both the placement and the manual layout.
                var balloonViewBounds = balloonView.MeasureBounds();

                balloonsVerticalPositions = SetPosition(
                    balloonView,
                    balloonViewBounds,
                    dateTimeTransformationCalculator,
                    dateTimeTransformation,
                    priceTransformation,
                    chartPointViewModel,
                    balloonsVerticalPositions);

                AddView(balloonView);
                LayoutIfNeeded(balloonView, balloonViewBounds);
            }
        }

        /// <summary>
        /// Returns the same list it was given, now holding this balloon's Y; AddBalloons reassigns
        /// it to itself.
        /// </summary>
        List<float> SetPosition(View balloonView,
            RectangleF balloonViewBounds,
            IDateTimeTransformationCalculator dateTimeTransformationCalculator,
            IDateTimeTransformation dateTimeTransformation,
            IYTransformation priceTransformation,
            IClosingDealChartPointViewModel point,
            List<float> balloonsVerticalPositions)
        {
            var width = balloonViewBounds.Width;
            var height = balloonViewBounds.Height;

            SetXPosition(balloonView, dateTimeTransformationCalculator, dateTimeTransformation, point, width);
            SetYPosition(balloonView, priceTransformation, point, balloonsVerticalPositions, height);

            return balloonsVerticalPositions;
        }

        /// <summary>
        /// X is the point's time pixel plus the margin. If the balloon would pass the right edge,
        /// it is pulled left to end one line width inside. For example, with Width 500, balloon
        /// width 120 and desired 420, the right edge 540 exceeds 500, so X becomes 500 − 120 − 1 =
        /// 379. The left edge is not clamped.
        /// </summary>
        private void SetXPosition(View balloonView, IDateTimeTransformationCalculator dateTimeTransformationCalculator, IDateTimeTransformation dateTimeTransformation, IClosingDealChartPointViewModel point, float balloonViewWidth)
        {
            var marginFromTriangle = MarginFromTriangle.ToPixelsFloat();

            var oneMinimalLineWidthPixels = 1.ToPixelsFloat();

            var desiredX = dateTimeTransformationCalculator.GetPixelByDateTime(dateTimeTransformation, point.Time).ToFloat() + marginFromTriangle;

            if (desiredX + balloonViewWidth > Width)
            {
                desiredX = Width - balloonViewWidth - oneMinimalLineWidthPixels;
            }

            balloonView.SetX(desiredX);
        }

        /// <summary>
        /// Y starts at the price pixel plus the margin. It is moved off earlier balloons, then kept
        /// inside the container, and the final value is recorded for later balloons.
        /// </summary>
        private void SetYPosition(
            View balloonView,
            IYTransformation priceTransformation,
            IClosingDealChartPointViewModel point,
            List<float> balloonsVerticalPositions,
            float balloonViewHeight)
        {
            var marginFromTriangle = MarginFromTriangle.ToPixelsFloat();

            var desiredY = priceTransformation.GetPixelByPrice(point.Price).ToFloat() + marginFromTriangle;
            desiredY = CorrectYPositionIfBalloonOverlapsAnotherBalloons(desiredY, balloonViewHeight, balloonsVerticalPositions);
            desiredY = CorrectYPositionIfBalloonIsOutsideParentViewBorders(desiredY, balloonViewHeight);

            balloonView.SetY(desiredY);
            balloonsVerticalPositions.Add(desiredY);
        }

        /// <summary>
        /// Each earlier Y is tested once, in placement order. For height 40 and an earlier Y of
        /// 100, a desired 120 becomes 140 and a desired 90 becomes 60. A desired 100 fails both
        /// strict tests and stays. A shift made against one entry is not rechecked against entries
        /// already passed.
        /// </summary>
        private static float CorrectYPositionIfBalloonOverlapsAnotherBalloons(float desiredY, float balloonViewHeight, List<float> alreadyPlacedBalloonsVerticalPositions)
        {
            foreach (var verticalPosition in alreadyPlacedBalloonsVerticalPositions)
            {
                var bottomBoundershipY = verticalPosition;
                if (desiredY > bottomBoundershipY && desiredY - balloonViewHeight < bottomBoundershipY)
                {
                    // the balloon top border is above the bound but the bottom border is below
                    // we apply the balloon down, so it didn't overlap another one
                    desiredY = bottomBoundershipY + balloonViewHeight;
                }

                var upperBoundershipY = verticalPosition;
                if (desiredY < upperBoundershipY && desiredY + balloonViewHeight > upperBoundershipY)
                {
                    // the balloon top border is below the bound but the bottom border is above
                    // we apply the balloon up, so it didn't overlap another one
                    desiredY = upperBoundershipY - balloonViewHeight;
                }
            }

            return desiredY;
        }

        /// <summary>
        /// A balloon that overflows the bottom is moved to three heights above the bottom edge; a
        /// negative Y then becomes one height plus 5 dp. For example, with Height 300 and balloon
        /// height 40, a desired 280 reaches 320 and becomes 180. With Height 100, the first rule
        /// gives −20 and the second turns it into 40 plus 5 dp.
        /// </summary>
        private float CorrectYPositionIfBalloonIsOutsideParentViewBorders(
            float desiredY,
            float balloonViewHeight)
        {
            var spaceToTopBorder = desiredY + balloonViewHeight;
            if (spaceToTopBorder > Height)
            {
                desiredY = Height - balloonViewHeight * 3;
            }

            if (desiredY < 0)
            {
                desiredY = balloonViewHeight + 5.DpToPx();
            }

            return desiredY;
        }

        /// <summary>
        /// Rounds the bounds up to whole pixels and forces that exact size. The view is laid out at
        /// the origin, so its place comes from the X and Y set earlier.
        /// </summary>
        void LayoutIfNeeded(View balloonView, RectangleF balloonViewBounds)
        {
            if (!NeedsManualLayout)
            {
                return;
            }

            var width = View.MeasureSpec.MakeMeasureSpec((int)Math.Ceiling(balloonViewBounds.Width), MeasureSpecMode.Exactly);
            var height = View.MeasureSpec.MakeMeasureSpec((int)Math.Ceiling(balloonViewBounds.Height), MeasureSpecMode.Exactly);

            balloonView.Measure(width, height);
            balloonView.Layout(0, 0, balloonView.MeasuredWidth, balloonView.MeasuredHeight);
        }

        /// <summary>
        /// Buy points use the positive accent color and every other side the negative one; the pips
        /// text is the point's Volume. PrepareItems must follow these assignments so the items
        /// exist before MeasureBounds.
        /// </summary>
        private ClosingDealChartBalloonView Create(Color positiveAccentColor, Color negativeAccentColor, IClosingDealChartPointViewModel point)
        {
            var title = point.TradeSide.ToLocalizedString();
            var pips = point.Volume;
            var profit = point.GetProfitString();
            var view = new ClosingDealChartBalloonView(Context)
            {
                TextSize = TextSize,
                TradeSide = point.TradeSide,
                Profit = profit,
                Pips = pips,
                Title = title,
                ProtectionColor = point.TradeSide == TradeSide.Buy ? positiveAccentColor : negativeAccentColor
            };
            view.PrepareItems();

            return view;
        }
    }
}
