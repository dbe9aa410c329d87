/*
 * Asynchronously obtains an IFile and can be cancelled. An IsAvailable flag is also exposed, and
 * the adapter is an IAsyncInitializationObject.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Common.Domain.Async;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Services.Files
{
    public interface IFileAdapter : IAsyncInitializationObject
    {
        bool IsAvailable { get; }

        Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken);
    }
}
