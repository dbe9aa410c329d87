using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using CIdHub;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Persistence;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Registry;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The app's container (its [Export]s, the protocol modules, the build's broker table, the persisted mementos) pointed at
    /// a hub stand-in on a free port, which also stands for the trading server, with the main thread the services run on;
    /// the hub's mail is kept. The one set-up of every test that runs the app against the stand-in.
    /// </summary>
    public sealed class HubClient : IDisposable
    {
        public sealed class MainThread : Dispatcher, IMainThreadDispatcher { public MainThread() : base("Main") { } }

        public sealed class UIThread : Dispatcher, IUIThreadDispatcher { public UIThread() : base("UI") { } }

        private readonly MainThread _main = new MainThread();
        private readonly UIThread _ui = new UIThread();
        private readonly IContainer _container;

        private readonly bool _ownsHub;

        /// <summary>
        /// A client of its own hub, or (another user's device) of the hub given; <paramref name="exported"/> narrows the
        /// [Export] classes taken, <paramref name="register"/> adds the platform's registrations a test stands in for.
        /// </summary>
        public HubClient(HubServer hub = null, Func<Type, bool> exported = null, Action<ContainerBuilder> register = null)
        {
            Hub = hub ?? new HubServer(0);
            _ownsHub = hub == null;
            Hub.Mailed += (to, text) => { lock (Mail) Mail.Add((to, text)); };
            _container = _main.ExecuteAsync(() => Build(exported ?? (_ => true), register)).Result;
        }

        public HubServer Hub { get; }

        public List<(string To, string Text)> Mail { get; } = new List<(string, string)>();

        public IConnectionManager Manager => Resolve<IConnectionManager>();

        public MainThread Main => _main;

        /// <summary>Resolves on the main thread (from it or from another).</summary>
        public T Resolve<T>() where T : class => OnMain(() => _container.Resolve<T>());

        /// <summary>Runs the code on the main thread, as the app's view models run.</summary>
        public T OnMain<T>(Func<T> create) => _main.CheckAccess() ? create() : _main.ExecuteAsync(create).Result;

        /// <summary>Signs ann in (the stand-in's user of the tests) and waits until the trading server has taken her account.</summary>
        public async Task SignIn()
        {
            var manager = Manager;
            await manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);
            await Until(() => manager.Server.State == ConnectionState.Authenticated);
        }

        public static async Task Until(Func<bool> done, int seconds = 10)
        {
            for (var i = 0; i < seconds * 100 && !done(); i++)
                await Task.Delay(10);
            Assert.True(done());
        }

        private IContainer Build(Func<Type, bool> exported, Action<ContainerBuilder> register)
        {
            var types = new[] { typeof(ConnectionManager), typeof(Dispatcher), typeof(Mobile.ViewModels.CId.CIdLoginViewModel) }
                .SelectMany(t => t.Assembly.GetTypes()).Where(t => t.IsDefined(typeof(ExportAttribute), false) && exported(t));
            var builder = new ContainerBuilder { CompileTimeRegistrations = new ExportedTypesRegistrations(types) };
            builder.RegisterModule(new Core.Connection.Protobuf.Server.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.CId.Messages.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.JavaMirror.AssemblyModule());
            builder.RegisterInstance<IMainThreadDispatcher>(_main).As<IMainThreadDispatcher>();
            builder.RegisterInstance<IUIThreadDispatcher>(_ui).As<IUIThreadDispatcher>();
            builder.RegisterSingleInstance<PrivateCancellationTokenFactory, IPrivateCancellationTokenFactory>();
            builder.RegisterInstance<Mobile.Infrastructure.PlatformSpecificSettings.IPlatformSpecificSettingsStorage>(new SettingsAndDialogTests.MemoryStorage())
                .As<Mobile.Infrastructure.PlatformSpecificSettings.IPlatformSpecificSettingsStorage>();
            builder.RegisterInstance(Fake<Mobile.ViewModels.Dialogs.ColorPicker.IColorSelectionService>.Create()).As<Mobile.ViewModels.Dialogs.ColorPicker.IColorSelectionService>();
            builder.RegisterSingleInstance<Mobile.Droid.miriNex.Infrastructure.Chart.DroidDrawingPlacementModeDetectionService, Common.Domain.Drawings.PlacementMode.IDrawingPlacementModeDetectionService>();
            builder.RegisterInstance<IPrecompiledBrokerConfigurationSetProvider>(new DroidPrecompiledBrokerConfigurationSetProvider()).As<IPrecompiledBrokerConfigurationSetProvider>();
            builder.RegisterInstance(Fake<IBuildConfiguration>.Create(("get_ProductName", _ => "Trader"), ("get_Version", _ => "1.0"),
                ("get_OriginalBrokerName", _ => "Teldalio"), ("get_CIdWebSocketPort", _ => Hub.Port), ("get_ServerWebSocketPort", _ => Hub.Port))).As<IBuildConfiguration>();
            builder.RegisterInstance(Fake<IShowDevelopmentFeatures>.Create()).As<IShowDevelopmentFeatures>();
            var host = new ProxyInfo(IPAddress.Loopback.ToString(), null, "hub", "hub", true);
            builder.RegisterInstance(Fake<IProxyListsBuildConfiguration>.Create(("get_NewBPAConfiguration", _ => new ProxyConfiguration(DateTime.UtcNow, new IProxyInfo[] { host }))))
                .As<IProxyListsBuildConfiguration>();
            foreach (var mementoType in PersistenceService.RootMementoTypes)
                builder.RegisterInstancePerDependency(mementoType, new DelegateDependencyFactory(
                    c => ((IPersistenceService) c.Resolve(typeof(IPersistenceService))).GetMementoByType(mementoType))).As(mementoType);
            register?.Invoke(builder);
            return builder.Build();
        }

        public void Dispose()
        {
            if (_ownsHub)
                Hub.Dispose();
            _main.Dispose();
            _ui.Dispose();
        }
    }
}
