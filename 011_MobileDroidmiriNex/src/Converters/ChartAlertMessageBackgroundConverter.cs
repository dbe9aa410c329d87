/*
 * Maps the theme to a drawable resource id for the chart alert message background. Dark picks the
 * dark attached-tools-panel drawable, and any other theme gets the light one.
 */
using Core.Binding.Converters;
using Common.Domain.Application.Themes;

namespace Mobile.Droid.miriNex.Converters
{
  public sealed class ChartAlertMessageBackgroundConverter : ValueConverter<Theme, int>
  {
    public static readonly ChartAlertMessageBackgroundConverter Instance = new ChartAlertMessageBackgroundConverter();

    /// <summary>
    /// The private constructor leaves Instance as the only object, shared by every binding.
    /// </summary>
    private ChartAlertMessageBackgroundConverter()
    {
    }

    protected override int TypedConvert(Theme theme, object parameter) => theme == Theme.Dark ? Resource.Drawable.MaterialButtonAlertDarkAttachedToolsPanel : Resource.Drawable.MaterialButtonAlertLightAttachedToolsPanel;
  }
}
