using Common.Domain.ValueSources;

namespace Common.Domain.Tutorial
{
    /// <summary>
    /// True while the tutorial filters the watchlist.
    /// </summary>
    public interface IShouldFilterWatchlistForTutorialValueSource : IValueSource<bool>
    {
    }
}
