/*
 * Sends chat text, alone or with one file, to the broker named in the build configuration, through
 * the hub communicator, with every request dispatched on the main thread. For a file, SendFile
 * asks the hub to start an upload and gets a file id. It hands the content to the upload service
 * and waits for that id's completion through the progress event. It then stores the file locally
 * and sends the message that carries the id. The status updater is told InProgress, then Failed or
 * None, so the attachment status provider can report the upload while it runs. Readiness copies
 * the main hub connection's IsReady.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.Chat.Attachments;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Services.Files;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Chat
{
    /// <summary>
    /// Sends the trader's messages to the build's broker over the hub connection. A file goes first: the hub
    /// gives it an id, its content is uploaded, it is kept on the phone (so it opens without a download) and
    /// the message names it. Ready while the hub session is signed in.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ISendChatMessageService))]
    public class SendChatMessageService : ReadyStatusProviderBase, ISendChatMessageService
    {
        private readonly ICIdCommunicator _communicator;
        private readonly IChatUploadAttachmentService _uploadService;
        private readonly IChatAttachmentStatusUpdater _statusUpdater;
        private readonly IChatAttachmentStorage _storage;
        private readonly string _brokerName;
        private readonly IMainThreadDispatcher _mainThread;

        public SendChatMessageService(ICIdCommunicator communicator, ICIdMainConnectionStatusProvider cId, IBuildConfiguration buildConfiguration,
            IChatUploadAttachmentService uploadService, IChatAttachmentStatusUpdater statusUpdater, IChatAttachmentStorage storage, IMainThreadDispatcher mainThread)
        {
            _mainThread = mainThread;
            _communicator = communicator;
            _uploadService = uploadService;
            _statusUpdater = statusUpdater;
            _storage = storage;
            _brokerName = buildConfiguration.OriginalBrokerName;
            // Takes the current value without raising events; the subscription below keeps later
            // changes in step.
            InitializeIsReadyWithoutTriggeringEvents(cId.IsReady);
            cId.IsReadyChanged += () => IsReady = cId.IsReady;
        }

        // The chat's view sends from the UI thread; the hub's requests go from the main thread.
        public Task<bool> SendAsync(string message, IPublicCancellationToken cancellationToken) =>
            _mainThread.ExecuteAsync(() => Send(new ProtoCIDSendMessageToBrokerReq { Text = message ?? string.Empty, BrokerName = _brokerName }, cancellationToken));

        public Task<bool> SendWithAttachmentAsync(string message, IFile file, IPublicCancellationToken cancellationToken) =>
            _mainThread.ExecuteAsync(() => SendFile(message, file, cancellationToken));

        private async Task<bool> SendFile(string message, IFile file, IPublicCancellationToken cancellationToken)
        {
            // A file with no data is treated as empty: the hub is told size 0 and an empty file is
            // saved.
            var data = file.Data ?? new byte[0];
            var start = await _communicator.SendRequestAsTask<ProtoCIDStartFileUploadRes>(
                new ProtoCIDStartFileUploadReq { FileName = file.Name, FileSize = data.Length, BrokerName = _brokerName }, cancellationToken);
            // A refused start returns before any status is recorded, so no uploading state exists
            // for this file.
            if (!start.Succeed)
                return false;
            var fileId = start.Response.FileId;

            var uploaded = new TaskCompletionSource<bool>();
            // Progress arrives as (file id, percent) for every upload; only this file's terminal
            // values complete the wait. For example (id, 45) is ignored, (id, 100) gives true and
            // (id, -1) gives false.
            void OnProgress((long, int) progress)
            {
                if (progress.Item1 == fileId && (progress.Item2 >= 100 || progress.Item2 < 0))
                    uploaded.TrySetResult(progress.Item2 >= 100);
            }

            // Recorded before the upload starts, so the status shows the upload from its first
            // moment.
            _statusUpdater.UpdateUploadingStatus(fileId, AttachmentUploadingStatus.InProgress);
            // Subscribed before UploadAttachment is called, so a completion raised during that
            // call is not missed.
            _uploadService.AttachmentUploadProgressChanged += OnProgress;
            _uploadService.UploadAttachment(fileId, file, cancellationToken);
            var succeeded = await uploaded.Task;
            // Unsubscribed after completion, so the handler stops receiving other uploads'
            // progress.
            _uploadService.AttachmentUploadProgressChanged -= OnProgress;
            if (!succeeded)
            {
                _statusUpdater.UpdateUploadingStatus(fileId, AttachmentUploadingStatus.Failed);
                return false;
            }

            // Saved under the file's name, the key the status provider checks with FileExists, so
            // the sent file shows as downloaded.
            await _storage.SaveAsync(file.Name, data);
            // The upload state is cleared before the message request; if that request then fails,
            // the file stays uploaded and saved and only false is returned.
            _statusUpdater.UpdateUploadingStatus(fileId, AttachmentUploadingStatus.None);
            return await Send(new ProtoCIDSendMessageToBrokerReq { Text = message ?? string.Empty, BrokerName = _brokerName, FileId = fileId }, cancellationToken);
        }

        /// <summary>
        /// Only the request's success is returned; the response body is not read.
        /// </summary>
        private async Task<bool> Send(ProtoCIDSendMessageToBrokerReq request, IPublicCancellationToken cancellationToken) =>
            (await _communicator.SendRequestAsTask<ProtoCIDSendMessageToBrokerRes>(request, cancellationToken)).Succeed;
    }
}
