/*
 * Initializes a memento, passed as object, asynchronously; the public token can cancel the work.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Persistence.Initialization
{
    public interface IMementoInitializer
    {
        Task InitializeAsync(object memento, IPublicCancellationToken publicCancellationToken);
    }
}
