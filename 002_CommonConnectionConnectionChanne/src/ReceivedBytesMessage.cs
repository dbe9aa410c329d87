/*
 * Inbound pipeline message holding the buffer of received bytes; disposing it disposes that
 * buffer, and its finalizer logs an error if Dispose was never called.
 */
using Common.Connection.Connection.Services;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Channel.Messages
{
    public class ReceivedBytesMessage : IInboundPipelineMessage, System.IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ReceivedBytesMessage");
        

        public ReceivedBytesMessage(IBuffer buffer)
        {
            Buffer = buffer;
        }


        public IBuffer Buffer { get; }



        ~ReceivedBytesMessage()
        {
            _logger.Error("You should always Dispose of ReceivedBytesMessage");

            Dispose(false);
        }


        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from running, and so from logging an error, after an explicit
            // Dispose.
            System.GC.SuppressFinalize(this);
        }


        private void Dispose(bool disposing)
        {
            // When called from the finalizer, the buffer is left undisposed and only the error is
            // logged.
            if (!disposing)
            {
                return;
            }

            Buffer.Dispose();
        }
    }
}
