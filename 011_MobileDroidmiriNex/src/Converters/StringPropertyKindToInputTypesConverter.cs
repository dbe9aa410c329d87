/*
 * Chooses the Android keyboard input type for an editable text field from the property's kind.
 * Unlisted kinds fall back to plain text.
 */
namespace Mobile.Droid.miriNex.Converters;

using Android.Text;
using Core.Binding.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

public sealed class StringPropertyKindToInputTypesConverter : ValueConverter<StringPropertyKind, InputTypes>
{
    public static readonly StringPropertyKindToInputTypesConverter Instance = new();

    private StringPropertyKindToInputTypesConverter()
    {
    }

    protected override InputTypes TypedConvert(StringPropertyKind value, object? parameter)
    {
        // Numeric uses the phone class rather than the number class. Name capitalizes each word
        // and Regular each sentence, while Email is plain text with no variation flag.
        return value switch
        {
            StringPropertyKind.Email => InputTypes.ClassText,
            StringPropertyKind.Regular => InputTypes.ClassText | InputTypes.TextFlagCapSentences,
            StringPropertyKind.Numeric => InputTypes.ClassPhone,
            StringPropertyKind.Name => InputTypes.ClassText | InputTypes.TextFlagCapWords | InputTypes.TextVariationPersonName,
            _ => InputTypes.ClassText
        };
    }
}
