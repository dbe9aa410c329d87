namespace Common.Domain.Broker
{
    /// <summary>
    /// A broker's logo image in the platform's own form; the platform views know how to show theirs.
    /// </summary>
    public interface IBrokerLogo
    {
    }
}
