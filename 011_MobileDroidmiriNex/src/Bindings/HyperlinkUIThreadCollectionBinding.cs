/*
 * Renders a UI-thread collection of hyperlink view models as spannable text in a text view and
 * renders it again whenever the collection changes. Binding a new collection moves the
 * CollectionChanged subscription from the old collection to the new one. A null value is ignored,
 * so the previous collection and its subscription remain. HyperlinksFormatter rebuilds the whole
 * text from the full collection each time, not item by item.
 */
using System.Collections;
using System.Collections.Generic;
using AndroidX.AppCompat.Widget;
using Android.Runtime;
using Android.Widget;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.Droid.miriNex.Views.ProfileManagement;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class HyperlinkUIThreadCollectionBinding : MvxAndroidTargetBinding<TextView, UIThreadCollection<IHyperlinkViewModel>>
    {
        private UIThreadCollection<IHyperlinkViewModel> _hyperlinkUIThreadCollection;

        public HyperlinkUIThreadCollectionBinding(TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, UIThreadCollection<IHyperlinkViewModel> source)
        {
            if (source == null)
            {
                return;
            }

            if (_hyperlinkUIThreadCollection != null)
            {
                _hyperlinkUIThreadCollection.CollectionChanged -= OnCollectionChanged;
            }

            _hyperlinkUIThreadCollection = source;

            if (_hyperlinkUIThreadCollection != null)
            {
                _hyperlinkUIThreadCollection.CollectionChanged += OnCollectionChanged;
            }

            // SetTextViewValue casts the target to AppCompatTextView, so the bound text view must
            // be of that type or the cast throws.
            SetTextViewValue(target, source);
        }

        private static void SetValueFromList(object target, IEnumerable<IHyperlinkViewModel> source)
        {
            if (source == null)
            {
                return;
            }

            SetTextViewValue(target, source);
        }

        private static void SetTextViewValue(object target, object source)
        {
            var realTarget = ((AppCompatTextView)target);
            var realSource = ((IEnumerable<IHyperlinkViewModel>)source);
            var formattedSource = HyperlinksFormatter.Convert(realSource, realTarget);
            realTarget.SetText(formattedSource, TextView.BufferType.Spannable);
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The text is rebuilt from the stored collection whatever changed, and the event
            // arguments are not read.
            SetValueFromList(Target, _hyperlinkUIThreadCollection);
        }

        /// <summary>
        /// The handler is removed only from the collection bound last, which is the only one still
        /// subscribed.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _hyperlinkUIThreadCollection != null)
            {
                _hyperlinkUIThreadCollection.CollectionChanged -= OnCollectionChanged;
            }

            base.Dispose(isDisposing);
        }
    }
}
