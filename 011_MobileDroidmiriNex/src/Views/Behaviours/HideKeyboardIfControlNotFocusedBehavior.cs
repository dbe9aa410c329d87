/*
 * Hides the soft keyboard whenever the wrapped view is touched while it is not focused; Dispose
 * unhooks the touch handler and drops the view reference.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views
{
  public class HideKeyboardIfControlNotFocusedBehavior : IDisposable
  {
    private View _view;
    
    public HideKeyboardIfControlNotFocusedBehavior(View view)
    {
      _view = view;
      _view.Touch += ViewOnTouch;
    }

    private void ViewOnTouch(object sender, View.TouchEventArgs e)
    {
      if (!_view.IsFocused)
        _view.HideKeyboard();

      // The touch is left unhandled, so the view still gets its normal touch processing.
      e.Handled = false;
    }

    public void Dispose()
    {
      _view.Touch -= ViewOnTouch;
      _view = null;
    }
  }
}
