/*
 * Fetches an image's bytes by URI string asynchronously, and the fetch can be cancelled through an
 * IPublicCancellationToken.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Repositories
{
    public interface IImageRepository
    {
        Task<byte[]> GetImageAsync(string uri, IPublicCancellationToken cancellationToken);
    }
}
