using Common.Domain.ValueSources;

namespace Common.Domain.EmailAlerts
{
    /// <summary>
    /// Whether an email alert is sent by email.
    /// </summary>
    public interface ISendEmailValueSource : IValueSource<bool>
    {
    }
}
