/*
 * Widen a DialogFragment's window to fill its parent: one helper sets width and height to
 * MatchParent, the other only the width. Both change the window attributes and assign them back,
 * and do nothing when the dialog or its window is absent.
 */
using Android.Views;
using AndroidX.Fragment.App;

namespace Mobile.Droid.miriNex.Views
{
    public static class DialogFragmentExtensions
    {
        public static void SetMaxAvailableSize(this DialogFragment self)
        {
            var attributes = self.Dialog?.Window?.Attributes;
            if (attributes == null)
                return;

            attributes.Width = ViewGroup.LayoutParams.MatchParent;
            attributes.Height = ViewGroup.LayoutParams.MatchParent;

            // Assigning the attributes back makes the window apply the new size.
            if (self.Dialog?.Window?.Attributes != null)
                self.Dialog.Window.Attributes = attributes;
        }

        public static void SetMaxAvailableWidth(this DialogFragment self)
        {
            var attributes = self.Dialog?.Window?.Attributes;
            if (attributes == null)
                return;

            attributes.Width = ViewGroup.LayoutParams.MatchParent;

            if (self.Dialog?.Window?.Attributes != null)
                self.Dialog.Window.Attributes = attributes;
        }
    }
}
