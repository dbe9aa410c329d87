using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Tutorial
{
    /// <summary>
    /// The symbol the tutorial trades, as the broker's configuration names it (null when it names none).
    /// </summary>
    public interface ISymbolForTutorialFromConfigurationProvider
    {
        Task<ISymbol> Get(IPublicCancellationToken cancellationToken);
    }
}
