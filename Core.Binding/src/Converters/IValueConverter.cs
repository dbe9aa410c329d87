namespace Core.Binding.Converters
{
    /// <summary>
    /// Converts a view model value for the view, and back for two-way bindings.
    /// </summary>
    public interface IValueConverter
    {
        object Convert(object value, object parameter);

        object ConvertBack(object value, object parameter);
    }
}
