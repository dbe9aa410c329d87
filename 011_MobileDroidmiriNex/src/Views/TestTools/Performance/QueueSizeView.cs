/*
 * Shows three queue-size counts, high, middle and low, each bound as text from the matching view
 * model property. The "Queue Size" title is set in Localize. The view model arrives as the data
 * context that a parent, such as DispatcherMonitorView, assigns.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;

namespace Mobile.Droid.miriNex.Views.TestTools.Performance
{
    /// <summary>
    /// The Java name is fixed so layout XML can refer to this view as mirinex.QueueSizeView.
    /// </summary>
    [Register("mirinex." + nameof(QueueSizeView))]
    public class QueueSizeView : BindableView<QueueSizeView, IQueueSizeViewModel>
    {
        public QueueSizeView(Context context, IAttributeSet attributeSet) :
            base(context, attributeSet)
        {
        }

        protected override int LayoutId { get; } = 2131427897;

        protected override void Localize()
        {
            base.Localize();

            // This is fixed literal text and is not bound.
            TitleTextView.Text = "Queue Size";
        }

        protected override void CreateBindings(BindingDescriptionSet<QueueSizeView, IQueueSizeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // No converter is given, so each property's value reaches its text view without any
            // formatting here.
            bindingSet.BindText(HighTextView, vm => vm.High)
                .BindText(MiddleTextView, vm => vm.Middle)
                .BindText(LowTextView, vm => vm.Low);
        }

        private TextView HighTextView => FindViewById<TextView>(2131233233);

        private TextView MiddleTextView => FindViewById<TextView>(2131233235);

        private TextView LowTextView => FindViewById<TextView>(2131233234);

        private TextView TitleTextView => FindViewById<TextView>(2131233236);
    }
}
