using System;
using System.Threading.Tasks;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Services.Files;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// Uploads a file's content to the hub in chunks under the id the hub gave it; the progress event carries
    /// the percent sent after each chunk (100 once the last is taken) or -1 when a chunk fails.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChatUploadAttachmentService))]
    public class ChatUploadAttachmentService : IChatUploadAttachmentService
    {
        /// <summary>The size of an upload chunk.</summary>
        public const int ChunkSize = 32 * 1024;

        private readonly ICIdCommunicator _communicator;

        public ChatUploadAttachmentService(ICIdCommunicator communicator)
        {
            _communicator = communicator;
        }

        public event Action<(long, int)> AttachmentUploadProgressChanged;

        public void UploadAttachment(long fileId, IFile file, IPublicCancellationToken cancellationToken) => _ = Upload(fileId, file.Data ?? new byte[0], cancellationToken);

        private async Task Upload(long fileId, byte[] data, IPublicCancellationToken cancellationToken)
        {
            var offset = 0;
            do
            {
                var length = Math.Min(ChunkSize, data.Length - offset);
                var chunk = new byte[length];
                Array.Copy(data, offset, chunk, 0, length);
                offset += length;
                var result = await _communicator.SendRequestAsTask<ProtoCIDFileUploadRes>(
                    new ProtoCIDFileUploadReq { FileId = fileId, Content = chunk, IsLast = offset >= data.Length }, cancellationToken);
                if (!result.Succeed)
                {
                    AttachmentUploadProgressChanged.Raise((fileId, -1));
                    return;
                }

                AttachmentUploadProgressChanged.Raise((fileId, data.Length == 0 ? 100 : (int) (100L * offset / data.Length)));
            }
            while (offset < data.Length);
        }
    }
}
