/*
 * An attachment's id, name and size, without its content.
 */
namespace Common.Domain.Chat
{
    public interface IChatMessageAttachment
    {
        long Id { get; }
        string Name { get; }
        long Size { get; }
    }
}
