/*
 * List item view whose content, if it is a TextView, shows the data context's ToString text.
 */
using Android.Widget;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    public class MvxSimpleListItemView : MvxListItemView
    {
        public MvxSimpleListItemView(
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            Android.Views.ViewGroup parent,
            int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public override object DataContext
        {
            get => base.DataContext;
            set
            {
                // The value read back from the base setter is used, so the text matches what was
                // stored. Null data sets the text to null, and content that is not a TextView is
                // left untouched.
                var dataContext = base.DataContext = value;
                if (Content is TextView textView)
                    textView.Text = dataContext?.ToString();
            }
        }
    }
}
