/*
 * Moves input focus into a Material text field and opens the soft keyboard for it. The layout
 * overload forwards to the edit text overload, and both end in a private helper that asks the
 * system input-method service to show the keyboard.
 */
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Google.Android.Material.TextField;
using Java.Lang;

namespace Mobile.Droid.miriNex.Extensions;

public static class DecoratedEditTextExtensions
{
    public static void SetFocusAndShowKeyboard(this TextInputEditText textInputEditText)
    {
        textInputEditText.RequestFocus();
        // Focus is requested before the keyboard is shown, so the keyboard attaches to this field.
        ShowKeyboardInternal(textInputEditText);
    }

    /// <summary>The same for a text field layout: its edit text takes the focus and the keyboard.</summary>
    public static void SetFocusAndShowKeyboard(this Google.Android.Material.TextField.TextInputLayout textInputLayout)
    {
        // If the layout's edit text is not a TextInputEditText, including when it is null, the
        // call does nothing.
        if (textInputLayout.EditText is TextInputEditText textInputEditText)
        {
            textInputEditText.SetFocusAndShowKeyboard();
        }
    }

    private static void ShowKeyboardInternal(Android.Views.View view)
    {
        // A view with no context cannot reach the input service, so this case logs an error
        // instead of throwing.
        if (view.Context is not null)
        {
            ((Android.Views.InputMethods.InputMethodManager)view.Context.GetSystemService(Context.InputMethodService))!
                .ShowSoftInput(view, 0);
        }
        else
        {
            LoggerFactory.GetClassLogger(nameof(DecoratedEditTextExtensions)).Error("view.Context is null, but must be not null");
        }
    }
}
