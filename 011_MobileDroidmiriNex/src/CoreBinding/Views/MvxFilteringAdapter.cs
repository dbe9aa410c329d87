using System;
using Android.Content;
using Android.Runtime;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    /// <summary>
    /// Adapter of a text field's drop-down: it keeps the text typed so far (PartialText) for a
    /// binding to filter with, while the list shows the whole ItemsSource, as a spinner does.
    /// </summary>
    public class MvxFilteringAdapter : MvxAdapter
    {
        public MvxFilteringAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        protected MvxFilteringAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string PartialText { get; set; }
    }
}
