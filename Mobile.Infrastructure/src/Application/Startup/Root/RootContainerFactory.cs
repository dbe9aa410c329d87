using Core.Container;
using Core.Container.Build;

namespace Mobile.Infrastructure.Application.Startup.Root
{
    /// <summary>
    /// Builds the root container: the services that live as long as the process. The platform
    /// factory registers its modules in <see cref="FillRegistrations"/>.
    /// </summary>
    public class RootContainerFactory
    {
        public IContainer Create()
        {
            var builder = new ContainerBuilder();
            FillRegistrations(builder);
            return builder.Build();
        }

        /// <summary>
        /// The platform-neutral layer has no root services of its own (the container registers
        /// itself); overrides call the base first.
        /// </summary>
        protected virtual void FillRegistrations(ContainerBuilder builder)
        {
        }
    }
}
