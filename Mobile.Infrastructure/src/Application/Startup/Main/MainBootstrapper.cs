using Core.Container;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Runs the main phase through the platform's strategy: static services, the main container,
    /// its initializer (which marks the services initialized).
    /// </summary>
    public class MainBootstrapper : IMainBootstrapper
    {
        private readonly ILifetimeScope _rootContainer;

        public MainBootstrapper(ILifetimeScope rootContainer)
        {
            _rootContainer = rootContainer;
        }

        public void Start()
        {
            Resolve<IMainBootstrapperInitializationStrategy>().Initialize(InitializeMain);
        }

        /// <summary>
        /// Static helpers the main services use while they are built.
        /// </summary>
        protected virtual void InitializeStaticServices()
        {
        }

        private void InitializeMain()
        {
            InitializeStaticServices();
            var mainContainer = Resolve<IMainContainerFactory>().Create();
            mainContainer.Resolve<IMainApplicationInitializer>().Initialize();
        }

        private T Resolve<T>() => _rootContainer.Resolve<T>();
    }
}
