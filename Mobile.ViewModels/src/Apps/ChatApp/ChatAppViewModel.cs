/*
 * Runs the chat with the broker. It mirrors the repository's messages into Messages, newest first,
 * and rebuilds the whole list on the UI thread whenever the repository changes or is cleared. It
 * keeps the draft text and an optional file: IsAttachFileVisible is true while neither holds
 * anything, and sending is allowed only when it is false, no send is running and the send service
 * is ready. Each change to the draft, the file, the sending flag or the service's readiness tells
 * the send command to check again. A successful send clears the draft and the file and asks the
 * list to scroll to the newest message.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Chat;
using Common.Domain.Chat.Attachments;
using Common.Domain.Services.Files;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Loading;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IChatAppViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        UIThreadCollection<IChatMessageViewModel> Messages { get; }

        int? IndexToScroll { get; }

        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        int LastShownItemIndex { get; set; }

        string DraftMessage { get; set; }

        bool IsSendingMessage { get; }

        IMobileCommand SendMessageCommand { get; }

        bool IsAttachFileVisible { get; }

        IMobileCommand ShowAttachmentSourcePickerCommand { get; }

        IChatMessageAttachmentViewModel AttachmentViewModel { get; }

        IMobileCommand DiscardAttachmentCommand { get; }

        /// <summary>Attaches the file the user picked to the message being written.</summary>
        void SetAttachment(IFile file);
    }

    /// <summary>
    /// The chat with the broker: the messages, newest first (the list shows them bottom up), older ones
    /// loaded when the user scrolls to the oldest; the message being written, with an optional file,
    /// sent when it has text or a file; the attach button shows while there is nothing to send.
    /// </summary>
    [Export(typeof(IChatAppViewModel))]
    [InstancePerDependency]
    public sealed class ChatAppViewModel : NotifyPropertyChangedBase, IChatAppViewModel
    {
        private readonly IAllChatMessageRepository _repository;
        private readonly ISendChatMessageService _sendService;
        private readonly string _brokerName;
        private readonly ChatAttachmentServices _attachmentServices;
        private readonly IUIThreadDispatcher _uiThread;
        private readonly MobileCommand _sendMessageCommand;
        private string _draftMessage;
        private bool _isSendingMessage;
        private int? _indexToScroll;
        /// <summary>
        /// Starts at -1, before any row has been reported as shown.
        /// </summary>
        private int _lastShownItemIndex = -1;
        private IFile _attachment;

        public ChatAppViewModel(IAllChatMessageRepository repository, ISendChatMessageService sendService, IBuildConfiguration buildConfiguration,
            INavigationService navigationService, IFactory<IChatAttachmentSourcePickerViewModel> attachmentSourcePickerFactory,
            ChatAttachmentServices attachmentServices, IUIThreadDispatcher uiThread)
        {
            _repository = repository;
            _uiThread = uiThread;
            _attachmentServices = attachmentServices;
            _sendService = sendService;
            // One name for the whole chat, given to every broker message as it is built.
            _brokerName = buildConfiguration.OriginalBrokerName;
            LoadingStatusViewModel = new LoadingStatusViewModel(repository);
            // The task is discarded; the command's state follows IsSendingMessage instead.
            _sendMessageCommand = new MobileCommand(() => _ = SendAsync(), CanSend);
            ShowAttachmentSourcePickerCommand = new MobileCommand(() =>
            {
                var picker = attachmentSourcePickerFactory.Create();
                // The picker hands its file straight to SetAttachment, which updates the preview
                // and the send button.
                picker.FilePicked += SetAttachment;
                navigationService.Navigate(picker);
            });
            DiscardAttachmentCommand = new MobileCommand(() => SetAttachment(null));
            // Both events rebuild the whole list, so a cleared repository also empties the view.
            _repository.Messages.Changed += UpdateMessages;
            _repository.Messages.Cleared += UpdateMessages;
            _sendService.IsReadyChanged += _sendMessageCommand.RaiseCanExecuteChanged;
            // Fills Messages with what the repository already holds before any event arrives.
            UpdateMessages();
        }

        public string AnalyticScreenId => nameof(ChatAppViewModel);

        public UIThreadCollection<IChatMessageViewModel> Messages { get; } = new UIThreadCollection<IChatMessageViewModel>();

        public int? IndexToScroll
        {
            get => _indexToScroll;
            private set => SetProperty(ref _indexToScroll, value);
        }

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        /// <summary>Set by the list; reaching the oldest message loads older ones.</summary>
        public int LastShownItemIndex
        {
            get => _lastShownItemIndex;
            set
            {
                // All four checks must pass: the value changed, the list is not empty, the index
                // reached the last, oldest row, and no load is running. Worked example: with 20
                // messages, reporting 19 starts one load; reporting 19 again changes nothing, so
                // no second load starts.
                if (SetProperty(ref _lastShownItemIndex, value) && Messages.Count > 0 && value >= Messages.Count - 1 && !_repository.IsLoading)
                    _repository.StartLoadingMore();
            }
        }

        public string DraftMessage
        {
            get => _draftMessage;
            set
            {
                if (SetProperty(ref _draftMessage, value))
                    OnDraftChanged();
            }
        }

        public bool IsSendingMessage
        {
            get => _isSendingMessage;
            private set
            {
                // The send button is blocked while a send runs, so the command must re-check each
                // time the flag flips.
                if (SetProperty(ref _isSendingMessage, value))
                    _sendMessageCommand.RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand SendMessageCommand => _sendMessageCommand;

        /// <summary>
        /// Whitespace-only text counts as empty, so "   " with no file still shows the attach
        /// button and cannot be sent.
        /// </summary>
        public bool IsAttachFileVisible => string.IsNullOrWhiteSpace(DraftMessage) && _attachment == null;

        public IMobileCommand ShowAttachmentSourcePickerCommand { get; }

        public IChatMessageAttachmentViewModel AttachmentViewModel { get; private set; }

        public IMobileCommand DiscardAttachmentCommand { get; }

        public void SetAttachment(IFile file)
        {
            _attachment = file;
            // The size is the data's length, or 0 when the file has no data; a null file clears
            // the preview.
            AttachmentViewModel = file == null ? null : new ChatMessageAttachmentViewModel(file.Name, file.Data?.Length ?? 0, file.Data);
            RaisePropertyChanged(nameof(AttachmentViewModel));
            // A file counts as something to send, so adding or dropping one changes both the
            // attach button and the send button.
            OnDraftChanged();
        }

        /// <summary>
        /// Allows sending when there is text or a file, no send is already running and the service
        /// is ready.
        /// </summary>
        private bool CanSend() => !IsSendingMessage && _sendService.IsReady && !IsAttachFileVisible;

        private async Task SendAsync()
        {
            // Set before the first await, so the command turns off at once and a second tap cannot
            // send the same message twice.
            IsSendingMessage = true;
            // The text sent is trimmed, and a null draft becomes an empty string, which is the
            // case when only a file is sent.
            var text = DraftMessage?.Trim() ?? string.Empty;
            // The file, when present, picks the attachment overload; both are given a token that
            // is never cancelled.
            var sent = _attachment == null
                ? await _sendService.SendAsync(text, PublicCancellationToken.None)
                : await _sendService.SendWithAttachmentAsync(text, _attachment, PublicCancellationToken.None);
            if (sent)
            {
                // Only after a true result are the draft and the file cleared; after a false one
                // both stay so the user can try again.
                DraftMessage = null;
                SetAttachment(null);
                // Row 0 is the newest message because the list is sorted newest first.
                IndexToScroll = 0;
            }
            // Runs after a true or a false result alike, turning the send button back on.
            IsSendingMessage = false;
        }

        private void OnDraftChanged()
        {
            RaisePropertyChanged(nameof(IsAttachFileVisible));
            _sendMessageCommand.RaiseCanExecuteChanged();
        }

        /// <summary>The messages are read where the repository raises; the list the view lays out changes on the UI thread.</summary>
        private void UpdateMessages()
        {
            // Sorted by the UTC time, newest first; each row's type is chosen by
            // ChatMessageViewModel.Create, and attachments get a view model bound to the
            // attachment services.
            var rows = _repository.Messages.OrderByDescending(message => message.UtcCreateTimestamp)
                                  .Select(message => ChatMessageViewModel.Create(message, _brokerName,
                                      attachment => ChatMessageAttachmentViewModel.ForMessage(attachment, _attachmentServices))).ToList();
            // The rows are built before the switch, so only the clear and refill run on the UI
            // thread and the view never sees a half-built row.
            _uiThread.ExecuteAsync(() =>
            {
                Messages.Clear();
                foreach (var row in rows)
                    Messages.Add(row);
            });
        }
    }
}
