/*
 * Hides the soft keyboard for a view's window and then clears the view's focus. A null view, null
 * context or missing input service turns each step into a no-op.
 */
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

namespace Mobile.Droid.miriNex.Extensions;

public static class KeyboardExtensions
{
    public static void HideKeyboard(this View? view)
    {
        (view?.Context?.GetSystemService(Context.InputMethodService) as InputMethodManager)?.HideSoftInputFromWindow(view?.WindowToken, HideSoftInputFlags.None);
        view?.ClearFocus();
    }
}
