/*
 * Waits until every provider in a set reports ready. The two overloads differ only in the token
 * type, and the one taking the standard token is marked obsolete.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;

namespace Common.Domain.Async
{
    public static class ReadyStatusAsyncAwaiter
    {
        [System.Obsolete]
    public static async Task ReadyAsync(CancellationToken cancellationToken, params IReadyStatusProvider[] providers)
        {
            // Awaits the providers one by one, then re-checks all of them, so a provider that
            // stops being ready during a later wait causes another pass. An empty array finishes
            // at once.
            while (!providers.All(provider => provider.IsReady))
            {
                foreach (var provider in providers)
                    await provider.ReadyAsync(cancellationToken);
            }
        }

        public static async Task ReadyAsync(Core.Framework.Extension.Cancellation.IPublicCancellationToken cancellationToken, params IReadyStatusProvider[] providers)
        {
            while (!providers.All(provider => provider.IsReady))
            {
                foreach (var provider in providers)
                    await provider.ReadyAsync(cancellationToken);
            }
        }
    }
}
