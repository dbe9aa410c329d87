/*
 * Outbound pipeline message that carries a received-bytes message and disposes it when itself
 * disposed, so the release reaches that message's buffer.
 */
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Channel.Messages
{
    public class ReceivedBytesHandledMessage : IOutboundPipelineMessage, System.IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ReceivedBytesHandledMessage");

        private readonly ReceivedBytesMessage _handledMessage;

        public ReceivedBytesHandledMessage(ReceivedBytesMessage handledMessage)
        {
            _handledMessage = handledMessage;
        }

        ~ReceivedBytesHandledMessage()
        {
            // Reached only if Dispose was never called, since Dispose suppresses finalization.
            _logger.Error("You should always Dispose of ReceivedBytesHandledMessage");

            Dispose(false);
        }


        public void Dispose()
        {
            Dispose(true);
            // Disposal is already done, so the finalizer and its error log are skipped.
            System.GC.SuppressFinalize(this);
        }


        private void Dispose(bool disposing)
        {
            // On the finalizer path the wrapped message is not touched; its own finalizer handles
            // it.
            if (!disposing)
            {
                return;
            }

            _handledMessage.Dispose();
        }
    }
}
