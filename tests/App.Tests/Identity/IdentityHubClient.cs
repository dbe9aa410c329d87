using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using CIdHub;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex;
using Xunit;

namespace App.Tests.Identity
{
    /// <summary>
    /// The app's container (its [Export]s, the protocol modules, the build's broker table) pointed at a hub stand-in on a
    /// free port, with the main thread the services run on; the hub's mail is kept.
    /// </summary>
    public sealed class IdentityHubClient : IDisposable
    {
        private sealed class MainThread : Dispatcher, IMainThreadDispatcher { public MainThread() : base("Main") { } }

        private readonly MainThread _main = new MainThread();
        private readonly IContainer _container;

        private readonly bool _ownsHub;

        /// <summary>A client of its own hub, or (another user's device) of the hub given.</summary>
        public IdentityHubClient(HubServer hub = null)
        {
            Hub = hub ?? new HubServer(0);
            _ownsHub = hub == null;
            Hub.Mailed += (to, text) => { lock (Mail) Mail.Add((to, text)); };
            _container = _main.ExecuteAsync(Build).Result;
        }

        public HubServer Hub { get; }

        public List<(string To, string Text)> Mail { get; } = new List<(string, string)>();

        public IConnectionManager Manager => Resolve<IConnectionManager>();

        /// <summary>Resolves on the main thread (from it or from another).</summary>
        public T Resolve<T>() where T : class => OnMain(() => _container.Resolve<T>());

        /// <summary>Runs the code on the main thread, as the app's view models run.</summary>
        public T OnMain<T>(Func<T> create) => _main.CheckAccess() ? create() : _main.ExecuteAsync(create).Result;

        public static async Task Until(Func<bool> done)
        {
            for (var i = 0; i < 1000 && !done(); i++)
                await Task.Delay(10);
            Assert.True(done());
        }

        private IContainer Build()
        {
            var exported = new[] { typeof(ConnectionManager), typeof(Dispatcher), typeof(Mobile.ViewModels.CId.CIdLoginViewModel) }
                .SelectMany(t => t.Assembly.GetTypes()).Where(t => t.IsDefined(typeof(ExportAttribute), false));
            var builder = new ContainerBuilder { CompileTimeRegistrations = new ExportedTypesRegistrations(exported) };
            builder.RegisterModule(new Core.Connection.Protobuf.Server.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.CId.Messages.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.JavaMirror.AssemblyModule());
            builder.RegisterInstance<IMainThreadDispatcher>(_main).As<IMainThreadDispatcher>();
            builder.RegisterInstance<IPrecompiledBrokerConfigurationSetProvider>(new DroidPrecompiledBrokerConfigurationSetProvider()).As<IPrecompiledBrokerConfigurationSetProvider>();
            builder.RegisterInstance(Fake<IBuildConfiguration>.Create(("get_ProductName", _ => "Trader"), ("get_Version", _ => "1.0"),
                ("get_OriginalBrokerName", _ => "Teldalio"), ("get_CIdWebSocketPort", _ => Hub.Port), ("get_ServerWebSocketPort", _ => Hub.Port))).As<IBuildConfiguration>();
            var host = new ProxyInfo(IPAddress.Loopback.ToString(), null, "hub", "hub", true);
            builder.RegisterInstance(Fake<IProxyListsBuildConfiguration>.Create(("get_NewBPAConfiguration", _ => new ProxyConfiguration(DateTime.UtcNow, new IProxyInfo[] { host }))))
                .As<IProxyListsBuildConfiguration>();
            return builder.Build();
        }

        public void Dispose()
        {
            if (_ownsHub)
                Hub.Dispose();
            _main.Dispose();
        }
    }
}
