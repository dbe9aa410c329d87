using Common.Domain.Application.Themes;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
  /// <summary>
  /// Maps the chart theme to the background drawable for the size control on the tools panel.
  /// Stateless, shared through Instance.
  /// </summary>
  public sealed class SizeControlBackgroundConverter : ValueConverter<Theme, int>
  {
    public static readonly SizeControlBackgroundConverter Instance = new SizeControlBackgroundConverter();

    private SizeControlBackgroundConverter()
    {
    }

    protected override int TypedConvert(Theme theme, object parameter) => theme == Theme.Dark ? 
      Resource.Drawable.ToolsPanelItemBackgroundDark : Resource.Drawable.ToolsPanelItemBackgroundLight;
  }
}
