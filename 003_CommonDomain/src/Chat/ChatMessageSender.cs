/*
 * Who sent a chat message: Trader, the default zero value, or Broker.
 */
namespace Common.Domain.Chat
{
    public enum ChatMessageSender
    {
        Trader,
        Broker
    }
}
