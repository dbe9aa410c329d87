/*
 * Previews a file asynchronously, given its location string.
 */
using System.Threading.Tasks;

namespace Common.Domain.Chat.Attachments
{
    public interface IAttachmentPreviewService
    {
        Task PreviewAsync(string fileLocation);
    }
}
