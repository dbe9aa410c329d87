/*
 * Displays a leverage option as text by returning the view model's own ToString result. A null
 * value makes the call throw NullReferenceException.
 */
using Core.Binding.Converters;
using Mobile.ViewModels.CreateAccount;

namespace Mobile.Droid.miriNex.Converters;

public class LeverageViewModelToStringConverter : ValueConverter<LeverageViewModel, string>
{
    public static readonly LeverageViewModelToStringConverter Instance = new();

    private LeverageViewModelToStringConverter()
    {
    }

    protected override string TypedConvert(LeverageViewModel value, object? parameter)
    {
        return value.ToString();
    }
}
