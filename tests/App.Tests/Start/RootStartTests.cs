using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application;
using Core.Binding;
using Core.Binding.Bindings.Target.Construction;
using Core.Binding.IoC;
using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Threading;
using Xunit;

namespace App.Tests.Start
{
    // Both classes set up the process-wide binding IoC (Mvx), so they run one after the other.
    [Collection("Binding IoC")]
    public class RootStartTests
    {
        private sealed class QueueingUIThreadExecutor : IUIThreadExecutor
        {
            public Action Queued;
            public void Execute(Action action) => Queued += action;
        }

        private sealed class InlineStrategy : IMainBootstrapperInitializationStrategy
        {
            public void Initialize(Action initializeMain) => initializeMain();
        }

        private sealed class MainApplicationInitializer : IMainApplicationInitializer
        {
            public bool IsInitialized;
            public void Initialize() => IsInitialized = true;
        }

        private sealed class MainContainerFactory : IMainContainerFactory
        {
            public IContainer Create()
            {
                var builder = new ContainerBuilder();
                builder.RegisterSingleInstance<MainApplicationInitializer, IMainApplicationInitializer>();
                builder.RegisterSingleInstance<MainThreadDispatcher, IMainThreadDispatcher>();
                return builder.Build();
            }
        }

        private sealed class RootModule : IAssemblyModule
        {
            public void RegisterServices(IContainerBuilder builder)
            {
                builder.RegisterSingleInstance<RootBootstrapper, IRootBootstrapper>();
                builder.RegisterSingleInstance<BindingInitializer, BindingInitializer>();
                builder.RegisterSingleInstance<QueueingUIThreadExecutor, IUIThreadExecutor>();
                builder.RegisterSingleInstance<MainBootstrapper, IMainBootstrapper>();
                builder.RegisterSingleInstance<InlineStrategy, IMainBootstrapperInitializationStrategy>();
                builder.RegisterSingleInstance<MainContainerFactory, IMainContainerFactory>();
            }
        }

        private sealed class PlatformRootContainerFactory : RootContainerFactory
        {
            protected override void FillRegistrations(ContainerBuilder builder)
            {
                base.FillRegistrations(builder);
                builder.RegisterModule(new RootModule());
            }
        }

        [Fact]
        public async Task Root_start_sets_RootResolver_initializes_bindings_then_runs_the_main_phase()
        {
            RootResolver.CleanUp();
            try
            {
                var rootContainer = new PlatformRootContainerFactory().Create();
                var bootstrapper = rootContainer.Resolve<IRootBootstrapper>();

                bootstrapper.Start();

                Assert.Same(bootstrapper, RootResolver.Instance.Resolve<IRootBootstrapper>());
                Assert.True(RootResolver.InitializedTask.IsCompleted);
                Assert.True(Mvx.TryResolve<IReflectionBasedTargetBindingFactory>(out _));
                await bootstrapper.Initialization;
                Assert.NotNull(((QueueingUIThreadExecutor)rootContainer.Resolve<IUIThreadExecutor>()).Queued);

                Assert.True(ServicesInitializedStatus.Instance.IsInitialized);
                var ranOnMainThread = new TaskCompletionSource<string>();
                ServicesInitializedStatus.Instance.ExecuteInMainThreadWhenInitialized(() => ranOnMainThread.SetResult(Thread.CurrentThread.Name), CancellationToken.None);
                Assert.Equal("Main", await ranOnMainThread.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            }
            finally
            {
                RootResolver.CleanUp();
            }
        }
    }
}
