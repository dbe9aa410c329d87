using System.Threading.Tasks;
using Common.Domain.Application.Events;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Tutorial
{
    /// <summary>
    /// The watchlist during the trading tutorial. No tutorial state of the domain asks for a filtered watchlist, so the
    /// watchlist is never filtered and its symbols pass unchanged.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IFilterWatchlistForTutorialService), typeof(IShouldFilterWatchlistForTutorialValueSource))]
    public class FilterWatchlistForTutorialService : IFilterWatchlistForTutorialService, IShouldFilterWatchlistForTutorialValueSource
    {
        public Task<string[]> Filter(string[] symbolNames, IPublicCancellationToken cancellationToken) => Task.FromResult(symbolNames);

        public bool Value => false;

        public event System.Action Invalidated
        {
            add { }
            remove { }
        }

        public IEvent<IInvalidatedEventListener> InvalidatedEvent { get; } = new Event<IInvalidatedEventListener>();
    }
}
