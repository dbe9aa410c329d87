using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Startup.Root
{
    /// <summary>
    /// Starts the root services of the process.
    /// </summary>
    public interface IRootBootstrapper
    {
        /// <summary>
        /// Completes once the root services are initialized.
        /// </summary>
        Task Initialization { get; }

        /// <summary>
        /// Called once by the platform's application object after the root container is built.
        /// </summary>
        void Start();
    }
}
