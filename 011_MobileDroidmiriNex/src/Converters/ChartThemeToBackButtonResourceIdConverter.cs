/*
 * Maps the chart theme to the back button icon's drawable resource id, using one shared instance.
 */
using Core.Binding.Converters;
using Common.Domain.Application.Themes;

namespace Mobile.Droid.miriNex.Converters
{
  public sealed class ChartThemeToBackButtonResourceIdConverter : ValueConverter<Common.Domain.Application.Themes.Theme, int>
  {
    public static readonly ChartThemeToBackButtonResourceIdConverter Instance = new ChartThemeToBackButtonResourceIdConverter();

    private ChartThemeToBackButtonResourceIdConverter()
    {
    }

    protected override int TypedConvert(Common.Domain.Application.Themes.Theme value, object parameter)
    {
      // The test is "not Dark", so every non-Dark theme lands on the light icon. For example,
      // Theme.Dark yields ic_back_dark.
      return value != Common.Domain.Application.Themes.Theme.Dark ? Resource.Drawable.ic_back_light : Resource.Drawable.ic_back_dark;
    }
  }
}
