using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using CIdHub;
using Common.Domain.Application.Configuration;
using Common.Domain.Chat.Attachments;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Chat.Attachments;
using Xunit;

namespace App.Tests.Chat
{
    /// <summary>The app's exported 003 classes in a container as the app builds it, pointed at the hub stand-in (both servers), with ann signed up.</summary>
    public class AppAgainstHub : IDisposable
    {
        private sealed class MainThread : Dispatcher, IMainThreadDispatcher { public MainThread() : base("Main") { } }

        protected readonly HubServer Hub = new HubServer(0);
        private readonly MainThread _main = new MainThread();
        private readonly IContainer _container;
        /// <summary>The platform's opening of a kept file: the paths opened.</summary>
        protected readonly Fake<IAttachmentPreviewService> Opened;
        private readonly IAttachmentPreviewService _preview;
        protected readonly string AttachmentFolder = Path.Combine(Path.GetTempPath(), "chat-" + Guid.NewGuid().ToString("N"));

        protected AppAgainstHub()
        {
            Hub.AddUser("ann@example.com", "secret");
            _preview = Fake<IAttachmentPreviewService>.Create(out Opened, ("PreviewAsync", _ => Task.CompletedTask));
            _container = _main.ExecuteAsync(Container).Result;
        }

        public void Dispose()
        {
            Hub.Dispose();
            _main.Dispose();
            if (Directory.Exists(AttachmentFolder))
                Directory.Delete(AttachmentFolder, true);
        }

        private IContainer Container()
        {
            var exported = new[] { typeof(ConnectionManager), typeof(Dispatcher), typeof(Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel) }
                .SelectMany(t => t.Assembly.GetTypes()).Where(t => t.IsDefined(typeof(ExportAttribute), false) && t.Namespace?.StartsWith("Mobile.ViewModels") != true
                    || t == typeof(Mobile.ViewModels.Apps.ChatApp.Attachments.ChatAttachmentServices));
            var builder = new ContainerBuilder { CompileTimeRegistrations = new ExportedTypesRegistrations(exported) };
            builder.RegisterModule(new Core.Connection.Protobuf.Server.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.CId.Messages.AssemblyModule());
            builder.RegisterInstance<IMainThreadDispatcher>(_main).As<IMainThreadDispatcher>();
            builder.RegisterInstance(Fake<IBuildConfiguration>.Create(("get_ProductName", _ => "Trader"), ("get_Version", _ => "1.0"), ("get_OriginalBrokerName", _ => "Broker"),
                ("get_CIdWebSocketPort", _ => Hub.Port), ("get_ServerWebSocketPort", _ => Hub.Port))).As<IBuildConfiguration>();
            var host = new ProxyInfo(IPAddress.Loopback.ToString(), null, "hub", "hub", true);
            builder.RegisterInstance(Fake<IProxyListsBuildConfiguration>.Create(("get_NewBPAConfiguration", _ => new ProxyConfiguration(DateTime.UtcNow, new IProxyInfo[] { host }))))
                .As<IProxyListsBuildConfiguration>();
            builder.RegisterInstance<IChatAttachmentStorage>(new ChatAttachmentStorage(new FileService(),
                Fake<IChatAttachmentStorageLocationProvider>.Create(("get_Location", _ => AttachmentFolder)))).As<IChatAttachmentStorage>();
            builder.RegisterInstance(_preview).As<IAttachmentPreviewService>();
            return builder.Build();
        }

        protected T Resolve<T>() where T : class => OnMain(() => _container.Resolve<T>());

        protected T OnMain<T>(Func<T> action) => _main.ExecuteAsync(action).Result;

        protected Task SignIn() => Resolve<IConnectionManager>().LoginToCIdWithCredentials("ann@example.com", "secret", false);

        protected static async Task Until(Func<bool> done)
        {
            for (var i = 0; i < 1000 && !done(); i++)
                await Task.Delay(10);
            Assert.True(done());
        }
    }
}
