/*
 * Loads GUI settings for account creation, keyed by a broker's immutable simplified name. Loading
 * is asynchronous and cancellable and reports success as a bool, and Clear is the separate reset
 * method.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.GuiSettings
{
    public interface ICrossBrokerAccountCreationGuiSettingsLoadingService : IReadyStatusProvider
    {
        Task<bool> LoadAsync(string immutableSimplifiedName, IPublicCancellationToken cancellationToken);

        void Clear();
    }
}
