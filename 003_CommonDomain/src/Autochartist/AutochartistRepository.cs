using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Autochartist
{
    /// <summary>
    /// The chart patterns of a symbol. No server of this build serves them (the trading server stand-in has no
    /// pattern source), so each answer is a successful empty list: the card shows none.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IAutochartistRepository))]
    public class AutochartistRepository : ReadyStatusProviderBase, IAutochartistRepository
    {
        public AutochartistRepository() => IsReady = true;

        public Promise<LoadingAutochartistResult> GetAsync(string symbolAlias, string brokerName, IPublicCancellationToken cancellationToken) =>
            new Promise<LoadingAutochartistResult>(new LoadingAutochartistResult(true, new IAutochartist[0]));
    }
}
