/*
 * Detects the soft keyboard showing and hiding by listening to global layout passes of one
 * observed view and comparing the window's visible frame with the root view height. After
 * SetViewToObserve registers the listener, each layout pass computes a keyboard height, treats
 * small gaps as zero, and passes the result to SetCurrentKeyboardHeight. That method raises the
 * show or hide event only when the height actually changes. Dispose unregisters the listener from
 * the same view.
 */
using System;
using Android.Graphics;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Services;
using Object = Java.Lang.Object;

namespace Mobile.Droid.CoreExtensions
{
    public class DroidKeyboardUIThreadEventsSource : Object, ViewTreeObserver.IOnGlobalLayoutListener, IKeyboardUIThreadEventsSource
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidKeyboardUIThreadEventsSource));

        /// <summary>
        /// Gaps at or below this fraction of the root height count as no keyboard: with a 2000 px
        /// root the cut-off is 300 px, so a 120 px gap gives height 0.
        /// </summary>
        private const double CoveredScreenHeightFractionToConsiderSoftKeyboardOpened = 0.15;

        public event Action<float> KeyboardWillShowWithHeight;
        public event Action KeyboardWillHide;

        private View _activityContentView;
        private int _currentKeyboardHeight;

        public void OnGlobalLayout()
        {
            if (_activityContentView == null) return;

            using (var heightDiff = new Rect())
            {
                _activityContentView.GetWindowVisibleDisplayFrame(heightDiff);

                var fullHeight = _activityContentView.RootView.Height;
                // The part of the root view below the visible frame's bottom edge is taken as the
                // keyboard height.
                var keyboardHeight = fullHeight - heightDiff.Bottom;

                SetCurrentKeyboardHeight(keyboardHeight > fullHeight * CoveredScreenHeightFractionToConsiderSoftKeyboardOpened ? keyboardHeight : 0);
            }
        }

        public void SetViewToObserve(View activityContentView)
        {
            _activityContentView = activityContentView;
            _activityContentView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        private void SetCurrentKeyboardHeight(int value)
        {
            // Layout passes happen often, so repeated equal heights are dropped and each event
            // fires once per real change.
            if (_currentKeyboardHeight == value)
            {
                return;
            }

            _currentKeyboardHeight = value;

            _logger.Info($"On Keyboard visibility will change with height: {_currentKeyboardHeight}");

            if (_currentKeyboardHeight == 0)
            {
                KeyboardWillHide.Raise();
            }
            else
            {
                KeyboardWillShowWithHeight.Raise(value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _activityContentView.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            }

            base.Dispose(disposing);
        }
    }
}
