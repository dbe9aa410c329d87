using System;
using System.Threading.Tasks;
using Core.Binding;
using Common.Domain.Application;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Threading;

namespace Mobile.Infrastructure.Application.Startup.Root
{
    /// <summary>
    /// Starts the process-wide services from the root container: <see cref="RootResolver"/> is set to
    /// the root container, then the binding library is initialized, then
    /// what the platform adds in <see cref="InitializeRootServices"/>; when that is done
    /// <see cref="Initialization"/> completes, <see cref="OnUIThreadFirstAction"/> is queued on the
    /// UI thread and the main phase is started.
    /// </summary>
    public class RootBootstrapper : IRootBootstrapper
    {
        private readonly IContainer _rootContainer;
        private readonly BindingInitializer _bindingInitializer;
        // Continuations run later, not inside Start, so "after root initialization" code sees
        // what the platform did in the meantime (for example the first activity being created).
        private readonly TaskCompletionSource<object> _initialization =
            new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);

        public RootBootstrapper(IContainer rootContainer, BindingInitializer bindingInitializer)
        {
            _rootContainer = rootContainer;
            _bindingInitializer = bindingInitializer;
        }

        public Task Initialization => _initialization.Task;

        public void Start()
        {
            var rootResolver = new Resolver();
            rootResolver.Initialize(_rootContainer);
            RootResolver.Initialize(rootResolver);

            try
            {
                MeasuredInvoke(InitializeRootServices, PerformanceEventLevel.Important);
            }
            catch (Exception exception)
            {
                _initialization.TrySetException(exception);
                throw;
            }

            _initialization.TrySetResult(null);
            Resolve<IUIThreadExecutor>().Execute(OnUIThreadFirstAction);
            Resolve<IMainBootstrapper>().Start();
        }

        protected virtual void InitializeRootServices()
        {
            MeasuredInvoke(_bindingInitializer.Initialize, PerformanceEventLevel.Important);
        }

        /// <summary>
        /// Runs once on the UI thread after the root services are up.
        /// </summary>
        protected virtual void OnUIThreadFirstAction()
        {
        }

        protected T Resolve<T>()
        {
            return (T)_rootContainer.Resolve(typeof(T));
        }

        /// <summary>
        /// Runs a startup step inside a measure of the startup performance log.
        /// </summary>
        protected void MeasuredInvoke(Action action, PerformanceEventLevel performanceLevel = PerformanceEventLevel.Info)
        {
            StartupPerformanceService.Instance.Measure(action, action.Method.Name, performanceLevel);
        }
    }
}
