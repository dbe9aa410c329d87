using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Tutorial
{
    /// <summary>
    /// Whether the tutorial can run now, read and invalidated on the UI thread.
    /// </summary>
    public interface IUIThreadTutorialAvailabilityValueSource : IValueSource<bool>
    {
    }
}
