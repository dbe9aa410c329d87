/*
 * Adjusts a Material text field's edit text: forces left-to-right text for numeric-like input
 * types, and sets horizontal alignment while always keeping the text vertically centered.
 */
using System;
using Android.Text;
using Android.Views;
using Google.Android.Material.TextField;

namespace Mobile.Droid.miriNex.Extensions;

public static class TextInputLayoutExtensions
{
    public static void InitTextDirection(this TextInputLayout textInputLayout)
    {
        var inputType = textInputLayout.EditText.InputType;

        // The whole input type is compared with each constant, so combined flags do not match. For
        // example, ClassNumber with NumberFlagDecimal keeps the default text direction.
        if (inputType is not (InputTypes.ClassNumber or InputTypes.ClassPhone or InputTypes.ClassDatetime or
            InputTypes.DatetimeVariationTime or InputTypes.TextVariationPhonetic))
        {
            return;
        }
        
        textInputLayout.EditText.TextDirection = TextDirection.Ltr;
    }

    /// <summary>
    /// Only one horizontal gravity flag is accepted. CenterVertical is always added, so Start gives
    /// CenterVertical|Start, while a combined value such as Start|Top throws NotSupportedException.
    /// </summary>
    public static void SetTextInputHorizontalGravity(this TextInputLayout textInputEditText, GravityFlags value)
    {
        switch (value)
        {
            case GravityFlags.Start:
            case GravityFlags.End:
            case GravityFlags.Right:
            case GravityFlags.Left:
            case GravityFlags.CenterHorizontal:
                textInputEditText.EditText!.Gravity = GravityFlags.CenterVertical | value;
                break;
                
            default:
                throw new  NotSupportedException();
        }
    }
}
