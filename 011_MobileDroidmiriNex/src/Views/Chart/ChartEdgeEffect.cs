/*
 * Draws Android overscroll glows at the chart's left or right edge and drives their animation. The
 * owner calls SetSize first, then passes drags to SetOverScroll, flings to SetAbsorb and finger
 * lifts to ReleaseOverScroll, and each of these raises RedrawRequired. Draw keeps raising it until
 * the active glow finishes, then releases and disposes that glow. Both sides share one running
 * pull total, which is reset on release.
 */
using System;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Extensions;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class ChartEdgeEffect : IDisposable
    {
        #region Fields

        private Context _context;
        
        private int _height;
        private EdgeEffectCompat _leftEdgeEffect;
        /// <summary>
        /// Last pull as a fraction of the width, so each call passes only the increment to OnPull.
        /// </summary>
        private double _previousTotalDistance;
        private EdgeEffectCompat _rightEdgeEffect;
        private int _width;

        #endregion


        #region .ctor

        public ChartEdgeEffect(Context context)
        {
            _context = context;
        }

        #endregion


        #region Events

        public event Action RedrawRequired;

        #endregion


        #region Public Methods

        public void SetSize(int width, int height)
        {
            _width = width;
            _height = height;
        }

        public void Draw(Canvas canvas)
        {
            // Only one glow is drawn per call, and the left one wins when both exist.
            if (_leftEdgeEffect != null)
            {
                if (!_leftEdgeEffect.IsFinished)
                {
                    canvas.Save();
                    // Moving the origin to the bottom-left and rotating 270 degrees lays the
                    // glow's top edge along the left side, so its width and height are swapped.
                    canvas.Translate(0, _height);
                    canvas.Rotate(270, 0, 0);
                    _leftEdgeEffect.SetSize(_height, _width);

                    _leftEdgeEffect.Draw(canvas);
                    canvas.Restore();

                    RedrawRequired.Raise();
                }
                else
                {
                    // A finished glow is released and dropped, so a later pull or fling starts a
                    // fresh one.
                    ReleaseOverScroll();

                    _leftEdgeEffect.Dispose();
                    _leftEdgeEffect = null;
                }
            }
            else if (_rightEdgeEffect != null)
            {
                if (!_rightEdgeEffect.IsFinished)
                {
                    canvas.Save();
                    // Moving the origin to the top-right and rotating 90 degrees lays the glow
                    // along the right side.
                    canvas.Translate(_width, 0);
                    canvas.Rotate(90, 0, 0);
                    _rightEdgeEffect.SetSize(_height, _width);

                    _rightEdgeEffect.Draw(canvas);
                    canvas.Restore();

                    RedrawRequired.Raise();
                }
                else
                {
                    ReleaseOverScroll();

                    _rightEdgeEffect.Dispose();
                    _rightEdgeEffect = null;
                }
            }
        }

        public void SetOverScroll(double absolutePixelDistance, OverScrollSide overScrollSide)
        {
            // SetSize must have set a nonzero width first. With width 1000, pulls of 100 then 250
            // pixels give totals 0.1 and 0.25, so OnPull receives 0.1 then 0.15.
            var totalDistance = absolutePixelDistance / _width;
            var delta = totalDistance - _previousTotalDistance;
            _previousTotalDistance = totalDistance;

            if (overScrollSide == OverScrollSide.Left)
            {
                _leftEdgeEffect ??= new EdgeEffectCompat(_context);
                _leftEdgeEffect.OnPull((float) delta);
            }
            else
            {
                _rightEdgeEffect ??= new EdgeEffectCompat(_context);
                _rightEdgeEffect.OnPull((float) delta);
            }

            RedrawRequired.Raise();
        }

        public void SetAbsorb(int velocity, OverScrollSide overScrollSide)
        {
            // A fling is ignored while either glow exists, so it never restarts a running
            // animation.
            if (_leftEdgeEffect != null || _rightEdgeEffect != null) return;

            if (overScrollSide == OverScrollSide.Left)
            {
                _leftEdgeEffect = new EdgeEffectCompat(_context);
                _leftEdgeEffect.OnAbsorb(velocity);
            }
            else
            {
                _rightEdgeEffect = new EdgeEffectCompat(_context);
                _rightEdgeEffect.OnAbsorb(velocity);
            }

            RedrawRequired.Raise();
        }

        public void ReleaseOverScroll()
        {
            // Resetting the total makes the first delta of the next drag equal to its full
            // distance.
            _previousTotalDistance = 0;

            _leftEdgeEffect?.OnRelease();
            _rightEdgeEffect?.OnRelease();
        }

        public void Dispose()
        {
            _leftEdgeEffect?.Dispose();
            _rightEdgeEffect?.Dispose();

            _context = null;
        }

        #endregion
    }
}
