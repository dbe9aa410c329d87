/*
 * Helpers for Android views covering several tasks: wiring clicks to commands, adjusting layout
 * and visibility, enlarging a touch area, hit tests in screen coordinates, and ripple backgrounds.
 * They also look up colours from resources, theme attributes and Material surface levels. When a
 * needed layout parameter, theme, context or surface is null, the methods log a development error
 * with the stack trace and return; GetColorById then returns transparent.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.Color;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Extensions;
using AButton = Android.Widget.Button;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ViewExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ViewExtensions));

        /// <summary>
        /// The caller owns the returned listener and must dispose it to unsubscribe from Click.
        /// </summary>
        public static ViewClickListener PrebindClick(this View view, IMobileCommand command)
        {
            return new ViewClickListener(view, command);
        }

        /// <summary>
        /// Replaces the layout parameters with FrameLayout ones that keep only width and height, so
        /// margins from the old parameters are not carried over.
        /// </summary>
        public static void UpdateGravity(this View view, GravityFlags gravityFlags)
        {
            if (view.LayoutParameters is not { } viewLayoutParameters)
            {
                _logger.Info(Environment.StackTrace);
                _logger.DevError("Update gravity method can not work with null");
                return;
            }
            
            var frameLayoutParams = new FrameLayout.LayoutParams(viewLayoutParameters.Width, viewLayoutParameters.Height)
            {
                Gravity = gravityFlags
            };
            view.LayoutParameters = frameLayoutParams;
        }

        /// <summary>
        /// Alpha is set to 0 before the view becomes visible, so it appears only through the fade
        /// to 1.
        /// </summary>
        public static void SetVisible(this View view)
        {
            view.Alpha = 0f;
            view.Visibility = true.ToViewState();
            view.Animate()
                ?.Alpha(1f);
        }

        /// <summary>
        /// Grows the hit area on the first layout that yields a non-empty hit rect, then
        /// unsubscribes; layouts with no parent view or an empty rect keep it subscribed. The
        /// parent holds one TouchDelegate, so a second view in the same parent would replace the
        /// first. Example: a hit rect of 100,100 to 140,140 with 8 extra pixels becomes 92,92 to
        /// 148,148.
        /// </summary>
        public static void IncreaseTapableAreaForOnlyOneViewInParent(this View view, double extraTapAreaSizeInDiu)
        {
            view.LayoutChange += OnLayout;
            return;

            void OnLayout(object sender, View.LayoutChangeEventArgs args)
            {
                var extraTapAreaSizeInPixels = extraTapAreaSizeInDiu.ToPixels().ToInt();
                if (view.Parent is not View parentView)
                {
                    return;
                }

                var currentHitRect = new Rect();
                view.GetHitRect(currentHitRect);

                if (currentHitRect.IsEmpty)
                {
                    return;
                }

                currentHitRect.Left -= extraTapAreaSizeInPixels;
                currentHitRect.Top -= extraTapAreaSizeInPixels;
                currentHitRect.Right += extraTapAreaSizeInPixels;
                currentHitRect.Bottom += extraTapAreaSizeInPixels;

                parentView.TouchDelegate = new TouchDelegate(currentHitRect, view);
                view.LayoutChange -= OnLayout;
            }
        }

        /// <summary>
        /// Uses raw screen coordinates and compares them against the view's on-screen rectangle,
        /// whatever view received the event.
        /// </summary>
        public static bool IsTapped(this View view, MotionEvent motionEvent)
        {
            return view.ContainsPoint(motionEvent.RawX, motionEvent.RawY);
        }

        public static bool ContainsPoint(this View view, float x, float y)
        {
            var viewPosition = new int[2];
            var boundaries = view.GetViewRectangleOnScreen(viewPosition);
            // Coordinates are truncated to int before the test; for example, 10.9 becomes 10.
            return boundaries.Contains((int)x, (int)y);
        }

        public static bool IsTappedOutside(this View view, MotionEvent motionEvent)
        {
            return !view.IsTapped(motionEvent);
        }

        /// <summary>
        /// The view becomes focusable and clickable even if the theme lookup below fails and no
        /// background is set.
        /// </summary>
        public static void AddRippleEffect(this View view)
        {
            view.Focusable = true;
            view.Clickable = true;
            var outValue = new TypedValue();
            if (ApplicationContext.Instance.Theme is not { } applicationInstanceTheme)
            {
                _logger.Info(Environment.StackTrace);
                _logger.DevError("Add ripple effect method can not work with null");
                return;
            }
            
            // Resolves the theme's selectableItemBackground attribute to a drawable resource id,
            // which becomes the view's background.
            applicationInstanceTheme.ResolveAttribute(Android.Resource.Attribute.SelectableItemBackground, outValue, true);
            view.SetBackgroundResource(outValue.ResourceId);
        }

        public static Color GetColorById(this View view, int resourceId)
        {
            if (view.Context is not { } viewContext)
            {
                _logger.Info(Environment.StackTrace);
                _logger.DevError("Get color by id method can not work with null");
                return Color.Transparent;
            }
            
            return new Color(ContextCompat.GetColor(viewContext, resourceId));
        }

        public static Color GetMaterialColor(this View view, int colorAttributeResId)
        {
            // 0 is the fallback colour if the attribute cannot be resolved, which is fully
            // transparent.
            return new Color(MaterialColors.GetColor(view, colorAttributeResId, 0));
        }

        /// <summary>
        /// It's used for AppBar hierarchically, Surface0 (closest to background) - default color of background
        /// </summary>
        public static void SetSurface0BackgroundColor(this View view)
        {
            if (view.Context is not { } viewContext)
            {
                _logger.Info(Environment.StackTrace);
                _logger.DevError($"View context can not be null");
                return;    
            }
            
            if(SurfaceColors.Surface0 is not { } surface0)
            {
                _logger.Info(Environment.StackTrace);
                _logger.DevError($"Surface0 can not be null");
                return;    
            }
            
            // The surface colour is resolved against the view's own context, so it follows that
            // context's theme.
            var backgroundColor = surface0.GetColor(viewContext);
            view.SetBackgroundColor(new Color(backgroundColor));
        }

        /// <summary>
        /// It's used for tab layout, Surface1
        /// </summary>
        public static void SetSurface1BackgroundColor(this View view)
        {
            if (view.Context is not { } viewContext)
            {
                _logger.Info(Environment.StackTrace);
                _logger.DevError($"View context can not be null");
                return;    
            }
            
            if(SurfaceColors.Surface1 is not { } surface1) 
            {
                _logger.Info(Environment.StackTrace);
                _logger.DevError($"Surface1 can not be null");
                return;    
            }
            
            var backgroundColor = surface1.GetColor(viewContext);
            view.SetBackgroundColor(new Color(backgroundColor));
        }
    }
}
