/*
 * Runs Android-side platform services on the host: a local notification, a chat attachment saved
 * to the downloads collection, a broker's fallback logo and push token handling. The notification
 * and download tests use Android.App.Application.Context, or a new Application when there is none.
 * They read what was posted or stored through NotificationManagerCompat's Shown table and the
 * attachments memento. The class sits in the Process-wide state collection, so its tests do not
 * run in parallel with others in that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using App.Tests.ViewModels.Account;
using AndroidX.Core.App;
using Common.Domain.Broker;
using Common.Domain.Chat.Attachments;
using Core.Framework.Extension.FileManagement;
using Mobile.Connection.Http;
using Mobile.Droid.Infrastructure.Chat.Attachments;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.Chat;
using Mobile.Droid.miriNex.Infrastructure.Notifications;
using Mobile.Droid.miriNex.Services;
using Mobile.Infrastructure.Broker;
using Mobile.Infrastructure.Notifications;
using Mobile.Infrastructure.Pushes;
using Mobile.Infrastructure.Pushes.Token;
using Xunit;

namespace App.Tests.Infra
{
    /// <summary>011's platform services of the infra area on the Android host stand-in.</summary>
    [Collection("Process-wide state")]
    public class InfraTests
    {
        /// <summary>
        /// A fixed notification with vibration on, sound off, one titled action, and a second
        /// action whose title is empty.
        /// </summary>
        private sealed class Notification : IPlatformNotification
        {
            public string Title => "Price alert";
            public string Subtitle => null;
            public string Body => "EURUSD reached 1.1000";
            public string ImageUrl => null;
            public string DefaultLink => "app://symbol/EURUSD";
            public string FirstActionTitle => "Trade";
            public string FirstActionLink => "app://trade/EURUSD";
            public string SecondActionTitle => "";
            public string SecondActionLink => null;
            public bool IsVibrationRequired => true;
            public bool IsSoundRequired => false;
        }

        /// <summary>
        /// The fake supplies only ContentResolver, taken from the real application context.
        /// </summary>
        private static IDroidApplication DroidApplication(Context app) => Fake<IDroidApplication>.Create(("get_ContentResolver", _ => app.ContentResolver));

        [Fact]
        public void A_local_notification_is_posted_under_a_new_id_with_its_texts_and_only_the_titled_actions()
        {
            var app = Android.App.Application.Context ?? new Android.App.Application();
            var channels = Fake<INotificationsDefaultChannelProvider>.Create(("GetChannelId", _ => "alerts"));
            var service = new PlatformNotificationService(channels, new NotificationIdGenerator(), Fake<IDownloadService>.Create());
            // Shown is keyed by notification id, and the ids present before the call single out
            // the one this test posts.
            var shown = NotificationManagerCompat.From(app).Shown;
            var before = shown.Keys.ToList();

            service.Show(new Notification());

            var posted = shown.Single(kv => !before.Contains(kv.Key)).Value;
            Assert.Equal(("alerts", "Price alert", "EURUSD reached 1.1000"), (posted.ChannelId, posted.Title, posted.Text));
            // Only the action with a title is added.
            Assert.Equal("Trade", posted.Actions.Single().Item2);
            // Required vibration gives the pattern 500, 500, and sound that is not required leaves
            // Sound null.
            Assert.Equal(new long[] { 500, 500 }, posted.Vibrate);
            Assert.Null(posted.Sound);
        }

        [Fact]
        public async Task A_chat_attachment_saved_from_Android_10_on_is_found_and_read_back_from_the_downloads_by_name()
        {
            var app = Android.App.Application.Context ?? new Android.App.Application();
            var droidApplication = DroidApplication(app);
            var memento = new ChatAttachmentsMemento();
            // The file service and the location provider throw if they are ever created, so the
            // test fails if saving or reading touches them. Only the downloads collection and the
            // memento are used.
            var storage = new ChatAttachmentStorageProvider(new Lazy<IFileService>(() => throw new InvalidOperationException()),
                new Lazy<IChatAttachmentStorageLocationProvider>(() => throw new InvalidOperationException()),
                new Lazy<ITemporarySharedFilesService>(() => Fake<ITemporarySharedFilesService>.Create()),
                new Lazy<IMediaStoreDownloadsCollectionService>(() => new MediaStoreDownloadsCollectionService(droidApplication, new MimeTypeDetectionService(droidApplication))),
                new Lazy<ChatAttachmentsMemento>(() => memento));
            // A fresh name means the file cannot already be in the downloads from an earlier run.
            var name = Guid.NewGuid() + ".pdf";

            Assert.False(storage.FileExists(name));
            await storage.SaveAsync(name, new byte[] { 1, 2, 3 });

            Assert.True(storage.FileExists(name));
            Assert.Equal(new byte[] { 1, 2, 3 }, await storage.GetContentAsync(name));
            // The memento records the file's content URI in the downloads collection under its
            // name.
            Assert.StartsWith("content://media/external/downloads/", memento.Attachments[name]);
        }

        [Fact]
        public void A_broker_without_a_logo_image_gets_its_initial_on_its_own_colour_and_keeps_that_logo()
        {
            var calculator = new BrokerColorCalculator();
            var repository = new DroidBrokerLogoRepository(new ImageFromCommonResourcesProvider(), calculator);

            // With no logo image, the name gets a lettered logo coloured by BrokerColorCalculator
            // for that name.
            var logo = repository.GetSmallLogo("Some Broker");

            Assert.Equal(new ColoredLetterBrokerLogo(calculator.Calculate("Some Broker")), logo);
            // A second request returns the same instance, so the logo is kept per name.
            Assert.Same(logo, repository.GetSmallLogo("Some Broker"));
        }

        [Fact]
        public void Push_handling_reads_the_token_at_start_and_again_on_each_refresh_announcing_only_a_new_token()
        {
            // Each token read dequeues one value, so exactly three reads are expected: one at
            // start and one per refresh.
            var tokens = new Queue<string>(new[] { "t1", "t1", "t2" });
            var library = Fake<IPushTokenLibrary>.Create(("GetTokenAsync", _ => Task.FromResult(tokens.Dequeue())));
            var refresh = new PushTokenRefreshEventSource();
            var source = new PushTokenSource(library, refresh);
            var changes = 0;
            source.TokenChanged += () => changes++;

            new PushSystemBootstrapper(source).Start();
            // Start reads the first token and announces it once.
            Assert.Equal(("t1", 1), (source.Token, changes));

            refresh.OnTokenRefresh();
            // The refresh reads t1 again, and an unchanged token is not announced.
            Assert.Equal(("t1", 1), (source.Token, changes));
            refresh.OnTokenRefresh();
            // The next refresh reads t2, which is new, so TokenChanged fires a second time.
            Assert.Equal(("t2", 2), (source.Token, changes));
        }
    }
}
