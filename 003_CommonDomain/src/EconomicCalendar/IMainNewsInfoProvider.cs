/*
 * Fetches a single economic event for a given symbol asynchronously. The fetch can be cancelled
 * through the public token, and the provider exposes extended readiness status.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.EconomicCalendar
{
    public interface IMainNewsInfoProvider : IReadyStatusProviderExtended
    {
        Task<IEconomicEventInfo> GetAsync(ISymbol symbolModel, IPublicCancellationToken cancellationToken);
    }
}
