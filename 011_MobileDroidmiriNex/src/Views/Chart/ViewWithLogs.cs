/*
 * Adds info logging to a memory-tracked Android view. Each attach, detach and dispose writes the
 * view's runtime type to the log before handing control to the base implementation. The
 * constructors mirror the base set unchanged.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Views.Controls;
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class ViewWithLogs : ViewWithMemoryTracking
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger();

        /// <summary>
        /// The .NET Android runtime uses this constructor to wrap an existing Java peer; the other
        /// constructors cover the usual View creation and inflation overloads.
        /// </summary>
        protected ViewWithLogs(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ViewWithLogs(Context context) : base(context)
        {
        }

        public ViewWithLogs(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewWithLogs(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ViewWithLogs(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected override void OnAttachedToWindow()
        {
            _logger.Info($"{this.GetType()} has been attached to window");
            base.OnAttachedToWindow();
        }

        protected override void OnDetachedFromWindow()
        {
            _logger.Info($"{this.GetType()} has been detached from window");
            base.OnDetachedFromWindow();
        }

        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call and false when disposal is reached
            // from the finalizer.
            _logger.Info($"{this.GetType()} has been disposed with flag={disposing}");
            base.Dispose(disposing);
        }
    }
}
