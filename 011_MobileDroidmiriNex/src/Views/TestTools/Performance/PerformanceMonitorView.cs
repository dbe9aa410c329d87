/*
 * Top-level performance panel built from three child views: a sampling panel and two dispatcher
 * monitors, one for the main thread and one for the UI thread. CreateBindings gives each child its
 * own sub view model as data context, and Localize fills the one static title.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.TestTools.Performance
{
    /// <summary>
    /// A fixed Java name lets layout XML refer to this view as mirinex.PerformanceMonitorView.
    /// </summary>
    [Register("mirinex." + nameof(PerformanceMonitorView))]
    public class PerformanceMonitorView : BindableView<PerformanceMonitorView, IPerformanceMonitorViewModel>
    {
        public PerformanceMonitorView(Context context, IAttributeSet attributeSet) :
            base(context, attributeSet)
        {
        }

        protected override int LayoutId { get; } = 2131427856;

        protected override void Localize()
        {
            base.Localize();

            // This is a fixed literal, not a binding, so nothing updates it afterwards.
            TracingTitleTextView.Text = "Tracing";
        }

        protected override void CreateBindings(BindingDescriptionSet<PerformanceMonitorView, IPerformanceMonitorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(SamplingView, vm => vm.SamplingViewModel);
            bindingSet.BindDataContext(MainThreadMonitorView, vm => vm.MainThreadMonitorViewModel);
            bindingSet.BindDataContext(UIThreadMonitorView, vm => vm.UIThreadMonitorViewModel);
        }

        private SamplingView SamplingView => FindViewById<SamplingView>(2131233048);

        private TextView TracingTitleTextView => FindViewById<TextView>(2131233049);

        /// <summary>
        /// Both monitor properties look up the same view type under different ids, so swapping the
        /// ids swaps which thread each panel shows.
        /// </summary>
        private DispatcherMonitorView MainThreadMonitorView => FindViewById<DispatcherMonitorView>(2131233047);

        private DispatcherMonitorView UIThreadMonitorView => FindViewById<DispatcherMonitorView>(2131233050);
    }
}
