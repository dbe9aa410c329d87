/*
 * Builds an ISendEmailValueSource from a given email alert.
 */
using Common.Domain.CId.EmailAlerts;

namespace Common.Domain.EmailAlerts
{
    public interface ISendEmailValueSourceFactory
    {
        ISendEmailValueSource Create(ICIdEmailAlert alert);
    }
}
