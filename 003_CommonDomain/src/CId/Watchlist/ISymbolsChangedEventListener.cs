/*
 * Listener for symbol-list changes; the callback receives only a string key.
 */
namespace Common.Domain.CId.Watchlist
{
    public interface ISymbolsChangedEventListener
    {
        void OnSymbolsChanged(string key);
    }
}
