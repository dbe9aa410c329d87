namespace Mobile.Infrastructure.Pushes.Messages
{
    /// <summary>
    /// Receives the push messages the platform delivers.
    /// </summary>
    public interface IPushReceiver
    {
    }
}
