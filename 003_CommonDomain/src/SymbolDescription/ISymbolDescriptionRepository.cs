/*
 * Fetches a symbol's description by id as a Promise of SymbolDescriptionResult, and can be
 * cancelled with a CancellationToken. It returns the concrete Promise type rather than IPromise,
 * and ready status comes from IReadyStatusProvider.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.SymbolDescription
{
    public interface ISymbolDescriptionRepository : IReadyStatusProvider
    {
        [SuppressMessage("ReSharper", "InvalidXmlDocComment")]
        Promise<SymbolDescriptionResult> GetAsync(long symbolId, CancellationToken cancellationToken);
    }
}
