/*
 * Shows one dispatcher monitor: a title, a loading percentage and a nested queue-size panel.
 * CreateBindings gives the view model's QueueSizeViewModel to the child QueueSizeView as its data
 * context, so that child binds its own fields against it. The two text views are bound directly.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.TestTools.Performance
{
    /// <summary>
    /// The Java name is fixed so layout XML can refer to this view as
    /// mirinex.DispatcherMonitorView.
    /// </summary>
    [Register("mirinex." + nameof(DispatcherMonitorView))]
    public class DispatcherMonitorView : BindableView<DispatcherMonitorView, IDispatcherMonitorViewModel>
    {
        public DispatcherMonitorView(Context context, IAttributeSet attributeSet) :
            base(context, attributeSet)
        {
        }

        protected override int LayoutId { get; }= 2131427609;

        protected override void CreateBindings(BindingDescriptionSet<DispatcherMonitorView, IDispatcherMonitorViewModel> bindingSet)
        {
            // Base bindings are created first, and the calls below add to the same binding set.
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(QueueSizeView, vm => vm.QueueSizeViewModel)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(LoadingTextView, vm => vm.LoadingViewModel.Loading, StringFormatConverter.Instance, "{0}%");
        }

        /// <summary>
        /// This is expression-bodied, so the child lookup runs again on every read and nothing is
        /// cached.
        /// </summary>
        private QueueSizeView QueueSizeView => FindViewById<QueueSizeView>(2131232267);

        private TextView TitleTextView => FindViewById<TextView>(2131232268);

        private TextView LoadingTextView => FindViewById<TextView>(2131232266);
    }
}
