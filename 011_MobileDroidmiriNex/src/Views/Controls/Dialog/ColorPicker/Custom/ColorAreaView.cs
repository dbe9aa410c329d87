/*
 * Paints a colour field inside the view's padding, with the main colour at the top-right, white at
 * the top-left and black along the bottom. Two linear gradients are multiplied into one shader.
 * Setting MainArgb to a different value schedules a redraw, and Draw rebuilds the paint on each
 * pass from the current colour and bounds.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Core.Framework.Extension.System;
using JetBrains.Annotations;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    [Register("ctrader.ColorAreaView")]
    public sealed class ColorAreaView : View
    {
        private Argb _mainArgb;

        public ColorAreaView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Renders this view on a software layer, so the composed gradient shader is drawn by
            // the software pipeline.
            SetLayerType(LayerType.Software, null);
        }

        public Argb MainArgb
        {
            get => _mainArgb;
            [UsedImplicitly]
            set
            {
                // Equal values return early, so re-assigning the same colour does not trigger
                // another redraw.
                if (_mainArgb == value)
                {
                    return;
                }
                _mainArgb = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The drawable area is the view minus its padding, with PaddingStart treated as the left
        /// edge and PaddingEnd as the right edge.
        /// </summary>
        private int AreaBottom => Height - PaddingBottom;
        private int AreaEnd => Width - PaddingEnd;
        private int AreaTop => PaddingTop;
        private int AreaStart => PaddingStart;

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            var (left, top, right, bottom) = (AreaStart, AreaTop, AreaEnd, AreaBottom);
            // The paint is created on every draw and disposed when Draw returns.
            using var paint = CreateMainGradientPaint(left, top, right, bottom);
            canvas.DrawRect(left, top, right, bottom, paint);
        }

        /// <summary>
        /// Creates paint with composed horisontal gradient from white to main color and vertical gradient from white to black
        /// </summary>
        private Paint CreateMainGradientPaint(float left, float top, float right, float bottom)
        {
            var paint = new Paint();
            paint.SetStyle(Paint.Style.Fill);

            // The start point is the right edge, so MainArgb sits at the right and white at the
            // left; beyond the edges, Clamp repeats the end colours.
            var horizontal = new LinearGradient(
                right,
                top,
                left,
                top,
                MainArgb.ToAndroidColor(),
                Color.White,
                Shader.TileMode.Clamp
            );

            var vertical = new LinearGradient(
                left,
                top,
                left,
                bottom,
                Color.White,
                Color.Black,
                Shader.TileMode.Clamp
            );

            // Multiply takes the product of the two gradients per channel. For a pure red main
            // colour, a pixel halfway across and halfway down is about (255,128,128) times 128/255
            // grey, which gives roughly (128,64,64); the bottom row is black for any main colour.
            paint.SetShader(new ComposeShader(horizontal, vertical, PorterDuff.Mode.Multiply));

            return paint;
        }
    }
}
