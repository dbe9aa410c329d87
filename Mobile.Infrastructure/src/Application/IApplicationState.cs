using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// An on/off state of the application (alive, active, in foreground…).
    /// </summary>
    public interface IApplicationState
    {
        bool IsActive { get; }

        /// <summary>
        /// Completed while the state is active; a new, pending task after each deactivation.
        /// </summary>
        Task Activation { get; }

        event Action Activated;

        event Action Deactivated;
    }
}
