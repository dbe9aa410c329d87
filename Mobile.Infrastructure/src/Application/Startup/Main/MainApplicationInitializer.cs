using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Mobile.Infrastructure.Bootstrapper;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Starts the main container's services in order: the high-priority ones, then the process-wide
    /// <see cref="Resolver"/> over the main container, then those needed before the first navigation;
    /// then marks the services initialized, hands over to the startup handler (first navigation) and
    /// queues the idle-state services.
    /// </summary>
    public abstract class MainApplicationInitializer : IMainApplicationInitializer
    {
        protected static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(MainApplicationInitializer));

        private readonly IComponentContext _mainContainer;

        protected MainApplicationInitializer(IBuildConfiguration buildConfiguration, IComponentContext mainContainer)
        {
            BuildConfiguration = buildConfiguration;
            _mainContainer = mainContainer;
        }

        protected IBuildConfiguration BuildConfiguration { get; }

        public void Initialize()
        {
            InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized();
            Resolver.Instance.Initialize(_mainContainer);
            InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation();
            ServicesInitializedStatus.Instance.SetInitialized(Resolve<IMainThreadDispatcher>());
            InvokeStartupHandler();
            Resolve<IMainApplicationIdleStateInitializer>().Start();
        }

        protected virtual void InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized()
        {
        }

        protected virtual void InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation()
        {
        }

        /// <summary>
        /// Triggers the first navigation.
        /// </summary>
        protected abstract void InvokeStartupHandler();

        protected T Resolve<T>() => _mainContainer.Resolve<T>();
    }
}
