/*
 * Downloads chat attachments by file id over the hub connection. RequestDownload records a
 * Download entry, then sends the download request. OnContent, called for each pushed content
 * event, adds the chunk to that entry, raises progress and finishes on the last chunk. Finish
 * removes the entry and completes its task, which gives every caller waiting on that file the
 * content, or null. A caller's cancellation token completes the same task with null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection.ConnectionTasks;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// Downloads a chat file from the hub: the request is answered, and the content comes as chunk events
    /// until the last one; the progress event carries the percent of the file's size received so far.
    /// The content is null when the request fails or the download is cancelled.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChatDownloadAttachmentService))]
    public class ChatDownloadAttachmentService : IChatDownloadAttachmentService
    {
        private readonly ICIdCommunicator _communicator;
        private readonly string _brokerName;
        private readonly IMainThreadDispatcher _mainThread;
        /// <summary>
        /// Keyed by file id. An entry lives from the first request until Finish removes it, and
        /// chunks for ids not in it are dropped.
        /// </summary>
        private readonly Dictionary<long, Download> _downloads = new Dictionary<long, Download>();

        public ChatDownloadAttachmentService(ICIdCommunicator communicator, IBuildConfiguration buildConfiguration, IMainThreadDispatcher mainThread)
        {
            _communicator = communicator;
            _mainThread = mainThread;
            _brokerName = buildConfiguration.OriginalBrokerName;
            communicator.RegisterCallback<ProtoCIDFileDownloadContentEvent>((e, _) => OnContent(e));
        }

        public event Action<(long, int)> AttachmentDownloadProgressChanged;

        // A tap asks from the UI thread; the downloads are kept and asked for on the main thread.
        public Task<byte[]> DownloadAttachmentAsync(long fileId, long size, IPublicCancellationToken cancellationToken) =>
            _mainThread.ExecuteAsync(() => RequestDownload(fileId, size, cancellationToken));

        /// <summary>
        /// A second call for a file already downloading sends no request and just awaits the same
        /// task as the first.
        /// </summary>
        private async Task<byte[]> RequestDownload(long fileId, long size, IPublicCancellationToken cancellationToken)
        {
            if (!_downloads.TryGetValue(fileId, out var download))
            {
                // The entry is added before the request is sent, so content events that arrive
                // while the reply is awaited find it.
                _downloads[fileId] = download = new Download(size);
                var result = await _communicator.SendRequestAsTask<ProtoCIDFileDownloadRes>(
                    new ProtoCIDFileDownloadReq { FileId = fileId, BrokerName = _brokerName }, cancellationToken);
                if (!result.Succeed)
                    Finish(fileId, null);
            }

            // Disposing the registration once the task is awaited stops a later cancellation from
            // touching a finished download.
            using (cancellationToken.Register(() => download.Completed.TrySetResult(null)))
                return await download.Completed.Task;
        }

        private void OnContent(ProtoCIDFileDownloadContentEvent content)
        {
            if (!_downloads.TryGetValue(content.FileId, out var download))
                return;
            download.Content.Write(content.Content ?? new byte[0]);
            // The percent is 100 × received ÷ size with long division, capped at 100. For example,
            // 65,536 bytes of a 200,000-byte file give 32. A size of zero or less reports 100.
            AttachmentDownloadProgressChanged.Raise((content.FileId, download.Size <= 0 ? 100 : (int) Math.Min(100, 100 * download.Content.Length / download.Size)));
            if (content.IsLast)
                Finish(content.FileId, download.Content.ToArray());
        }

        private void Finish(long fileId, byte[] content)
        {
            // Remove succeeds only for a live entry, so a second finish for the same id does
            // nothing.
            if (_downloads.Remove(fileId, out var download))
                download.Completed.TrySetResult(content);
        }

        private sealed class Download
        {
            public Download(long size) => Size = size;

            public long Size { get; }
            public MemoryStream Content { get; } = new MemoryStream();
            /// <summary>
            /// Continuations run asynchronously, so awaiting callers do not run inline inside
            /// OnContent or Finish while the dictionary is being changed.
            /// </summary>
            public TaskCompletionSource<byte[]> Completed { get; } = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
        }
    }
}
