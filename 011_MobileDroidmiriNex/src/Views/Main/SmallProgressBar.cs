/*
 * Inflates a small progress spinner and picks an alternate layout for Elronex builds. When test
 * tools are enabled, it writes performance log marks for creation, attach, detach, visibility
 * changes and disposal. Each mark carries the view id and hash code captured at construction, so
 * the entries for one instance can be matched.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Application.Configuration;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register("ctrader.SmallProgressBar")]
    public sealed class SmallProgressBar : FrameLayout
    {
        /// <summary>
        /// Read once, when the type initializes. LayoutId's initializer depends on it, and static
        /// initializers run in textual order, so this field must stay declared above LayoutId.
        /// </summary>
        private static readonly bool _isElronexBuild = DroidBuildConfiguration.Instance.IsElronexBroker;
        
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SmallProgressBar));

        private static int LayoutId { get; } = _isElronexBuild ? Resource.Layout.layout_elronex_small_progressbar : Resource.Layout.layout_small_progressbar;

        /// <summary>
        /// These stay 0 unless test tools were on during construction, because only LogCreated
        /// fills them.
        /// </summary>
        private int _hashCode;

        private int _id;


        public SmallProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Attaches the inflated layout as this view's child.
            LayoutInflater.From(context).Inflate(LayoutId, this, true);
            LogCreated();
        }

        public override ViewStates Visibility
        {
            get => base.Visibility;
            // Every assignment is logged, even when the value does not change.
            set
            {
                // Set before logging so that IsShown reflects the new state.
                base.Visibility = value;
                LogVisibilityChanging();
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (!DroidBuildConfiguration.Instance.ShowTestTools)
                return;

            _logger.Info($"{PerformanceLogMark.BusyIndicatorAttached} id:{_id} hash:{_hashCode}");
            // Logs shown or hidden again, because IsShown also depends on the view being attached
            // to a window.
            LogVisibilityChanging();
        }


        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            if (!DroidBuildConfiguration.Instance.ShowTestTools)
                return;

            _logger.Info($"{PerformanceLogMark.BusyIndicatorDetached} id:{_id} hash:{_hashCode}");
        }

        private void LogCreated()
        {
            if (!DroidBuildConfiguration.Instance.ShowTestTools)
                return;

            // Id is captured at construction, so a later change to Id does not appear in the log
            // marks.
            _hashCode = this.GetHashCode();
            _id = Id;

            _logger.Info($"{PerformanceLogMark.BusyIndicatorCreated} id:{_id} hash:{_hashCode}");
            _logger.Info(IsShown ? $"{PerformanceLogMark.BusyIndicatorShown} id:{_id} hash:{_hashCode}" : $"{PerformanceLogMark.BusyIndicatorHidden} id:{_id} hash:{_hashCode}");
        }

        private void LogVisibilityChanging()
        {
            if (!DroidBuildConfiguration.Instance.ShowTestTools)
                return;

            _logger.Info(IsShown ? $"{PerformanceLogMark.BusyIndicatorShown} id:{_id} hash:{_hashCode}" : $"{PerformanceLogMark.BusyIndicatorHidden} id:{_id} hash:{_hashCode}");
        }

        protected override void Dispose(bool disposing)
        {
            // Logged before the base disposal, while the instance is still usable.
            if (DroidBuildConfiguration.Instance.ShowTestTools)
            {
                _logger.Info($"{PerformanceLogMark.BusyIndicatorDestroyed} id:{_id} hash:{_hashCode}");
            }
            base.Dispose(disposing);
        }
    }
}
