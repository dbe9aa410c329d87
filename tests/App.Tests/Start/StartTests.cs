using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Core.Binding;
using Core.Binding.Bindings.Target.Construction;
using Core.Binding.IoC;
using Core.Connection.Protobuf.Common;
using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Guid;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Main;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.miriNex.Infrastructure.Threading;
using Mobile.Droid.miriNex.Services.Culture;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Pushes;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;

namespace App.Tests.Start
{
    // The start sets process-wide state (RootResolver, Resolver.Instance, the services-initialized status,
    // the binding IoC), so the process is started once, here; the binding tests share the binding IoC.
    [Collection("Binding IoC")]
    public class StartTests
    {
        private sealed class StartupHandler : IApplicationStartupHandler
        {
            public readonly TaskCompletionSource<string> StartedOnThread = new TaskCompletionSource<string>();
            public bool IsStarted => StartedOnThread.Task.IsCompleted;
            public void Start() => StartedOnThread.TrySetResult(Thread.CurrentThread.Name);
            public void Start(string launchUri) => Start();
        }

        private sealed class CultureMonitor : ISaveCurrentCultureToDroidSharedPreferencesMonitor
        {
        }

        private sealed class PushSystemBootstrapper : IPushSystemBootstrapper
        {
            public bool IsStarted;
            public void Start() => IsStarted = true;
        }

        private sealed class IdleStateInitializer : MainApplicationIdleStateInitializer
        {
            public readonly TaskCompletionSource<string> InitializedOnThread = new TaskCompletionSource<string>();
            public IdleStateInitializer(IBuildConfiguration buildConfiguration, IMainThreadDispatcher mainThreadDispatcher, IComponentContext componentContext)
                : base(buildConfiguration, mainThreadDispatcher, componentContext) { }
            protected override void Initialize() => InitializedOnThread.TrySetResult(Thread.CurrentThread.Name);
        }

        // The app's Android application (out of the build) is the shared preferences' provider.
        private sealed class Preferences : IDroidSharedPreferencesProvider
        {
            public Android.Content.ISharedPreferences GetSharedPreferences(string name, Android.Content.FileCreationMode mode) => Android.App.Application.Context.GetSharedPreferences(name, mode);
        }

        private sealed class ProgressActivity : BindableActivity<INavigationProgressViewModel>
        {
            public static ProgressActivity Started;
            public bool SetOnUIThread;
            public ProgressActivity()
            {
                Started = this;
                BindingContext.DataContextChanged += (_, _) => SetOnUIThread = Android.OS.Looper.MyLooper() != null;
            }
            public object DataContext => BindingContext.DataContext;
        }

        // The app's main container, plus what the 011 AssemblyModule (not in the build yet) registers for the
        // start (the main application initializer), and recording stand-ins for the services it starts that
        // have no implementation yet (culture monitor, push system, first navigation).
        private sealed class MainContainerFactory : IMainContainerFactory
        {
            private readonly ILifetimeScope _rootContainer;

            public MainContainerFactory(ILifetimeScope rootContainer) => _rootContainer = rootContainer;

            public IContainer Create()
            {
                var mainContainer = new DroidMainContainerFactory(_rootContainer).Create();
                mainContainer.Update(builder =>
                {
                    builder.RegisterSingleInstance<DroidMainApplicationInitializer, IMainApplicationInitializer>();
                    builder.RegisterSingleInstance<CultureMonitor, ISaveCurrentCultureToDroidSharedPreferencesMonitor>();
                    builder.RegisterSingleInstance<PushSystemBootstrapper, IPushSystemBootstrapper>();
                    builder.RegisterSingleInstance<StartupHandler, IApplicationStartupHandler>();
                    builder.RegisterSingleInstance<IdleStateInitializer, IMainApplicationIdleStateInitializer>();
                });
                return mainContainer;
            }
        }

        // The root module's start services that are in the build (011 AssemblyModuleForRootContainer is not yet).
        private sealed class RootModule : IAssemblyModule
        {
            public void RegisterServices(IContainerBuilder builder)
            {
                builder.RegisterInstance<IDroidBuildConfiguration>(DroidBuildConfiguration.Instance).As<IDroidBuildConfiguration>().As<IBuildConfiguration>();
                builder.RegisterSingleInstance<RootBootstrapper, IRootBootstrapper>();
                builder.RegisterSingleInstance<DroidBindingInitializer, BindingInitializer>();
                builder.RegisterSingleInstance<DroidUIThreadExecutor, IUIThreadExecutor, IThreadExecutor>();
                builder.RegisterSingleInstance<DroidMainThreadExecutor, IMainThreadExecutor, IThreadExecutor>();
                builder.RegisterSingleInstance<DroidMainBootstrapper, IMainBootstrapper>();
                builder.RegisterSingleInstance<DroidMainBootstrapperInitializationStrategy, IMainBootstrapperInitializationStrategy>();
                builder.RegisterSingleInstance<MainContainerFactory, IMainContainerFactory>();
                builder.RegisterSingleInstance<Preferences, IDroidSharedPreferencesProvider>();
                builder.RegisterSingleInstance<DroidCachedCultureUIThreadService, IDroidCachedCultureUIThreadService>();
            }
        }

        private sealed class PlatformRootContainerFactory : RootContainerFactory
        {
            protected override void FillRegistrations(ContainerBuilder builder)
            {
                base.FillRegistrations(builder);
                builder.RegisterModule(new RootModule());
                builder.RegisterModule(new Mobile.Droid.Infrastructure.AssemblyModuleForRootContainer());
                builder.RegisterModule(new Mobile.Droid.ViewModels.AssemblyModuleForRootContainer());
            }
        }

        [Fact]
        public async Task Start_runs_the_root_bootstrapper_then_the_main_phase_on_the_main_thread_through_the_apps_initializer()
        {
            var app = new Android.App.Application();
            RootResolver.CleanUp();
            try
            {
                var rootContainer = new PlatformRootContainerFactory().Create();
                var bootstrapper = rootContainer.Resolve<IRootBootstrapper>();

                bootstrapper.Start();

                Assert.Same(bootstrapper, RootResolver.Instance.Resolve<IRootBootstrapper>());
                Assert.True(Mvx.TryResolve<IReflectionBasedTargetBindingFactory>(out _));
                await bootstrapper.Initialization;

                // The main phase runs on the main thread, then the first navigation.
                await Resolver.Instance.InitializedTask.WaitAsync(TimeSpan.FromSeconds(10));
                var startupHandler = (StartupHandler)Resolver.Instance.Resolve<IApplicationStartupHandler>();
                Assert.Equal("Main", await startupHandler.StartedOnThread.Task.WaitAsync(TimeSpan.FromSeconds(10)));
                Assert.True(ServicesInitializedStatus.Instance.IsInitialized);
                Assert.True(((PushSystemBootstrapper)Resolver.Instance.Resolve<IPushSystemBootstrapper>()).IsStarted);
                // Then the idle-state services, on the main thread once its queue has nothing more urgent.
                var idleState = (IdleStateInitializer)Resolver.Instance.Resolve<IMainApplicationIdleStateInitializer>();
                Assert.Equal("Main", await idleState.InitializedOnThread.Task.WaitAsync(TimeSpan.FromSeconds(10)));

                // The main container: over the root one (one main thread), with the [Export]s and the protocol modules.
                Assert.Same(rootContainer.Resolve<IMainThreadDispatcher>(), Resolver.Instance.Resolve<IMainThreadDispatcher>());
                Assert.NotNull(Resolver.Instance.Resolve<IGuidService>());
                Assert.NotEmpty(Resolver.Instance.Resolve<System.Collections.Generic.IEnumerable<IProtobufTypesMapModule>>());

                // An activity started through the host: its view model, from the main container, is set on the UI thread.
                object dataContext = null;
                var page = new object();
                var rootBackStack = rootContainer.Resolve<IUIThreadBackStack>();
                var uiThread = new Thread(() =>
                {
                    Android.OS.Looper.PrepareMainLooper();
                    RootResolver.Instance.Resolve<IUIThreadDispatcher>(); // first resolved on the UI thread, as the root module asks
                    var handler = new Android.OS.Handler(Android.OS.Looper.MainLooper);
                    var deadline = Environment.TickCount64 + 10000;
                    Action poll = null;
                    poll = () =>
                    {
                        // Then a navigation through the main container's service reaches the root's UI-thread back stack.
                        if (dataContext == null && (dataContext = ProgressActivity.Started?.DataContext) != null) Resolver.Instance.Resolve<INavigationService>().Navigate(page);
                        if (rootBackStack.BackStack.Any(i => i.ViewModel == page) || Environment.TickCount64 > deadline) Android.OS.Looper.MainLooper.Quit();
                        else handler.PostDelayed(poll, 16);
                    };
                    handler.Post(() => app.StartActivity(new Android.Content.Intent(app, typeof(ProgressActivity))));
                    handler.Post(poll);
                    Android.OS.Looper.Loop();
                });
                uiThread.Start();
                uiThread.Join();
                Assert.Same(Resolver.Instance.Resolve<INavigationProgressViewModel>(), dataContext);
                Assert.True(ProgressActivity.Started.SetOnUIThread);
                Assert.Same(page, rootBackStack.BackStack.Last().ViewModel);
            }
            finally
            {
                RootResolver.CleanUp();
            }
        }
    }
}
