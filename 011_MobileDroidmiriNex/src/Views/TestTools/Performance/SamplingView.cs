/*
 * Shows UI-thread sampling results: a loading percentage and a waiting time in milliseconds, each
 * paired with a fixed title label. Localize fills the three title labels with literal text.
 * CreateBindings binds only the two value labels and formats them through StringFormatConverter.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.TestTools.Performance
{
    /// <summary>
    /// The Java name is fixed so layout XML can refer to this view as mirinex.SamplingView.
    /// </summary>
    [Register("mirinex." + nameof(SamplingView))]
    public class SamplingView : BindableView<SamplingView, ISamplingViewModel>
    {
        public SamplingView(Context context, IAttributeSet attributeSet) :
            base(context, attributeSet)
        {
        }

        /// <summary>
        /// This is expression-bodied rather than an initializer as in the sibling views, but both
        /// forms return the same constant on every read.
        /// </summary>
        protected override int LayoutId => 2131427902;

        protected override void Localize()
        {
            base.Localize();

            TitleTextView.Text = "Sampling UI Thread";
            LoadingTitleTextView.Text = "Loading";
            LagTitleTextView.Text = "Lag time";
        }

        protected override void CreateBindings(BindingDescriptionSet<SamplingView, ISamplingViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // With "{0}%" as the converter parameter, the loading value is shown followed by a
            // percent sign.
            bindingSet.BindText(LoadingValueTextView, vm => vm.Loading, StringFormatConverter.Instance, "{0}%");
            // The "{0} ms" format appends a millisecond suffix to MaxWaitingTimeInMilliseconds.
            bindingSet.BindText(LagValueTextView, vm => vm.MaxWaitingTimeInMilliseconds, StringFormatConverter.Instance, "{0} ms");
        }

        private TextView TitleTextView => FindViewById<TextView>(2131233359);

        /// <summary>
        /// Each metric has a title label, filled in Localize, and a value label, filled by binding.
        /// </summary>
        private TextView LoadingTitleTextView => FindViewById<TextView>(2131233357);
        private TextView LoadingValueTextView => FindViewById<TextView>(2131233358);

        private TextView LagTitleTextView => FindViewById<TextView>(2131233355);
        private TextView LagValueTextView => FindViewById<TextView>(2131233356);
    }
}
