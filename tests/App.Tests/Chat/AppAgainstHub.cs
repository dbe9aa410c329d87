/*
 * Builds one app client per test over a hub server and adds a test user at the hub. Chat
 * attachment storage is replaced with one rooted in a fresh temporary folder, and the attachment
 * preview with a recording fake. Subclasses reach the client only through the protected helpers.
 * Dispose releases the client and then removes the folder.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using CIdHub;
using Common.Domain.Chat.Attachments;
using Core.Framework.Extension.FileManagement;
using Mobile.Infrastructure.Chat.Attachments;

namespace App.Tests.Chat
{
    /// <summary>The app against the hub stand-in (<see cref="HubClient"/>), with the platform's attachment storage and preview, and ann signed up.</summary>
    public class AppAgainstHub : IDisposable
    {
        private readonly HubClient _client;
        /// <summary>The platform's opening of a kept file: the paths opened.</summary>
        protected readonly Fake<IAttachmentPreviewService> Opened;
        /// <summary>
        /// A new GUID per instance keeps each test's downloaded files apart from every other
        /// test's.
        /// </summary>
        protected readonly string AttachmentFolder = Path.Combine(Path.GetTempPath(), "chat-" + Guid.NewGuid().ToString("N"));

        protected AppAgainstHub()
        {
            // The preview fake completes at once and records each call into Opened, which tests
            // inspect for the path that was opened.
            var preview = Fake<IAttachmentPreviewService>.Create(out Opened, ("PreviewAsync", _ => Task.CompletedTask));
            _client = new HubClient(register: builder =>
            {
                builder.RegisterInstance<IChatAttachmentStorage>(new ChatAttachmentStorage(new FileService(),
                    Fake<IChatAttachmentStorageLocationProvider>.Create(("get_Location", _ => AttachmentFolder)))).As<IChatAttachmentStorage>();
                builder.RegisterInstance(preview).As<IAttachmentPreviewService>();
            });
            AnnId = Hub.AddUser("ann@example.com", "secret");
        }

        /// <summary>Ann's user ID at the hub.</summary>
        protected long AnnId { get; }

        protected HubServer Hub => _client.Hub;

        public void Dispose()
        {
            _client.Dispose();
            // The folder exists only once something has been stored in it, hence the check.
            // Deletion is recursive because the attachments are files inside the folder.
            if (Directory.Exists(AttachmentFolder))
                Directory.Delete(AttachmentFolder, true);
        }

        protected T Resolve<T>() where T : class => _client.Resolve<T>();

        protected T OnMain<T>(Func<T> action) => _client.OnMain(action);

        protected Task SignIn() => _client.Manager.LoginToCIdWithCredentials("ann@example.com", "secret", false);

        protected static Task Until(Func<bool> done) => HubClient.Until(done);
    }
}
