/*
 * Runs a full chat exchange through the chat view model against the hub. The broker's greeting
 * arrives, the trader sends text, then attaches a file through the attachment sheet and sends it.
 * The broker's reply carries a file, which is downloaded into the attachment folder and then
 * opened through the preview service. The view model and its commands run on the client's main
 * thread via OnMain, while the test thread polls with Until for the asynchronous results.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using App.Tests.ViewModels.Account;
using App.Tests.ViewModels.Tools;
using Common.Domain.Application.Configuration;
using Common.Domain.Chat;
using Common.Domain.Chat.Attachments;
using Common.Domain.Services.Files;
using Core.Container;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Xunit;

namespace App.Tests.Chat
{
    /// <summary>The chat with the broker through the app's chat classes, against the hub stand-in.</summary>
    public class ChatTests : AppAgainstHub
    {
        private readonly RecordingServices _navigation = new RecordingServices();
        /// <summary>What the platform's picker (another app's screen) gives: null for a cancelled pick.</summary>
        private IFile _picked;

        private ChatAppViewModel Chat()
        {
            var (repository, send, attachments) = (Resolve<IAllChatMessageRepository>(), Resolve<ISendChatMessageService>(), Resolve<ChatAttachmentServices>());
            // The file picker returns whatever _picked holds at the moment of the call. The test
            // changes _picked between picks to script a cancel and then a real file.
            var filePicker = Fake<IChatAttachmentFilePicker>.Create(("Pick", _ => Task.FromResult(_picked)));
            // Every request for a source sheet creates a new Android sheet that shares
            // _navigation, so the last navigation target is always the sheet just opened.
            var pickers = Fake<IFactory<IChatAttachmentSourcePickerViewModel>>.Create(("Create", _ => new DroidChatAttachmentSourcePickerViewModel(_navigation, filePicker)));
            return OnMain(() => new ChatAppViewModel(repository, send, Fake<IBuildConfiguration>.Create(("get_OriginalBrokerName", _ => "Broker")),
                _navigation, pickers, attachments, ViewModels.TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>()));
        }

        /// <summary>The attach button's sheet, then a source in it.</summary>
        private void Attach(ChatAppViewModel chat, System.Func<IDroidChatAttachmentSourcePickerViewModel, Core.Binding.Core.IMobileCommand> source) => OnMain(() =>
        {
            chat.ShowAttachmentSourcePickerCommand.Execute();
            // Opening the sheet navigates to it, so the last recorded navigation is that sheet,
            // and the chosen source command runs on it. The returned 0 only satisfies OnMain's
            // Func.
            source((IDroidChatAttachmentSourcePickerViewModel) _navigation.Navigated.Last()).Execute();
            return 0;
        });

        private static IFile File(string name, byte[] data) => Fake<IFile>.Create(("get_Name", _ => name), ("get_Data", _ => data));

        [Fact]
        public async Task The_trader_sends_a_message_and_a_file_and_downloads_and_opens_the_file_of_the_brokers_reply()
        {
            Hub.SendBrokerMessage("ann@example.com", "Welcome");
            await SignIn();
            var chat = Chat();
            await Until(() => chat.Messages.Count == 1);
            Assert.Equal("Welcome", Assert.IsAssignableFrom<IBrokerChatMessageViewModel>(chat.Messages[0]).Message.Text);

            OnMain(() => chat.DraftMessage = "Hello");
            OnMain(() => { chat.SendMessageCommand.Execute(); return 0; });
            await Until(() => chat.Messages.Count == 2 && chat.DraftMessage == null);
            // A cancelled pick attaches nothing; a file picked from the files is the next message's attachment.
            Attach(chat, sheet => sheet.PickImageCommand);
            Assert.Null(chat.AttachmentViewModel);
            // Casting 0..69999 to byte wraps every 256 values, which gives a 70000-byte payload
            // that the hub later reports as 70000 B.
            var statement = Enumerable.Range(0, 70000).Select(i => (byte) i).ToArray();
            _picked = File("statement.pdf", statement);
            Attach(chat, sheet => sheet.PickFileCommand);
            // Both sheets have closed, the cancelled one included, which makes two back
            // navigations.
            Assert.Equal(("statement.pdf", 2), (chat.AttachmentViewModel.Name, _navigation.BackCount));
            OnMain(() => { chat.SendMessageCommand.Execute(); return 0; });
            await Until(() => chat.Messages.Count == 3 && chat.AttachmentViewModel == null);

            Assert.Equal(new[] { "broker: Welcome", "trader: Hello", "trader:  [statement.pdf, 70000 B]" }, Hub.ChatOf("ann@example.com"));
            // Messages lists the newest message first, so index 0 is the trader's file message.
            // The hub's ChatOf lists the oldest first.
            var sent = chat.Messages[0];
            Assert.IsAssignableFrom<ITraderChatMessageViewModel>(sent);
            Assert.Equal(AttachmentStatus.Downloaded, sent.AttachmentViewModel.Status.Value);

            Hub.SendBrokerMessage("ann@example.com", "Here is the answer", "answer.txt", Encoding.UTF8.GetBytes("Signed"));
            await Until(() => chat.Messages.Count == 4);
            var reply = chat.Messages[0].AttachmentViewModel;
            // The reply's file is not fetched along with the message. The first tap downloads it
            // into the attachment folder, and the second tap, once it is downloaded, opens the
            // stored path.
            Assert.Equal(("answer.txt", AttachmentStatus.Working), (reply.Name, reply.Status.Value));
            OnMain(() => { reply.AttachmentCommand.Execute(); return 0; });
            await Until(() => reply.Status.Value == AttachmentStatus.Downloaded);
            Assert.Equal("Signed", System.IO.File.ReadAllText(Path.Combine(AttachmentFolder, "answer.txt")));
            OnMain(() => { reply.AttachmentCommand.Execute(); return 0; });
            await Until(() => Opened.Calls.Any(c => c.Name == "PreviewAsync"));
            Assert.Equal(Path.Combine(AttachmentFolder, "answer.txt"), Opened.Calls.Single(c => c.Name == "PreviewAsync").Args[0]);
        }
    }
}
