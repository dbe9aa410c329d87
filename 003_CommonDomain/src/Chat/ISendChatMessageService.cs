/*
 * Sends a chat message with or without a file, asynchronously and cancellably, each returning a
 * bool, with extended ready status.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Services.Files;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Chat
{
    public interface ISendChatMessageService : IReadyStatusProviderExtended
    {
        Task<bool> SendWithAttachmentAsync(string message, IFile file, IPublicCancellationToken cancellationToken);
        Task<bool> SendAsync(string message, IPublicCancellationToken cancellationToken);
    }
}
