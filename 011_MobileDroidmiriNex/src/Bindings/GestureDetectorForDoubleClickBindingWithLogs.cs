/*
 * A GestureDetector that records whether it has been disposed and logs each disposal, so callers
 * can check IsDisposed before feeding it touch events. DisposeFromOurCode goes through
 * base.Dispose(), which ends in the Dispose(bool) override that sets the flag.
 */
using Android.Content;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Bindings
{
    public class GestureDetectorForDoubleClickBindingWithLogs : GestureDetector
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GestureDetectorForDoubleClickBindingWithLogs");

        public GestureDetectorForDoubleClickBindingWithLogs(Context context, IOnGestureListener listener)
            : base(context, listener)
        {
        }

        public bool IsDisposed { get; private set; }

        public void DisposeFromOurCode()
        {
            // A repeated call is logged as an error but still goes on to base.Dispose().
            if (IsDisposed)
            {
                _logger.Error($"CTXM-3231" +
                    $"DisposeFromOurCode, but already disposed");
            }

            _logger.Info($"CTXM-3231 DisposeFromOurCode");
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            _logger.Info($"CTXM-3231 Disposed with flag: ${disposing}");
            IsDisposed = true;
            base.Dispose(disposing);
        }
    }
}
