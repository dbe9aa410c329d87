using System;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Decides when and on which thread the platform runs the main initialization.
    /// </summary>
    public interface IMainBootstrapperInitializationStrategy
    {
        void Initialize(Action initializeMain);
    }
}
