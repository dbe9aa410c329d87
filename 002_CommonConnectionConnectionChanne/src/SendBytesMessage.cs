/*
 * Carries an outbound buffer through the pipeline; calling Dispose releases that buffer and
 * suppresses finalization, while an undisposed message only logs an error when finalized.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Channel.Messages
{
    public class SendBytesMessage : IOutboundPipelineMessage, IDisposable
    {
        public SendBytesMessage(Services.IBuffer buffer)
        {
            Buffer = buffer;
        }

        public Services.IBuffer Buffer { get; }

        /// <summary>
        /// Runs only if Dispose was never called; the buffer stays undisposed here.
        /// </summary>
        ~SendBytesMessage()
        {
            _logger.Error("You should always Dispose of SendBytesMessage");
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Only the Dispose() path passes true, so the finalizer never touches Buffer.
            if (!disposing) return;
            Buffer.Dispose();
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SendBytesMessage");
    }
}
