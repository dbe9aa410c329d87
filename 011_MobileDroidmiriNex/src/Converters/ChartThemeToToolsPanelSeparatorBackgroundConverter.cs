/*
 * Maps the theme to the drawable resource id for the tools panel's horizontal separator. Dark
 * gives the dark divider, and every other theme value gives the light one.
 */
using Core.Binding.Converters;
using Common.Domain.Application.Themes;

namespace Mobile.Droid.miriNex.Converters
{
  public sealed class ChartThemeToToolsPanelSeparatorBackgroundConverter : ValueConverter<Theme, int>
  {
    public static readonly ChartThemeToToolsPanelSeparatorBackgroundConverter Instance = new ChartThemeToToolsPanelSeparatorBackgroundConverter();

    private ChartThemeToToolsPanelSeparatorBackgroundConverter()
    {
    }

    protected override int TypedConvert(Theme value, object parameter) => value == Theme.Dark ? Resource.Drawable.divider_horizontal_dark : Resource.Drawable.divider_horizontal_light;
  }
}
