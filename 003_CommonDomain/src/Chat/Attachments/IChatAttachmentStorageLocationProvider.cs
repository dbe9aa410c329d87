/*
 * Supplies the chat attachment storage location as a string.
 */
namespace Common.Domain.Chat.Attachments
{
    public interface IChatAttachmentStorageLocationProvider
    {
        string Location { get; }
    }
}
