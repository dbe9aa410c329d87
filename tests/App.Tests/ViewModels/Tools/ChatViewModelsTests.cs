/*
 * Tests the chat view model's message list, sending, paging and attachment status. Message builds
 * a message from a sender and a minute, so the minute decides the message's place in time.
 * Services puts one ChatAttachmentStatusProvider over the given storage into both status slots of
 * ChatAttachmentServices, so message attachments take their status from that storage.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using App.Tests.Domain.Trading;
using Common.Domain.Application.Configuration;
using Common.Domain.Chat;
using Common.Domain.Chat.Attachments;
using Common.Domain.Repositories.Collections;
using Common.Domain.Services.Files;
using Core.Container;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Xunit;

namespace App.Tests.ViewModels.Tools
{
    public class ChatViewModelsTests
    {
        private static IChatMessage Message(ChatMessageSender sender, int minute)
            => Fake.Of<IChatMessage>(("Sender", sender), ("UtcCreateTimestamp", new DateTime(2026, 1, 1, 10, minute, 0, DateTimeKind.Utc)));

        private static ChatAttachmentServices Services(IChatAttachmentStorage storage, IAttachmentPreviewService preview)
        {
            // The same provider fills two constructor parameters.
            var status = new ChatAttachmentStatusProvider(storage);
            return new ChatAttachmentServices(storage, preview, status, status, Fake.Of<IChatDownloadAttachmentService>());
        }

        [Fact]
        public void A_message_is_sent_when_it_has_text_or_a_file_and_then_the_draft_clears_and_the_list_scrolls_to_it()
        {
            var messages = new RepositoryItemsCollection<IChatMessage>(new[] { Message(ChatMessageSender.Trader, 1), Message(ChatMessageSender.Broker, 2) });
            var sendService = Fake.Of<ISendChatMessageService>(("IsReady", true), ("SendAsync", Task.FromResult(true)), ("SendWithAttachmentAsync", Task.FromResult(true)));
            var chat = new ChatAppViewModel(Fake.Of<IAllChatMessageRepository>(("Messages", messages)), sendService,
                Fake.Of<IBuildConfiguration>(("OriginalBrokerName", "Broker")), new RecordingServices(), Fake.Of<IFactory<IChatAttachmentSourcePickerViewModel>>(),
                Services(Fake.Of<IChatAttachmentStorage>(), Fake.Of<IAttachmentPreviewService>()),
                TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());

            // The list is shown newest first: the broker message from minute 2 comes before the
            // trader message from minute 1, and it takes BrokerName from the build configuration's
            // OriginalBrokerName.
            Assert.Equal("Broker", Assert.IsAssignableFrom<IBrokerChatMessageViewModel>(chat.Messages[0]).BrokerName);
            Assert.IsAssignableFrom<ITraderChatMessageViewModel>(chat.Messages[1]);
            Assert.True(chat.IsAttachFileVisible);
            // With an empty draft and no attachment the attach button shows and sending is
            // disabled.
            Assert.False(chat.SendMessageCommand.CanExecute());

            // Any draft text hides the attach button; the text is trimmed to "Hello" before
            // SendAsync, then the draft is cleared and the list scrolls to index 0, the newest
            // message.
            chat.DraftMessage = " Hello ";
            Assert.False(chat.IsAttachFileVisible);
            chat.SendMessageCommand.Execute();

            var call = Fake.Get(sendService).Calls.Single(c => c.Name == "SendAsync");
            Assert.Equal("Hello", call.Args[0]);
            Assert.Null(chat.DraftMessage);
            Assert.Equal(0, chat.IndexToScroll);

            // 2048 bytes are shown as "2 KB".
            chat.SetAttachment(Fake.Of<IFile>(("Name", "statement.pdf"), ("Data", new byte[2048])));
            Assert.Equal(("statement.pdf", "2 KB"), (chat.AttachmentViewModel.Name, chat.AttachmentViewModel.Info));
            // With an attachment, sending goes through SendWithAttachmentAsync and the attachment
            // is cleared afterwards.
            chat.SendMessageCommand.Execute();
            Assert.Contains(Fake.Get(sendService).Calls, c => c.Name == "SendWithAttachmentAsync");
            Assert.Null(chat.AttachmentViewModel);
        }

        [Fact]
        public void Scrolling_to_the_oldest_message_loads_older_ones_unless_they_are_loading()
        {
            var messages = new RepositoryItemsCollection<IChatMessage>(new[] { Message(ChatMessageSender.Trader, 1), Message(ChatMessageSender.Broker, 2) });
            var repository = Fake.Of<IAllChatMessageRepository>(("Messages", messages));
            var chat = new ChatAppViewModel(repository, Fake.Of<ISendChatMessageService>(), Fake.Of<IBuildConfiguration>(), new RecordingServices(),
                Fake.Of<IFactory<IChatAttachmentSourcePickerViewModel>>(), Services(Fake.Of<IChatAttachmentStorage>(), Fake.Of<IAttachmentPreviewService>()),
                TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());
            int Loads() => Fake.Get(repository).Calls.Count(c => c.Name == "StartLoadingMore");

            // Because the list is newest first, index 1 is the oldest message; reaching it starts
            // one load, and no further load starts while IsLoading is true.
            chat.LastShownItemIndex = 0;
            chat.LastShownItemIndex = 1;
            Assert.Equal(1, Loads());
            Fake.Get(repository).Answers["IsLoading"] = _ => true;
            chat.LastShownItemIndex = 0;
            chat.LastShownItemIndex = 1;
            Assert.Equal(1, Loads());
        }
        [Fact]
        public void A_message_file_kept_on_the_phone_opens_with_a_tap_while_one_on_the_server_shows_it_is_to_be_downloaded()
        {
            // FileExists is true only for "kept.pdf", and PrepareFileToOpen returns the path that
            // the preview should receive.
            var storage = Fake.Of<IChatAttachmentStorage>(("PrepareFileToOpen", Task.FromResult("/files/kept.pdf")));
            Fake.Get(storage).Answers["FileExists"] = args => (string)args[0] == "kept.pdf";
            var preview = Fake.Of<IAttachmentPreviewService>(("PreviewAsync", Task.CompletedTask));
            IChatMessageAttachmentViewModel For(string name) => ChatMessageAttachmentViewModel.ForMessage(
                Fake.Of<IChatMessageAttachment>(("Name", name), ("Size", 10L)), Services(storage, preview));

            var kept = For("kept.pdf");
            // A stored file reads as Downloaded, and tapping it previews the prepared path.
            Assert.Equal(AttachmentStatus.Downloaded, kept.Status.Value);
            kept.AttachmentCommand.Execute();
            Assert.Equal("/files/kept.pdf", Fake.Get(preview).Calls.Single(c => c.Name == "PreviewAsync").Args[0]);

            var remote = For("remote.pdf");
            // A file the storage does not have reads as Working.
            Assert.Equal(AttachmentStatus.Working, remote.Status.Value);
        }
    }
}
