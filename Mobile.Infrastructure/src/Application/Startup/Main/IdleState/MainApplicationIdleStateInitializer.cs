using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Application.Startup.Main.IdleState
{
    /// <summary>
    /// Queues <see cref="Initialize"/> on the main thread at the lowest priority, so it runs once the
    /// work queued by the start (first navigation) is done.
    /// </summary>
    public abstract class MainApplicationIdleStateInitializer : IMainApplicationIdleStateInitializer
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IComponentContext _componentContext;

        protected MainApplicationIdleStateInitializer(IBuildConfiguration buildConfiguration, IMainThreadDispatcher mainThreadDispatcher, IComponentContext componentContext)
        {
            BuildConfiguration = buildConfiguration;
            _mainThreadDispatcher = mainThreadDispatcher;
            _componentContext = componentContext;
        }

        protected IBuildConfiguration BuildConfiguration { get; }

        public void Start()
        {
            _mainThreadDispatcher.ExecuteAsync(Initialize, DispatcherPriority.Background);
        }

        protected virtual void Initialize()
        {
        }

        protected T Resolve<T>() => _componentContext.Resolve<T>();
    }
}
