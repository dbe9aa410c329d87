/*
 * A ProgressBar that writes performance log marks when it is created, attached, detached, disposed
 * and when its visibility is set. Each mark carries the view id and hash code, so log lines for
 * one indicator can be matched. Every logging path checks
 * DroidBuildConfiguration.Instance.ShowTestTools first; with the flag off the control behaves as a
 * plain ProgressBar. The id and hash code are captured once in LogCreated and reused by all later
 * marks.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.ViewModels.TestTools.Performance;
using Core.Framework.Extension.Application.Instrumentation.Log;
using static Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// Exposes the class to Java under this registered name, which is the name layout XML must use
    /// to inflate it.
    /// </summary>
    [Register("ctrader." + nameof(BigProgressBar))]
    public sealed class BigProgressBar : ProgressBar
    {
        private static readonly ILogger _logger = GetClassLogger(nameof(BigProgressBar));
        /// <summary>
        /// Stays 0 when the flag is off at creation or when the instance comes from the JNI
        /// constructor, which does not call LogCreated.
        /// </summary>
        private int _hashCode;
        private int _id;

        /// <summary>
        /// Called by the runtime to wrap an existing Java object; it logs nothing, so such
        /// instances report id 0 and hash 0.
        /// </summary>
        [UsedImplicitly]
        private BigProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public BigProgressBar(Context context) : base(context)
        {
            LogCreated();
        }

        public BigProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LogCreated();
        }

        public BigProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            LogCreated();
        }

        public BigProgressBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            LogCreated();
        }

        /// <summary>
        /// Logs after the base setter so IsShown already reflects the new value; IsShown also
        /// depends on the ancestors being visible.
        /// </summary>
        public override ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                base.Visibility = value;
                LogVisibilityChanging();
            }
        }

        private void LogCreated()
        {
            if (!DroidBuildConfiguration.Instance.ShowTestTools)
            {
                return;
            }
            _hashCode = GetHashCode();
            // Id is read only here, so an id assigned after construction never appears in the log
            // marks.
            _id = Id;
            _logger.Info($"{PerformanceLogMark.BusyIndicatorCreated} id:{_id} hash:{_hashCode}");
            _logger.Info(IsShown ? $"{PerformanceLogMark.BusyIndicatorShown} id:{_id} hash:{_hashCode}" : $"{PerformanceLogMark.BusyIndicatorHidden} id:{_id} hash:{_hashCode}");
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (!DroidBuildConfiguration.Instance.ShowTestTools)
            {
                return;
            }
            _logger.Info($"{PerformanceLogMark.BusyIndicatorAttached} id:{_id} hash:{_hashCode}");
            // The shown or hidden state is logged again on attach, because IsShown can change once
            // the view is in a window.
            LogVisibilityChanging();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            if (!DroidBuildConfiguration.Instance.ShowTestTools)
            {
                return;
            }
            _logger.Info($"{PerformanceLogMark.BusyIndicatorDetached} id:{_id} hash:{_hashCode}");
        }

        private void LogVisibilityChanging()
        {
            if (!DroidBuildConfiguration.Instance.ShowTestTools)
            {
                return;
            }
            _logger.Info(IsShown ? $"{PerformanceLogMark.BusyIndicatorShown} id:{_id} hash:{_hashCode}" : $"{PerformanceLogMark.BusyIndicatorHidden} id:{_id} hash:{_hashCode}");
        }

        protected override void Dispose(bool disposing)
        {
            // Only the cached fields are used, and the mark is written before base.Dispose runs.
            if (DroidBuildConfiguration.Instance.ShowTestTools)
            {
                _logger.Info($"{PerformanceLogMark.BusyIndicatorDestroyed} id:{_id} hash:{_hashCode}");
            }
            base.Dispose(disposing);
        }
    }
}
