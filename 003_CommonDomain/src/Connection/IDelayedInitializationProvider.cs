/*
 * Ready status provider with an explicit Initialize call.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Connection
{
    public interface IDelayedInitializationProvider : IReadyStatusProvider
    {
        void Initialize();
    }
}
