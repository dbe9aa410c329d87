/*
 * Requests storage read or write permission asynchronously, each with and without a cancellation
 * token, and returns whether it was granted. TryHandleExceptionAndShowDialogIfNeeded takes an
 * exception and returns a bool telling whether it was handled, showing a dialog if needed.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Services
{
    public interface IAppPermissionsService
    {
        Task<bool> RequestStorageWriteAsync();
        Task<bool> RequestStorageWriteAsync(IPublicCancellationToken cancellationToken);
        Task<bool> RequestStorageReadAsync();
        Task<bool> RequestStorageReadAsync(IPublicCancellationToken cancellationToken);
        Task<bool> TryHandleExceptionAndShowDialogIfNeeded(Exception e, IPublicCancellationToken publicCancellationToken);
    }
}
