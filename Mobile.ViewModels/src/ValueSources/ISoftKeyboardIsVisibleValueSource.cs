using Common.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources
{
    /// <summary>
    /// Whether the soft keyboard is shown.
    /// </summary>
    public interface ISoftKeyboardIsVisibleValueSource : IValueSource<bool>
    {
    }
}
