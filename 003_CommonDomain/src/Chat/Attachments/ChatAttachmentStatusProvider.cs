/*
 * Keeps each attachment's upload and download state by id and turns it, or the local storage, into
 * the status a chat file shows. Senders record states through UpdateUploadingStatus or
 * UpdateDownloadingStatus, which store the state and then raise Changed with the id. Readers call
 * GetStatus, usually from a Changed handler. Both dictionaries are guarded by the same lock, taken
 * on the uploading dictionary.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Chat.Attachments.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// The state of each chat file: an upload or a download that runs or failed comes first; otherwise a file
    /// kept on the phone is downloaded and another is on the server, ready to download.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChatAttachmentStatusProvider), typeof(IChatAttachmentStatusUpdater))]
    public class ChatAttachmentStatusProvider : IChatAttachmentStatusProvider, IChatAttachmentStatusUpdater
    {
        private readonly IChatAttachmentStorage _storage;
        /// <summary>
        /// Holds the last state set for each id; entries are overwritten and never removed here.
        /// </summary>
        private readonly Dictionary<long, AttachmentUploadingStatus> _uploading = new Dictionary<long, AttachmentUploadingStatus>();
        private readonly Dictionary<long, AttachmentDownloadingStatus> _downloading = new Dictionary<long, AttachmentDownloadingStatus>();

        public ChatAttachmentStatusProvider(IChatAttachmentStorage storage)
        {
            _storage = storage;
        }

        public event Action<long> Changed;

        public AttachmentStatus GetStatus(long attachmentId, string attachmentName)
        {
            lock (_uploading)
            {
                // An upload state that the extension maps to a status wins over any download
                // state; a state it maps to null falls through to the download state, then to
                // storage.
                var running = (_uploading.TryGetValue(attachmentId, out var uploading) ? uploading.ToAttachmentStatus() : null)
                    ?? (_downloading.TryGetValue(attachmentId, out var downloading) ? downloading.ToAttachmentStatus() : null);
                if (running != null)
                    return running.Value;
            }

            // Checked outside the lock and by name, not id, so two attachments with the same name
            // get the same answer here.
            return _storage.FileExists(attachmentName) ? AttachmentStatus.Downloaded : AttachmentStatus.Working;
        }

        public void UpdateUploadingStatus(long fileId, AttachmentUploadingStatus attachmentUploadingStatus)
        {
            lock (_uploading)
                _uploading[fileId] = attachmentUploadingStatus;
            // Raised after the lock is released, so handlers run without holding it.
            Refresh(fileId);
        }

        public void UpdateDownloadingStatus(long fileId, AttachmentDownloadingStatus attachmentDownloadingStatus)
        {
            lock (_uploading)
                _downloading[fileId] = attachmentDownloadingStatus;
            Refresh(fileId);
        }

        /// <summary>
        /// Callers can also use this alone to make views read the status again without changing any
        /// state.
        /// </summary>
        public void Refresh(long fileId) => Changed.Raise(fileId);
    }
}
