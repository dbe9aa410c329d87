/*
 * Asynchronously tries to fetch an item by its long id, with extended ready status.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;

namespace Common.Domain.Repositories
{
    public interface IItemByIdProvider<TItem> : IReadyStatusProviderExtended
    {
        Task<TItem> TryGetAsync(long id);
    }
}
