using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Tutorial
{
    /// <summary>
    /// Narrows a watchlist's symbol names to those the tutorial shows.
    /// </summary>
    public interface IFilterWatchlistForTutorialService
    {
        Task<string[]> Filter(string[] symbolNames, IPublicCancellationToken cancellationToken);
    }
}
